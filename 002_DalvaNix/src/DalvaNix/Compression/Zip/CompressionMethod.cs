namespace DalvaNix.Compression.Zip
{
    /// <summary>
    /// Represents the compression method to use when adding an entry to a file.
    /// </summary>
    public enum CompressionMethod
    {
        /// <summary>
        /// No compression is used.
        /// </summary>
        Stored = 0,

        /// <summary>
        /// The "deflate" compression method is used.
        /// </summary>
        Deflated = 8,
    }
}
