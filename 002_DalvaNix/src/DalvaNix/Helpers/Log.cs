using System;
using System.IO;

namespace DalvaNix.Helpers
{
    /// <summary>
    /// The engine's log: the file Log.txt in the current directory, one line per entry.
    /// </summary>
    public static class Log
    {
        public const string Filename = "Log.txt";
        private static readonly object fileLock = new object();

        public static void Write(string text)
        {
            lock (fileLock)
                File.AppendAllText(Filename, text + Environment.NewLine);
        }
    }
}
