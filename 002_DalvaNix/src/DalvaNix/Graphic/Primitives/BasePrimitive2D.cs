using System;

namespace DalvaNix.Graphic.Primitives
{
    /// <summary>
    /// Base of the 2D primitives RenderManager2D draws; the drawing helpers emit vertices between
    /// the primitive's own glBegin and glEnd.
    /// </summary>
    public abstract class BasePrimitive2D : IPrimitive2D
    {
        public abstract void Render();

        protected void SetColor(Color color)
        {
            OpenGL.OpenGL.glColor4ub(color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// One line segment (GL_LINES).
        /// </summary>
        protected void DrawLinePiece(Point start, Point end)
        {
            OpenGL.OpenGL.glVertex2i(start.X, start.Y);
            OpenGL.OpenGL.glVertex2i(end.X, end.Y);
        }

        /// <summary>
        /// Draws the pixels of the line whose distance from start, plus animationPos, falls in the
        /// first stripeLength pixels of each stripeLength + spaceLength. animationPos is advanced
        /// by the line's length, so the next line going on from end continues the pattern.
        /// </summary>
        protected void DrawStrippedLine(Point start, Point end, int stripeLength, int spaceLength, ref int animationPos)
        {
            int period = stripeLength + spaceLength;
            int dx = end.X - start.X, dy = end.Y - start.Y;
            int length = (int)Math.Round(Math.Sqrt(dx * dx + dy * dy));
            for (int stripeStart = -(animationPos % period + period) % period; stripeStart < length; stripeStart += period)
            {
                int from = Math.Max(stripeStart, 0), to = Math.Min(stripeStart + stripeLength, length);
                if (to > from)
                    DrawLinePiece(PointAt(start, dx, dy, from, length), PointAt(start, dx, dy, to, length));
            }
            animationPos = (animationPos + length) % period;
        }

        private static Point PointAt(Point start, int dx, int dy, int distance, int length)
        {
            return new Point(start.X + (int)Math.Round(dx * (double)distance / length),
                start.Y + (int)Math.Round(dy * (double)distance / length));
        }
    }
}
