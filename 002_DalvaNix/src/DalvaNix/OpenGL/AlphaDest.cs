namespace DalvaNix.OpenGL
{
    /// <summary>
    /// Defines the blending parameter for the destination alpha.
    /// </summary>
    public enum AlphaDest
    {
        /// <summary>
        /// This element represents the zero destination alpha value.
        /// </summary>
        Zero = 0,

        /// <summary>
        /// This element represents the 1.0 destination alpha value.
        /// </summary>
        One = 1,

        /// <summary>
        /// This element represents the source alpha destination alpha value.
        /// </summary>
        SrcAlpha = 0x0302,

        /// <summary>
        /// This element represents the inverse source alpha destination alpha value.
        /// </summary>
        OneMinusSrcAlpha = 0x0303,

        /// <summary>
        /// This element represents the destination alpha destination alpha value.
        /// </summary>
        DestAlpha = 0x0304,

        /// <summary>
        /// This element represents the inverse destination alpha destination alpha value.
        /// </summary>
        OneMinusDestAlpha = 0x0305,

        /// <summary>
        /// This element represents the source color destination alpha value.
        /// </summary>
        SrcColor = 0x0300,

        /// <summary>
        /// This element represents the inverse source color destination alpha value.
        /// </summary>
        OneMinusSrcColor = 0x0301,
    }
}
