namespace DalvaNix.OpenGL
{
    /// <summary>
    /// Capability constants for glEnable and glDisable. Texture2D shares 0x0DE1 with
    /// TextureType.Texture2D, so the same number serves both as a capability and as a texture
    /// target.
    /// </summary>
    public enum Option
    {
        /// <summary>
        /// Blend the incoming RGBA color values with the values in the color buffers.
        /// </summary>
        Blend = 0x0BE2,

        /// <summary>
        /// Cull polygons based on their winding in window coordinates.
        /// </summary>
        CullFace = 0x0B44,

        /// <summary>
        /// Draw points with antialiasing (point smoothing).
        /// </summary>
        PointAntialiasing = 0x0B10,

        /// <summary>
        /// Draw lines with antialiasing (line smoothing).
        /// </summary>
        LineAntialiasing = 0x0B20,

        /// <summary>
        /// Do depth comparisons and update the depth buffer.
        /// </summary>
        DepthTest = 0x0B71,

        /// <summary>
        /// Enable two-dimensional texturing.
        /// </summary>
        Texture2D = 0x0DE1,

        /// <summary>
        /// Enable lighting.
        /// </summary>
        Lighting = 0x0B50,
    }
}
