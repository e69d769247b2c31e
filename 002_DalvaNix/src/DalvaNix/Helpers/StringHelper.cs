using System;
using System.Collections;
using System.Text;

namespace DalvaNix.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// A player name may not hold control characters.
        /// </summary>
        public static void CheckIfNameContainsForbiddenChars(string name)
        {
            foreach (char c in name)
                if (Char.IsControl(c))
                    throw new ArgumentException("The name contains a forbidden character.", "name");
        }

        /// <summary>
        /// Equal when the texts match regardless of case.
        /// </summary>
        public static bool Compare(string a, string b)
        {
            return String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public static string WriteArrayData(IEnumerable items)
        {
            StringBuilder text = new StringBuilder();
            foreach (object item in items)
            {
                if (text.Length > 0)
                    text.Append(", ");
                text.Append(item);
            }
            return text.ToString();
        }

        /// <summary>
        /// The bytes up to the first 0 or maxLength, in the system's text encoding.
        /// </summary>
        public static unsafe string ConvertByteArrayToString(byte* bytes, int maxLength)
        {
            int length = 0;
            while (length < maxLength && bytes[length] != 0)
                length++;
            return new string((sbyte*)bytes, 0, length);
        }

        /// <summary>
        /// The whitespace-separated numbers of the text, read in the invariant culture ("0.5").
        /// </summary>
        public static float[] ConvertStringToFloatArray(string text)
        {
            string[] parts = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            float[] numbers = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                numbers[i] = float.Parse(parts[i], System.Globalization.CultureInfo.InvariantCulture);
            return numbers;
        }
    }
}
