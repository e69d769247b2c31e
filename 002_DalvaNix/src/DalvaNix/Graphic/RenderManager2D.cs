using System.Collections.Generic;
using DalvaNix.Game;
using DalvaNix.Graphic.Primitives;

namespace DalvaNix.Graphic
{
    /// <summary>
    /// Collects the 2D primitives of a frame and draws them in screen pixels.
    /// </summary>
    public static class RenderManager2D
    {
        private static List<IPrimitive2D> primitives = new List<IPrimitive2D>();

        public static void Add(IPrimitive2D primitive)
        {
            primitives.Add(primitive);
        }

        /// <summary>
        /// Draws each queued primitive once, with (0, 0) the top left pixel of the screen, and
        /// empties the queue.
        /// </summary>
        public static void Render()
        {
            OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_PROJECTION);
            OpenGL.OpenGL.glLoadIdentity();
            OpenGL.OpenGL.glOrtho(0, BaseGame.Width, BaseGame.Height, 0, -1, 1);
            OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_MODELVIEW);
            OpenGL.OpenGL.glLoadIdentity();
            foreach (IPrimitive2D primitive in primitives)
                primitive.Render();
            primitives.Clear();
        }
    }
}
