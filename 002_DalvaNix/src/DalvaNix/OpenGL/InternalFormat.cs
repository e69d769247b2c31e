/*
 * Lists texture storage formats by channel layout and bits per channel, each tied to a fixed
 * hexadecimal code that the member carries when cast to an integer.
 */
namespace DalvaNix.OpenGL
{
    public enum InternalFormat
    {
        /// <summary>
        /// The unsized Alpha, Luminance, Luminance_Alpha, RGB and RGBA members share their codes
        /// with the matching GLPixelFormat members, so a cast between the two enums keeps these
        /// five aligned.
        /// </summary>
        Alpha = 0x1906,
        Alpha4 = 0x803B,
        Alpha8 = 0x803C,
        Alpha12 = 0x803D,
        Alpha16 = 0x803E,
        Luminance = 0x1909,
        Luminance4 = 0x803F,
        Luminance8 = 0x8040,
        Luminance12 = 0x8041,
        Luminance16 = 0x8042,
        Luminance_Alpha = 0x190A,
        Luminance4_Alpha4 = 0x8043,
        Luminance6_Alpha2 = 0x8044,
        Luminance8_Alpha8 = 0x8045,
        Luminance12_Alpha4 = 0x8046,
        Luminance12_Alpha12 = 0x8047,
        Luminance16_Alpha16 = 0x8048,
        Intensity = 0x8049,
        Intensity4 = 0x804A,
        Intensity8 = 0x804B,
        Intensity12 = 0x804C,
        Intensity16 = 0x804D,
        R3G3B2 = 0x2A10,
        RGB = 0x1907,
        RGB4 = 0x804F,
        RGB5 = 0x8050,
        RGB8 = 0x8051,
        RGB10 = 0x8052,
        RGB12 = 0x8053,
        RGB16 = 0x8054,
        RGBA = 0x1908,
        RGBA2 = 0x8055,
        RGBA4 = 0x8056,
        RGB5_A1 = 0x8057,
        RGBA8 = 0x8058,
        RGB10_A2 = 0x8059,
        RGBA12 = 0x805A,
        RGBA16 = 0x805B
    }
}
