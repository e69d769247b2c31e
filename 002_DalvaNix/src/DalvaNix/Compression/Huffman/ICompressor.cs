/*
 * Declares Compress and Decompress, each mapping one byte array to another byte array.
 */
namespace DalvaNix.Compression.Huffman
{
    public interface ICompressor
    {
        byte[] Compress(byte[] data);
        byte[] Decompress(byte[] data);
    }
}
