/* Stand-in for the system's OpenGL library (opengl32.dll), which these machines lack in the form
 * the engine needs. Each function the engine's binding (DalvaNix.OpenGL.OpenGL) declares appends
 * one line, its name and arguments, to the file the environment variable OPENGL32_LOG names
 * (read at every call; nothing is written while it is unset), so a run shows what was drawn.
 * glGenTextures hands out texture names 1, 2, 3, ... */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>

static void gl_log(const char *format, ...)
{
    const char *path = getenv("OPENGL32_LOG");
    if (path == NULL || *path == 0)
        return;
    FILE *file = fopen(path, "a");
    if (file == NULL)
        return;
    va_list args;
    va_start(args, format);
    vfprintf(file, format, args);
    va_end(args);
    fputc('\n', file);
    fclose(file);
}

void glBegin(int mode) { gl_log("glBegin(%d)", mode); }
void glEnd(void) { gl_log("glEnd()"); }
void glVertex2i(int x, int y) { gl_log("glVertex2i(%d, %d)", x, y); }
void glTexCoord2f(float s, float t) { gl_log("glTexCoord2f(%g, %g)", s, t); }
void glColor4ub(unsigned char r, unsigned char g, unsigned char b, unsigned char a)
{
    gl_log("glColor4ub(%d, %d, %d, %d)", r, g, b, a);
}
void glBlendFunc(int sfactor, int dfactor) { gl_log("glBlendFunc(%d, %d)", sfactor, dfactor); }
void glViewport(int x, int y, int width, int height) { gl_log("glViewport(%d, %d, %d, %d)", x, y, width, height); }
void glClear(int mask) { gl_log("glClear(%d)", mask); }
void glEnable(int cap) { gl_log("glEnable(%d)", cap); }
void glDisable(int cap) { gl_log("glDisable(%d)", cap); }
void glMatrixMode(int mode) { gl_log("glMatrixMode(%d)", mode); }
void glLoadIdentity(void) { gl_log("glLoadIdentity()"); }
void glLoadMatrixf(const float *m)
{
    gl_log("glLoadMatrixf(%g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g)",
           m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
}
void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar)
{
    gl_log("glOrtho(%g, %g, %g, %g, %g, %g)", left, right, bottom, top, zNear, zFar);
}
void glGenTextures(int n, unsigned int *textures)
{
    static unsigned int next = 1;
    for (int i = 0; i < n; i++)
        textures[i] = next++;
    gl_log("glGenTextures(%d) -> %u", n, n > 0 ? textures[n - 1] : 0);
}
void glBindTexture(int target, unsigned int texture) { gl_log("glBindTexture(%d, %u)", target, texture); }
void glTexParameteri(int target, int pname, int param) { gl_log("glTexParameteri(%d, %d, %d)", target, pname, param); }
void glTexImage2D(int target, int level, int internalFormat, int width, int height, int border, int format,
                  int type, const void *pixels)
{
    gl_log("glTexImage2D(%d, %d, %d, %d, %d, %d, %d, %d, pixels)", target, level, internalFormat, width, height,
           border, format, type);
}

/* Models: meshes, their matrices and light, and box outlines. glLightfv logs four values, as
 * GL_POSITION and the colours have. */
void glVertex3f(float x, float y, float z) { gl_log("glVertex3f(%g, %g, %g)", x, y, z); }
void glNormal3f(float x, float y, float z) { gl_log("glNormal3f(%g, %g, %g)", x, y, z); }
void glPushMatrix(void) { gl_log("glPushMatrix()"); }
void glPopMatrix(void) { gl_log("glPopMatrix()"); }
void glMultMatrixf(const float *m)
{
    gl_log("glMultMatrixf(%g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g, %g)",
           m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
}
void glLightfv(int light, int pname, const float *p)
{
    gl_log("glLightfv(%d, %d, %g, %g, %g, %g)", light, pname, p[0], p[1], p[2], p[3]);
}
