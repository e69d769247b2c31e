namespace DalvaNix.OpenGL
{
    /// <summary>
    /// Each value is a distinct OpenGL clear bit, so several can be ORed together to clear more
    /// than one buffer in a single call.
    /// </summary>
    public enum Buffers
    {
        /// <summary>
        /// This bit indicates whether the current buffer has a color buffer or not.
        /// </summary>
        Color = 0x00004000,

        /// <summary>
        /// This bit indicates whether the current buffer has a depth buffer or not.
        /// </summary>
        Depth = 0x00000100,

        /// <summary>
        /// This bit indicates whether the current buffer has an accumulation buffer or not.
        /// </summary>
        Accum = 0x00000200,

        /// <summary>
        /// This bit indicates whether the current buffer has a stencil buffer or not.
        /// </summary>
        Stencil = 0x00000400
    }
}
