/*
 * Each extern here is resolved from the library when it is first called, and the constants are
 * OpenGL's enum values passed as plain ints. OpenGL needs a current context on the calling thread
 * for any of these calls.
 */
using System;
using System.Runtime.InteropServices;
using DalvaNix.Graphic;

namespace DalvaNix.OpenGL
{
    /// <summary>
    /// The engine's binding to the system's OpenGL library: the functions the engine calls, with
    /// OpenGL's names, and the constants they take.
    /// </summary>
    public static class OpenGL
    {
        /// <summary>
        /// Only a file name is given, so the platform's library search locates it.
        /// </summary>
        private const string Library = "opengl32.dll";

        public const int GL_LINES = 0x0001;
        public const int GL_QUADS = 0x0007;
        public const int GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const int GL_DEPTH_TEST = 0x0B71;
        public const int GL_TEXTURE_2D = 0x0DE1;
        public const int GL_MODELVIEW = 0x1700;
        public const int GL_PROJECTION = 0x1701;
        public const int GL_UNSIGNED_BYTE = 0x1401;
        public const int GL_RGBA = 0x1908;
        public const int GL_BGRA = 0x80E1;
        public const int GL_LINEAR = 0x2601;
        public const int GL_TEXTURE_MIN_FILTER = 0x2801;

        /// <summary>
        /// Vertex calls between glBegin and glEnd feed the primitive named by mode; GL_TRIANGLES
        /// takes each three vertices as one triangle, as Mesh.Draw uses it.
        /// </summary>
        [DllImport(Library)] public static extern void glBegin(int mode);
        [DllImport(Library)] public static extern void glEnd();
        [DllImport(Library)] public static extern void glVertex2i(int x, int y);
        [DllImport(Library)] public static extern void glTexCoord2f(float s, float t);
        [DllImport(Library)] public static extern void glColor4ub(byte red, byte green, byte blue, byte alpha);
        /// <summary>
        /// The enum arguments are passed as their numeric values, so those values must equal
        /// OpenGL's blend constants.
        /// </summary>
        [DllImport(Library)] public static extern void glBlendFunc(AlphaSource sourceFactor, AlphaDest destinationFactor);
        [DllImport(Library)] public static extern void glViewport(int x, int y, int width, int height);
        [DllImport(Library)] public static extern void glClear(int mask);
        [DllImport(Library)] public static extern void glEnable(int cap);
        [DllImport(Library)] public static extern void glDisable(int cap);
        [DllImport(Library)] public static extern void glMatrixMode(int mode);
        [DllImport(Library)] public static extern void glLoadIdentity();
        /// <summary>
        /// Matrix is passed by reference, so OpenGL reads 16 floats from its address. Matrix must
        /// be laid out as 16 consecutive floats in OpenGL's column-major order.
        /// </summary>
        [DllImport(Library)] public static extern void glLoadMatrixf(ref Matrix m);
        [DllImport(Library)] public static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);
        /// <summary>
        /// Only one int receives a name, so n must be 1.
        /// </summary>
        [DllImport(Library)] public static extern void glGenTextures(int n, out int textures);
        [DllImport(Library)] public static extern void glBindTexture(int target, int texture);
        [DllImport(Library)] public static extern void glTexParameteri(int target, int pname, int param);
        /// <summary>
        /// pixels must point, for the whole call, to width*height pixels in format and type; 64x64
        /// GL_BGRA GL_UNSIGNED_BYTE needs 16384 bytes.
        /// </summary>
        [DllImport(Library)] public static extern void glTexImage2D(int target, int level, int internalFormat, int width, int height, int border, int format, int type, IntPtr pixels);

        // Models: meshes, their matrices and light, and box outlines.
        public const int GL_TRIANGLES = 0x0004;
        public const int GL_LIGHTING = 0x0B50;
        public const int GL_COLOR_MATERIAL = 0x0B57;
        public const int GL_POSITION = 0x1203;
        public const int GL_LIGHT0 = 0x4000;
        [DllImport(Library)] public static extern void glVertex3f(float x, float y, float z);
        [DllImport(Library)] public static extern void glNormal3f(float x, float y, float z);
        [DllImport(Library)] public static extern void glPushMatrix();
        [DllImport(Library)] public static extern void glPopMatrix();
        [DllImport(Library)] public static extern void glMultMatrixf(ref Matrix m);
        /// <summary>
        /// For GL_POSITION the array needs four floats.
        /// </summary>
        [DllImport(Library)] public static extern void glLightfv(int light, int pname, float[] parameters);
    }
}
