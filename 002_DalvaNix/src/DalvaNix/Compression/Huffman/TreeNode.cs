namespace DalvaNix.Compression.Huffman
{
    /// <summary>
    /// IsLeaf starts true. ToString shows only Value and Frequency, not Bit or Code.
    /// </summary>
    class TreeNode
    {
        public byte Value;
        public byte Bit;
        public int Code;
        public int CodeLength;
        public int Frequency;
        public bool IsLeaf = true;
        public TreeNode Left;
        public TreeNode Right;

        public override string ToString()
        {
            return Value + " - " + Frequency;
        }
    }
}
