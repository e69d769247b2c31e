using System.Runtime.InteropServices;

namespace DalvaNix.Sound.Wave
{
    /// <summary>
    /// The WAVEFORMATEX structure: how PCM sound data is laid out. A class, so the device calls
    /// get a pointer to it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class WaveFormat
    {
        public short wFormatTag;
        public short nChannels;
        public int nSamplesPerSec;
        public int nAvgBytesPerSec;
        public short nBlockAlign;
        public short wBitsPerSample;
        public short cbSize;
    }
}
