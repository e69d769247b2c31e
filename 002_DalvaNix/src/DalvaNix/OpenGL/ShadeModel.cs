/*
 * Lists smooth and flat shading, each with a fixed hexadecimal code.
 */
namespace DalvaNix.OpenGL
{
    public enum ShadeModel
    {
        Smooth = 0x1D01,
        Flat = 0x1D00,
    }
}
