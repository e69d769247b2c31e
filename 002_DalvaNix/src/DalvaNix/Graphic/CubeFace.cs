/*
 * Lists six cube faces, a positive and a negative one along each of X, Y and Z, with implicit
 * values 0 to 5.
 */
namespace DalvaNix.Graphic
{
    public enum CubeFace
    {
        PositiveX,
        NegativeX,
        PositiveY,
        NegativeY,
        PositiveZ,
        NegativeZ
    }
}
