namespace DalvaNix.Graphic.Primitives
{
    public class Line2D : BasePrimitive2D
    {
        protected Point startPoint, endPoint;
        protected Color color;
        protected int helper1, helper2, helper3;

        /// <summary>
        /// Base constructor
        /// </summary>
        /// <param name="setStartPoint">Line start position</param>
        /// <param name="setEndPoint">Line end position</param>
        /// <param name="setColor">Line color</param>
        protected Line2D(Point setStartPoint, Point setEndPoint, Color setColor)
        {
            startPoint = setStartPoint;
            endPoint = setEndPoint;
            color = setColor;
        }

        /// <summary>
        /// Base constructor
        /// </summary>
        /// <param name="setStartPoint">Line start position</param>
        /// <param name="setEndPoint">Line end position</param>
        /// <param name="setColor">Line color</param>
        /// <param name="setHelper1">Hepler parameter 1</param>
        /// <param name="setHelper2">Hepler parameter 2</param>
        /// <param name="setHelper3">Hepler parameter 3</param>
        protected Line2D(Point setStartPoint, Point setEndPoint, Color setColor, int setHelper1, int setHelper2, int setHelper3)
        {
            startPoint = setStartPoint;
            endPoint = setEndPoint;
            color = setColor;
            helper1 = setHelper1;
            helper2 = setHelper2;
            helper3 = setHelper3;
        }

        /// <summary>
        /// Force default constructor for protected constructors
        /// </summary>
        static Line2D() { }

        #region Static Render Methods

        /// <summary>
        /// Renders one line according to the specified parameters
        /// </summary>
        /// <param name="start">Line start position</param>
        /// <param name="end">Line end position</param>
        /// <param name="col">Line color</param>
        public static void Render(Point start, Point end, Color col)
        {
            RenderManager2D.Add(new Line2D(start, end, col));
        }

        /// <summary>
        /// Renders one line according to the specified parameters
        /// </summary>
        /// <param name="x1">X coordinate of the line start.</param>
        /// <param name="y1">Y coordinate of the line start.</param>
        /// <param name="x2">X coordinate of the line end.</param>
        /// <param name="y2">Y coordinate of the line end.</param>
        /// <param name="col">Line color.</param>
        public static void Render(int x1, int y1, int x2, int y2, Color col)
        {
            RenderManager2D.Add(new Line2D(new Point(x1, y1), new Point(x2, y2), col));
        }

        /// <summary>
        /// Renders one line, filled with the white color.
        /// </summary>
        /// <param name="start">Line start position.</param>
        /// <param name="end">Line end position.</param>
        public static void Render(Point start, Point end)
        {
            Render(start, end, Color.White);
        }

        /// <summary>
        /// Renders one stripped line according to the specified parameters
        /// </summary>
        /// <param name="start">Line start position.</param>
        /// <param name="end">Line end position.</param>
        /// <param name="col">Line color.</param>
        /// <param name="stripeLength">Stripe length. (number of pixels to be completey drawn from the line).</param>
        /// <param name="spaceLength">Space length. (number of pixels to be completey skipped).</param>
        /// <param name="stripeAnimationPos">Stripe animation position. This is a helper parameter that enables stripe animations.</param>
        public static void RenderStrippedLine(Point start, Point end, Color col, int stripeLength, int spaceLength, int stripeAnimationPos)
        {
            RenderManager2D.Add(new Line2D(start, end, col, stripeLength, spaceLength, stripeAnimationPos));
        }

        #endregion

        public override void Render()
        {
            SetColor(color);
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_LINES);
            if (helper1 == 0)
                DrawLinePiece(startPoint, endPoint);
            else
            {
                int lineEndHelperPos = helper3;
                DrawStrippedLine(startPoint, endPoint, helper1, helper2, ref lineEndHelperPos);
            }
            OpenGL.OpenGL.glEnd();
        }
    }
}
