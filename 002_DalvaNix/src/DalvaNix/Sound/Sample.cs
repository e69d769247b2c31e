using System;
using System.IO;
using System.Text;
using DalvaNix.Sound.Wave;

namespace DalvaNix.Sound
{
    /// <summary>
    /// A sound sample: the format and PCM data of a WAV file, and when it last played.
    /// </summary>
    public class Sample
    {
        public WaveFormat Format;
        public byte[] Data;
        /// <summary>
        /// When the sample last played; DateTime.MinValue is never.
        /// </summary>
        public DateTime LastPlayedTime = DateTime.MinValue;

        public string Filename { get; internal set; }

        public Sample()
        {
        }

        /// <summary>
        /// Loads a PCM WAV file: a RIFF "WAVE" file whose "fmt " chunk gives the format and whose
        /// "data" chunk holds the samples. Other chunks are skipped.
        /// </summary>
        public Sample(string filename)
        {
            Filename = filename;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(filename)))
            {
                if (ReadId(reader) != "RIFF" || reader.ReadInt32() < 4 || ReadId(reader) != "WAVE")
                    throw new InvalidDataException(filename + " is no WAV file");
                while (Format == null || Data == null)
                {
                    string id = ReadId(reader);
                    int size = reader.ReadInt32();
                    long next = reader.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                        Format = new WaveFormat
                        {
                            wFormatTag = reader.ReadInt16(),
                            nChannels = reader.ReadInt16(),
                            nSamplesPerSec = reader.ReadInt32(),
                            nAvgBytesPerSec = reader.ReadInt32(),
                            nBlockAlign = reader.ReadInt16(),
                            wBitsPerSample = reader.ReadInt16()
                        };
                    else if (id == "data")
                        Data = reader.ReadBytes(size);
                    reader.BaseStream.Position = next;
                }
            }
            if (Format.wFormatTag != 1)
                throw new InvalidDataException(filename + " holds no PCM data");
        }

        private static string ReadId(BinaryReader reader)
        {
            byte[] id = reader.ReadBytes(4);
            if (id.Length < 4)
                throw new InvalidDataException("WAV file ends before its fmt and data chunks");
            return Encoding.ASCII.GetString(id);
        }

        public void ResetLastPlayedTime()
        {
            LastPlayedTime = DateTime.MinValue;
        }
    }
}
