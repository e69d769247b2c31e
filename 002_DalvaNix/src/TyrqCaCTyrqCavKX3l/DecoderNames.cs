// The other names under which the code calls the one string decoder, StringDecoder.Decode.

namespace TyrqCaCTyrqCavKX3l
{
    /// <summary>
    /// Each method below passes its text straight to StringDecoder.Decode and returns that result.
    /// Any change to decoding is made there once, and every one of these names follows it.
    /// </summary>
    static class eht0BDBeht0BD7fRGb
    {
        internal static string fQaFfQayp(string text)
        {
            return StringDecoder.Decode(text);
        }
    }
}

namespace DalvaNix.Models.StringDecoder
{
    static class Strings
    {
        /// <summary>
        /// This is the same forwarding under another namespace, so null or malformed text fares
        /// exactly as it does in StringDecoder.Decode.
        /// </summary>
        internal static string Decode(string text)
        {
            return TyrqCaCTyrqCavKX3l.StringDecoder.Decode(text);
        }
    }
}

namespace DalvaNix.ShaderGeneration
{
    static class ShaderStrings
    {
        internal static class Decoder
        {
            /// <summary>
            /// It sits one class deeper, but it is still a plain pass-through.
            /// </summary>
            internal static string Decode(string text)
            {
                return TyrqCaCTyrqCavKX3l.StringDecoder.Decode(text);
            }
        }
    }
}

namespace StringEncryption
{
    static class EncodedStrings
    {
        internal static string Decode(string text)
        {
            return TyrqCaCTyrqCavKX3l.StringDecoder.Decode(text);
        }
    }
}

namespace DalvaNix.External
{
    static class Functions
    {
        internal static string DecodeString(string text)
        {
            return TyrqCaCTyrqCavKX3l.StringDecoder.Decode(text);
        }
    }
}
