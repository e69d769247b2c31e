/*
 * Provides static string helpers: Decode reads Base64 text as UTF-16 little-endian, and
 * InvertString maps each character through 255 minus its low byte. The other members are empty or
 * return fixed values.
 */
using System;
using System.Text;

namespace TyrqCaCTyrqCavKX3l
{
    class StringDecoder
    {
        static bool firstFlag;
        static bool secondFlag = false;
        static bool thirdFlag = false;
        static bool fourthFlag = false;

        internal static void SetEnabled(bool value)
        {
        }

        internal static string InvertString(string code)
        {
            String result = "";
            for (int i = 0; i < code.Length; i++)
            {
                // The cast to byte keeps only the low eight bits, so 'A' (65) becomes char 190.
                result += (char)(255 - (byte)code[i]);
            }
            return result;
        }

        internal static String Decode(string text)
        {
            byte[] encoded = System.Convert.FromBase64String(text);
            return System.Text.Encoding.Unicode.GetString(encoded, 0, encoded.Length);
        }

        internal static int GetZero()
        {
            return 0;
        }

        internal static object GetNull()
        {
            return null;
        }

        internal static void DoNothing()
        {
        }
    }
}
