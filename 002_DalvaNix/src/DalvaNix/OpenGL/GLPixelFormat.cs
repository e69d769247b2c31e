namespace DalvaNix.OpenGL
{
    /// <summary>
    /// Specifies the pixel format for OpenGL.
    /// </summary>
    public enum GLPixelFormat
    {
        /// <summary>
        /// Pixel format is color indexes.
        /// </summary>
        ColorIndex = 0x1900,

        /// <summary>
        /// Pixel format is red.
        /// </summary>
        Red = 0x1903,

        /// <summary>
        /// Pixel format is green.
        /// </summary>
        Green = 0x1904,

        /// <summary>
        /// Pixel format is blue.
        /// </summary>
        Blue = 0x1905,

        /// <summary>
        /// Pixel format is alpha.
        /// </summary>
        Alpha = 0x1906,

        /// <summary>
        /// Pixel format is RGB triple.
        /// </summary>
        RGB = 0x1907,

        /// <summary>
        /// Pixel format is RGBA quadruple.
        /// </summary>
        RGBA = 0x1908,

        /// <summary>
        /// Pixel format is BGR triple.
        /// </summary>
        BGRExt = 0x80E0,

        /// <summary>
        /// Pixel format is BGRA quadruple.
        /// </summary>
        BGRAExt = 0x80E1,

        /// <summary>
        /// Pixel format is luminance.
        /// </summary>
        Luminance = 0x1909,

        /// <summary>
        /// Pixel format is luminance and alpha.
        /// </summary>
        LuminanceAlpha = 0x190A,
    }
}
