/*
 * Declares string-to-string Compress and Decompress methods for implementing types to supply.
 */
using System;

namespace DalvaNix.Compression
{
    public interface IWebServiceCompressor
    {
        String Compress(String dataToCompress);
        String Decompress(String dataToDecompress);
    }
}
