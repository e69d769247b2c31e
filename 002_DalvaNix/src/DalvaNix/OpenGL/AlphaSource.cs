namespace DalvaNix.OpenGL
{
    /// <summary>
    /// These are OpenGL source blend factor constants, passed to the blend function as they stand.
    /// DestColor, OneMinusDestColor and SrcAlphaSaturate appear only here. AlphaDest has the
    /// source-color factors instead.
    /// </summary>
    public enum AlphaSource
    {
        /// <summary>
        /// This element represents the 0.0 source alpha value.
        /// </summary>
        Zero = 0,

        /// <summary>
        /// This element represents the 1.0 source alpha value.
        /// </summary>
        One = 1,

        /// <summary>
        /// This element represents the destination color source alpha value.
        /// </summary>
        DestColor = 0x0306,

        /// <summary>
        /// This element represents the inverse destination color source alpha value.
        /// </summary>
        OneMinusDestColor = 0x0307,

        /// <summary>
        /// This element represents the source alpha source alpha value.
        /// </summary>
        SrcAlpha = 0x0302,

        /// <summary>
        /// This element represents the inverse source alpha source alpha value.
        /// </summary>
        OneMinusSrcAlpha = 0x0303,

        /// <summary>
        /// This element represents the destination alpha source alpha value.
        /// </summary>
        DestAlpha = 0x0304,

        /// <summary>
        /// This element represents the inverse destination alpha source alpha value.
        /// </summary>
        OneMinusDestAlpha = 0x0305,

        /// <summary>
        /// This element represents the source alpha saturate source alpha value.
        /// </summary>
        SrcAlphaSaturate = 0x0308,
    }
}
