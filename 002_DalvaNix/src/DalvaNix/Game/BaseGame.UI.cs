using System;
using DalvaNix.Graphic;
using DalvaNix.Helpers;

namespace DalvaNix.Game
{
    public partial class BaseGame
    {
        /// <summary>
        /// Text on screen. The font's art is a blank placeholder, so text is set in fixed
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

            /// <summary>
            /// An edit box's text from (x, y), as much as fits in width (scrolled to keep the cursor in
            /// view while it has the focus); with the focus also the selection behind the text and the
            /// cursor, a line before the character at cursorPos.
            /// </summary>
            public static void HandleEditBox(int x, int y, string text, int cursorPos, int selPos, int width, bool hasFocus)
            {
                cursorPos = MathHelper.Clamp(cursorPos, 0, text.Length);
                selPos = MathHelper.Clamp(selPos, 0, text.Length);
                int fit = width / charWidth;
                int first = hasFocus ? Math.Max(0, cursorPos - fit) : 0;
                int selStart = Math.Max(Math.Min(cursorPos, selPos) - first, 0);
                int selStop = Math.Min(Math.Max(cursorPos, selPos) - first, fit);
                if (hasFocus && selStop > selStart)
                    DrawRect(x + selStart * charWidth, y, x + selStop * charWidth, Color.Blue);
                WriteText(x, y, text.Substring(first, Math.Min(fit, text.Length - first)), Color.White);
                if (hasFocus)
                    DrawRect(x + (cursorPos - first) * charWidth, y, x + (cursorPos - first) * charWidth + 1, Color.White);
            }

            // a box one text line high
            private static void DrawRect(int left, int top, int right, Color color)
            {
                OpenGL.OpenGL.glColor4ub(color.R, color.G, color.B, color.A);
                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
                OpenGL.OpenGL.glVertex2i(left, top);
                OpenGL.OpenGL.glVertex2i(right, top);
                OpenGL.OpenGL.glVertex2i(right, top + textHeight);
                OpenGL.OpenGL.glVertex2i(left, top + textHeight);
                OpenGL.OpenGL.glEnd();
            }
        }
    }
}
