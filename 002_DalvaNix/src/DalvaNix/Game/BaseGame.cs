using System.Diagnostics;
using System.Windows.Forms;
using DalvaNix.Graphic;

namespace DalvaNix.Game
{
    /// <summary>
    /// The game's screen, clock and on-screen render passes.
    /// </summary>
    public partial class BaseGame
    {
        private static Stopwatch clock = Stopwatch.StartNew();

        public static int Width { get { return Screen.PrimaryScreen.Bounds.Width; } }
        public static int Height { get { return Screen.PrimaryScreen.Bounds.Height; } }

        /// <summary>
        /// Milliseconds since the game started.
        /// </summary>
        public static float ElapsedMs { get { return (float)clock.Elapsed.TotalMilliseconds; } }

        /// <summary>
        /// Direction the light shines in.
        /// </summary>
        public static Vector3 lightDirection = new Vector3(0, 0, -1);

        public delegate void RenderDelegate();

        /// <summary>
        /// Runs renderDelegate in a flat (orthographic, -1..1) on-screen pass seen through
        /// GLHelper.camera, with the depth test on, into the current viewport.
        /// </summary>
        public static void RenderAsFlat(RenderDelegate renderDelegate)
        {
            OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_PROJECTION);
            OpenGL.OpenGL.glLoadIdentity();
            OpenGL.OpenGL.glOrtho(-1, 1, -1, 1, 0, 100);
            OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_MODELVIEW);
            Matrix view = GLHelper.camera.ViewMatrix;
            OpenGL.OpenGL.glLoadMatrixf(ref view);
            OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_DEPTH_TEST);
            renderDelegate();
            OpenGL.OpenGL.glDisable(OpenGL.OpenGL.GL_DEPTH_TEST);
        }
    }
}
