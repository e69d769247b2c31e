namespace DalvaNix.Graphic
{
    /// <summary>
    /// A rectangle in screen pixels.
    /// </summary>
    public struct Rectangle
    {
        public int X, Y, Width, Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public System.Drawing.Point Location { get { return new System.Drawing.Point(X, Y); } }
        public System.Drawing.Size Size { get { return new System.Drawing.Size(Width, Height); } }

        /// <summary>
        /// The part of this rectangle between the given fractions (0..1) of its width and height.
        /// </summary>
        public Rectangle GetPercentRect(float left, float top, float right, float bottom)
        {
            int x1 = X + (int)(Width * left), y1 = Y + (int)(Height * top);
            int x2 = X + (int)(Width * right), y2 = Y + (int)(Height * bottom);
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }
    }
}
