/*
 * Loads an image file into an OpenGL texture and draws rectangles of it as screen quads. The
 * constructor reads the size, locks the pixels as 32-bit ARGB and uploads them. If the file is
 * missing, glTexture stays 0 and the size stays 1 x 1, and RenderOnScreen still runs. Textures
 * count as equal by file name alone.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DalvaNix.Graphic
{
    /// <summary>
    /// An image loaded into OpenGL. Art the project does not hold gives a blank placeholder (no
    /// OpenGL texture, so its quads draw untextured).
    /// </summary>
    public class Texture
    {
        protected string name;
        protected int glTexture;
        /// <summary>
        /// Starting at 1 keeps the divisions in RenderOnScreen away from zero when no file was
        /// loaded.
        /// </summary>
        protected int width = 1, height = 1;

        public Texture(string fileName)
        {
            name = fileName;
            if (!File.Exists(fileName))
                return;
            using (Bitmap bitmap = new Bitmap(fileName))
            {
                width = bitmap.Width;
                height = bitmap.Height;
                // Format32bppArgb lays each pixel out in memory as B, G, R, A bytes on
                // little-endian machines, which is why the upload names GL_BGRA.
                BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height),
                    ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                OpenGL.OpenGL.glGenTextures(1, out glTexture);
                OpenGL.OpenGL.glBindTexture(OpenGL.OpenGL.GL_TEXTURE_2D, glTexture);
                // Only the min filter is set, and it is set to GL_LINEAR. The default min filter
                // uses mipmaps, and this texture uploads only level 0, so the default would leave
                // it incomplete.
                OpenGL.OpenGL.glTexParameteri(OpenGL.OpenGL.GL_TEXTURE_2D, OpenGL.OpenGL.GL_TEXTURE_MIN_FILTER, OpenGL.OpenGL.GL_LINEAR);
                OpenGL.OpenGL.glTexImage2D(OpenGL.OpenGL.GL_TEXTURE_2D, 0, OpenGL.OpenGL.GL_RGBA, width, height, 0,
                    OpenGL.OpenGL.GL_BGRA, OpenGL.OpenGL.GL_UNSIGNED_BYTE, data.Scan0);
                // Unlocking is safe here because glTexImage2D has copied the pixels by the time it
                // returns.
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// True if both are null or both stand for the same image file.
        /// </summary>
        public static bool AreEqual(Texture a, Texture b)
        {
            if (a == null || b == null)
                return a == b;
            return a.name == b.name;
        }

        /// <summary>
        /// Draws the sourceRect part of the texture (in texture pixels) into screenRect.
        /// </summary>
        public void RenderOnScreen(Rectangle screenRect, Rectangle sourceRect)
        {
            // Source pixels are divided by the image size. For a 256 x 128 image, sourceRect (64,
            // 32, 64, 32) gives u 0.25..0.5 and v 0.25..0.5.
            float u1 = sourceRect.X / (float)width, v1 = sourceRect.Y / (float)height;
            float u2 = (sourceRect.X + sourceRect.Width) / (float)width, v2 = (sourceRect.Y + sourceRect.Height) / (float)height;
            int x2 = screenRect.X + screenRect.Width, y2 = screenRect.Y + screenRect.Height;
            OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_TEXTURE_2D);
            OpenGL.OpenGL.glBindTexture(OpenGL.OpenGL.GL_TEXTURE_2D, glTexture);
            // White leaves the texture's colours unchanged under OpenGL's default modulate mode.
            OpenGL.OpenGL.glColor4ub(255, 255, 255, 255);
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
            OpenGL.OpenGL.glTexCoord2f(u1, v1);
            OpenGL.OpenGL.glVertex2i(screenRect.X, screenRect.Y);
            OpenGL.OpenGL.glTexCoord2f(u2, v1);
            OpenGL.OpenGL.glVertex2i(x2, screenRect.Y);
            OpenGL.OpenGL.glTexCoord2f(u2, v2);
            OpenGL.OpenGL.glVertex2i(x2, y2);
            OpenGL.OpenGL.glTexCoord2f(u1, v2);
            OpenGL.OpenGL.glVertex2i(screenRect.X, y2);
            OpenGL.OpenGL.glEnd();
            // Texturing is turned off again so later untextured drawing is not affected.
            OpenGL.OpenGL.glDisable(OpenGL.OpenGL.GL_TEXTURE_2D);
        }
    }
}
