/*
 * Each Write method here has a matching Read method, and the two must be used at the same stream
 * position. The reader decides from the first field alone whether a wider value follows it.
 */
using System.IO;

namespace DalvaNix.Helpers
{
    /// <summary>
    /// A number below the bound takes 1, 2 or 4 bytes; any other is the bound as a marker followed by
    /// the whole value.
    /// </summary>
    public static class StreamHelper
    {
        public static void WriteNumberMostlySmallerThan255(BinaryWriter writer, int number)
        {
            // The uint cast sends negative numbers down the marker path too. For example, -1
            // becomes 4294967295, so it is written as the 255 marker plus four bytes, five bytes
            // in all; 255 itself also takes the marker path.
            if ((uint)number < byte.MaxValue)
                writer.Write((byte)number);
            else
            {
                writer.Write(byte.MaxValue);
                writer.Write(number);
            }
        }

        public static int ReadNumberMostlySmallerThan255(BinaryReader reader)
        {
            byte number = reader.ReadByte();
            // A first byte of 255 can only be the marker, so the next four bytes are the value. A
            // first byte of 200 is returned as read.
            return number < byte.MaxValue ? number : reader.ReadInt32();
        }

        public static void WriteNumberMostlySmallerThan65535(BinaryWriter writer, int number)
        {
            // Same rule with a two-byte prefix: 1000 takes two bytes, while 65535 or any negative
            // number takes six.
            if ((uint)number < ushort.MaxValue)
                writer.Write((ushort)number);
            else
            {
                writer.Write(ushort.MaxValue);
                writer.Write(number);
            }
        }

        public static int ReadNumberMostlySmallerThan65535(BinaryReader reader)
        {
            ushort number = reader.ReadUInt16();
            return number < ushort.MaxValue ? number : reader.ReadInt32();
        }

        public static void WriteNumberMostlySmallerThan32Bit(BinaryWriter writer, long number)
        {
            // The ulong cast sends negative values to the marker path, which writes all eight
            // bytes of the long after the four-byte marker.
            if ((ulong)number < uint.MaxValue)
                writer.Write((uint)number);
            else
            {
                writer.Write(uint.MaxValue);
                writer.Write(number);
            }
        }

        public static long ReadNumberMostlySmallerThan32Bit(BinaryReader reader)
        {
            uint number = reader.ReadUInt32();
            return number < uint.MaxValue ? number : reader.ReadInt64();
        }
    }
}
