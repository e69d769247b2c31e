using System.Collections.Generic;
using DalvaNix.Models;

namespace DalvaNix.Graphic
{
    /// <summary>
    /// Collects the meshes to draw, each with its matrix and colour, and draws them in one go.
    /// </summary>
    public static class RenderManager
    {
        private struct Item
        {
            public Mesh mesh;
            public Matrix matrix;
            public Color color;
        }

        private static List<Item> queue = new List<Item>();

        internal static void Add(Mesh mesh, Matrix matrix, Color color)
        {
            queue.Add(new Item { mesh = mesh, matrix = matrix, color = color });
        }

        /// <summary>
        /// Draws the queued meshes into the current view, each placed by its matrix, and empties
        /// the queue; withLight lights them from BaseGame.lightDirection. Only OpenGL's fixed
        /// function pipeline draws here, so forceFixedFunction changes nothing.
        /// </summary>
        public static void Render(bool withLight, bool forceFixedFunction)
        {
            if (withLight)
            {
                Vector3 direction = Game.BaseGame.lightDirection;
                OpenGL.OpenGL.glLightfv(OpenGL.OpenGL.GL_LIGHT0, OpenGL.OpenGL.GL_POSITION,
                    new float[] { -direction.X, -direction.Y, -direction.Z, 0 });
                OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_LIGHT0);
                OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_LIGHTING);
                OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_COLOR_MATERIAL);
            }
            foreach (Item item in queue)
            {
                Matrix matrix = item.matrix;
                OpenGL.OpenGL.glPushMatrix();
                OpenGL.OpenGL.glMultMatrixf(ref matrix);
                OpenGL.OpenGL.glColor4ub(item.color.R, item.color.G, item.color.B, item.color.A);
                item.mesh.Draw();
                OpenGL.OpenGL.glPopMatrix();
            }
            if (withLight)
            {
                OpenGL.OpenGL.glDisable(OpenGL.OpenGL.GL_COLOR_MATERIAL);
                OpenGL.OpenGL.glDisable(OpenGL.OpenGL.GL_LIGHTING);
            }
            queue.Clear();
        }
    }
}
