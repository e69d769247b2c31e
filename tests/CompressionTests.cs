/*
 * Round-trips data through the Huffman and pattern compressors and through mu-law encoding and
 * decoding. It checks that decompression restores the input exactly, that a reused instance
 * carries nothing into its next call, and that malformed pattern input throws
 * InvalidDataException.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DalvaNix.Compression.Huffman;
using DalvaNix.Compression.MuLaw;
using Xunit;

public class CompressionTests
{
    [Fact]
    public void Huffman_RestoresTextRepeatedByteAndAllByteValues()
    {
        foreach (byte[] data in new[] {
            Encoding.ASCII.GetBytes("Huffman codes give frequent letters short codes, rare letters long ones."),
            Enumerable.Repeat((byte)7, 1000).ToArray(),
            Enumerable.Range(0, 256).Select(i => (byte)i).ToArray() })
        {
            // A single repeated byte gives just one distinct symbol, and 0..255 gives every
            // possible symbol: the two extremes of alphabet size.
            Assert.Equal(data, new HuffmanCompressor().Decompress(new HuffmanCompressor().Compress(data)));
        }

        // an instance compresses anew after it decompressed
        HuffmanCompressor again = new HuffmanCompressor();
        byte[] text = Encoding.ASCII.GetBytes("aaaabbbcc");
        Assert.Equal(text, again.Decompress(again.Compress(text)));
        // A fresh instance must also decode the reused instance's output, so nothing from the
        // earlier calls leaks into the compressed bytes.
        Assert.Equal(text, new HuffmanCompressor().Decompress(again.Compress(text)));
    }

    [Fact]
    public void Pattern_RestoresShortLongAndOver255RepeatsAndTheMarkerByte_RejectsTruncatedAndForgedInput()
    {
        string block = string.Join(" ", Enumerable.Range(0, 100));
        byte[] text = Encoding.ASCII.GetBytes("abcabcabcabc \u0001hello hello " + block + " hello hello " + new string('x', 1000) + block + "\u0001");
        // the same instance, used before on other text
        PatternCompressor compressor = new PatternCompressor();
        compressor.Compress(Encoding.ASCII.GetBytes("other text, other text"));
        byte[] packed = compressor.Compress(text);
        Assert.True(packed.Length < text.Length / 4);
        Assert.Equal(text, new PatternCompressor().Decompress(packed));

        // the length header alone; a reference before the start; more literals than declared
        Assert.Throws<InvalidDataException>(() => new PatternCompressor().Decompress(packed.Take(4).ToArray()));
        Assert.Throws<InvalidDataException>(() => new PatternCompressor().Decompress(new byte[] { 9, 0, 0, 0, 65, 1, 0, 5, 2 }));
        Assert.Throws<InvalidDataException>(() => new PatternCompressor().Decompress(new byte[] { 2, 0, 0, 0, 65, 66, 67 }));
    }

    [Fact]
    public void MuLaw_EncodesDecodesWithinStep_ZeroTrap()
    {
        // With the standard mu-law bias of 132, 1000 becomes 1132, which has exponent 3 and
        // mantissa (1132 >> 6) & 15 = 1. Inverting 0x31 gives 0xCE.
        Assert.Equal(0xCE, MuLawEncoder.MuLawEncode(1000));
        // the error is at most half a segment step, and a step is at most (|x| + bias) / 16
        var outside = Enumerable.Range(-32635, 2 * 32635 + 1)
            .Where(x => Math.Abs(MuLawDecoder.MuLawDecode(MuLawEncoder.MuLawEncode(x)) - x) > (Math.Abs(x) + 132) / 32);
        Assert.Empty(outside);

        MuLawEncoder encoder = new MuLawEncoder();
        try
        {
            encoder.ZeroTrap = true;
            // ZeroTrap is set on an instance yet changes the static MuLawEncode, so it is shared
            // state. The clipped most negative sample would encode to 0, and the trap replaces
            // that with 2. The finally restores the default for other code.
            Assert.Equal(2, MuLawEncoder.MuLawEncode(-32768));
        }
        finally
        {
            encoder.ZeroTrap = false;
        }
        Assert.Equal(0, MuLawEncoder.MuLawEncode(-32768));
    }
}
