/*
 * Declares paired Write and Read methods over a BinaryWriter and a BinaryReader.
 */
using System.IO;

namespace DalvaNix.Helpers
{
    public interface IReadWriteBinary
    {
        void Write(BinaryWriter writer);
        void Read(BinaryReader reader);
    }
}
