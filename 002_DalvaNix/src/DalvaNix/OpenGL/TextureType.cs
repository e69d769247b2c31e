/*
 * Lists 1D and 2D texture targets; Texture2D has the same code as Option.Texture2D.
 */
namespace DalvaNix.OpenGL
{
    public enum TextureType
    {
        Texture1D = 0x0DE0,
        Texture2D = 0x0DE1,
    }
}
