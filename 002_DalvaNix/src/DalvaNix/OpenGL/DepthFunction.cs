namespace DalvaNix.OpenGL
{
    /// <summary>
    /// Defines the available depth comparison functions.
    /// </summary>
    public enum DepthFunction
    {
        /// <summary>
        /// Pass when the incoming depth value is less than the stored value.
        /// </summary>
        Less = 0x0201,

        /// <summary>
        /// Pass when the incoming depth value is less than or equal to the stored value.
        /// </summary>
        LessOrEqual = 0x0203,

        /// <summary>
        /// Pass when the incoming depth value is equal to the stored value.
        /// </summary>
        Equal = 0x0202,

        /// <summary>
        /// Pass when the incoming depth value is greater than or equal to the stored value.
        /// </summary>
        GreaterOrEqual = 0x0206,

        /// <summary>
        /// Pass when the incoming depth value is greater than the stored value.
        /// </summary>
        Greater = 0x0204
    }
}
