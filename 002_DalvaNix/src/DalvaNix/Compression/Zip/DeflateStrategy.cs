namespace DalvaNix.Compression.Zip
{
    /// <summary>
    /// Defines the Delfation strategy to use.
    /// </summary>
    public enum DeflateStrategy
    {
        /// <summary>
        /// The default strategy for deflation.
        /// </summary>
        Default = 0,

        /// <summary>
        /// <para>The filtered strategy for deflation.</para>
        /// <para>Use this for filtered or huffman only data.</para>
        /// </summary>
        Filtered = 1,

        /// <summary>
        /// <para>The Huffman-Only strategy for deflation.</para>
        /// <para>Use this for filtered or huffman only data.</para>
        /// </summary>
        HuffmanOnly = 2
    }
}
