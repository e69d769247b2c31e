namespace DalvaNix.Graphic.Primitives
{
    /// <summary>
    /// The outline of a box.
    /// </summary>
    public static class SelectionBox
    {
        /// <summary>
        /// Draws the 12 edges of the box from min to max, placed by matrix, as lines.
        /// </summary>
        public static void Render(Matrix matrix, Vector3 min, Vector3 max, Color color)
        {
            OpenGL.OpenGL.glPushMatrix();
            OpenGL.OpenGL.glMultMatrixf(ref matrix);
            OpenGL.OpenGL.glColor4ub(color.R, color.G, color.B, color.A);
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_LINES);
            // Corners are numbered by bits (1: max X, 2: max Y, 4: max Z); an edge joins a corner
            // to the one with a single bit more.
            for (int corner = 0; corner < 8; corner++)
                for (int axis = 1; axis < 8; axis <<= 1)
                    if ((corner & axis) == 0)
                    {
                        Corner(corner, min, max);
                        Corner(corner | axis, min, max);
                    }
            OpenGL.OpenGL.glEnd();
            OpenGL.OpenGL.glPopMatrix();
        }

        private static void Corner(int corner, Vector3 min, Vector3 max)
        {
            OpenGL.OpenGL.glVertex3f((corner & 1) == 0 ? min.X : max.X, (corner & 2) == 0 ? min.Y : max.Y,
                (corner & 4) == 0 ? min.Z : max.Z);
        }
    }
}
