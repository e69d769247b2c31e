namespace DalvaNix.Gui
{
    using DalvaNix.Graphic;

    /// <summary>
    /// A rectangle with float edges. Setting Left or Top moves only that edge (Right and Bottom stay);
    /// setting Width or Height moves Right or Bottom. The ScaledInt values are at GUI scale 1.
    /// </summary>
    public class FloatRectangle
    {
        private float left, top, right, bottom;

        public FloatRectangle(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public static FloatRectangle CreateRelativeRect(float x, float y, float width, float height)
        {
            return new FloatRectangle(x, y, x + width, y + height);
        }

        public float Left { get { return left; } set { left = value; } }
        public float Top { get { return top; } set { top = value; } }
        public float Width { get { return right - left; } set { right = left + value; } }
        public float Height { get { return bottom - top; } set { bottom = top + value; } }
        public float Right { get { return right; } }
        public float Bottom { get { return bottom; } }

        public FloatRectangle Clone()
        {
            return new FloatRectangle(left, top, right, bottom);
        }

        public Rectangle IntRectangle { get { return new Rectangle((int)left, (int)top, (int)Width, (int)Height); } }
        public Point IntPoint { get { return new Point((int)left, (int)top); } }

        public int ScaledIntLeft { get { return (int)left; } }
        public int ScaledIntTop { get { return (int)top; } }
        public int ScaledIntHeight { get { return (int)Height; } }
        public Rectangle ScaledIntRectangle { get { return IntRectangle; } }
    }
}
