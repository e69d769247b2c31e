namespace DalvaNix.Graphic
{
    /// <summary>
    /// A point in screen pixels.
    /// </summary>
    public struct Point
    {
        public int X, Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
