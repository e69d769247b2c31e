namespace DalvaNix.OpenGL
{
    /// <summary>
    /// Defines the current matrix mode.
    /// </summary>
    public enum MatrixMode
    {
        /// <summary>
        /// Controls the projection matrix.
        /// </summary>
        Projection = 0x1701,

        /// <summary>
        /// Controls the modelview matrix.
        /// </summary>
        ModelView = 0x1700,

        /// <summary>
        /// Controls the texture matrix.
        /// </summary>
        Texture = 0x1702,
    }
}
