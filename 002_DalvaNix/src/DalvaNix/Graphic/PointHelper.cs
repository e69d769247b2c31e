/*
 * Adds or subtracts screen points one coordinate at a time, e.g. (5, 3) minus (2, 1) gives (3, 2).
 */
namespace DalvaNix.Graphic
{
    public static class PointHelper
    {
        public static Point AddPoint(Point a, Point b)
        {
            return new Point(a.X + b.X, a.Y + b.Y);
        }

        public static Point SubtractPoint(Point a, Point b)
        {
            return new Point(a.X - b.X, a.Y - b.Y);
        }
    }
}
