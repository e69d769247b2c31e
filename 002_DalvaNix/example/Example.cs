// Compresses and restores a text with both compressors, then writes and reads back a lobby message.
using System;
using System.IO;
using System.Text;
using DalvaNix.Compression.Huffman;
using DalvaNix.Server;

class Example
{
    static void Main()
    {
        byte[] text = Encoding.UTF8.GetBytes("the quick brown fox jumps over the lazy dog, the quick brown fox jumps again");
        // Each compressor instance keeps its state, so a fresh one restores.
        Show("Huffman", text, new HuffmanCompressor().Compress(text), new HuffmanCompressor());
        Show("Pattern", text, new PatternCompressor().Compress(text), new PatternCompressor());

        MemoryStream stream = new MemoryStream();
        new UpdateGameMessage(new GameListGameChanged(42, ListUpdateTypes.AddToList)).Write(new BinaryWriter(stream));
        stream.Position = 0;
        BinaryReader reader = new BinaryReader(stream);
        ServerMessageTypes type = (ServerMessageTypes)reader.ReadByte();
        UpdateGameMessage message = new UpdateGameMessage(reader);
        Console.WriteLine("{0} message, {1} bytes: game {2}, {3}", type, stream.Length, message.glgc.gameId, message.glgc.updateType);
    }

    static void Show(string name, byte[] text, byte[] packed, ICompressor restorer)
    {
        string restored = Encoding.UTF8.GetString(restorer.Decompress(packed));
        Console.WriteLine("{0}: {1} -> {2} bytes, restored: {3}", name, text.Length, packed.Length, restored);
    }
}
