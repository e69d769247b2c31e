using DalvaNix.Graphic;

namespace DalvaNix.Game
{
    public partial class BaseGame
    {
        /// <summary>
        /// Text on screen. Until the font comes (its art is a blank placeholder), text is set in fixed
        /// cells of 8 x 16 pixels, each character drawn as one quad in the text colour.
        /// </summary>
        public static class UI
        {
            private const int charWidth = 8, textHeight = 16;

            public static int GetTextHeight()
            {
                return textHeight;
            }

            public static int GetTextWidth(string text)
            {
                return text == null ? 0 : text.Length * charWidth;
            }

            public static void WriteText(int x, int y, string text, Color color)
            {
                OpenGL.OpenGL.glColor4ub(color.R, color.G, color.B, color.A);
                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
                for (int i = 0; i < text.Length; i++)
                {
                    int left = x + i * charWidth;
                    OpenGL.OpenGL.glVertex2i(left, y);
                    OpenGL.OpenGL.glVertex2i(left + charWidth, y);
                    OpenGL.OpenGL.glVertex2i(left + charWidth, y + textHeight);
                    OpenGL.OpenGL.glVertex2i(left, y + textHeight);
                }
                OpenGL.OpenGL.glEnd();
            }
        }
    }
}
