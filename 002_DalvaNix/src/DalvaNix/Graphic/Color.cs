/*
 * Holds a colour as four bytes, the form glColor4ub takes. Each named colour is built anew on
 * every read.
 */
namespace DalvaNix.Graphic
{
    /// <summary>
    /// A colour with red, green, blue and alpha bytes.
    /// </summary>
    public struct Color
    {
        /// <summary>
        /// Each channel runs 0..255; an A of 255 reaches OpenGL as alpha 1.0.
        /// </summary>
        public byte R, G, B, A;

        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public static Color White { get { return new Color(255, 255, 255, 255); } }
        public static Color Blue { get { return new Color(0, 0, 255, 255); } }
        public static Color LightBlue { get { return new Color(173, 216, 230, 255); } }
        public static Color LightOrange { get { return new Color(255, 200, 128, 255); } }
    }
}
