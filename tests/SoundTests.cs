using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using d;
using DalvaNix.Sound;
using DalvaNix.Sound.Wave;
using h;
using uTyLNu3huTyLNuASbB3;
using Xunit;

public class SoundTests
{
    // Held for as long as the tests run: the device calls it from its own thread.
    static readonly al onDone = WaveOutBuffer.OnDone;

    [Fact]
    public void Sound_WaveOutBufferPlaysForItsDurationAndIsDisposedTwice()
    {
        var format = new WaveFormat { wFormatTag = 1, nChannels = 1, nSamplesPerSec = 8000, nAvgBytesPerSec = 8000, nBlockAlign = 1, wBitsPerSample = 8 };
        WaveNative.ThrowOnError(WaveNative.WaveOutOpen(out IntPtr device, -1, format, onDone, 0, WaveNative.CallbackFunction));
        var buffer = new WaveOutBuffer(device, 2000);
        byte[] tone = new byte[buffer.Length];
        for (int i = 0; i < tone.Length; i++)
            tone[i] = (byte)(128 + 100 * Math.Sin(i * 2 * Math.PI * 440 / 8000));
        Marshal.Copy(tone, 0, buffer.Pointer, tone.Length);

        Stopwatch clock = Stopwatch.StartNew();
        Assert.True(buffer.Play());
        buffer.WaitForCompletion();
        Assert.InRange(clock.ElapsedMilliseconds, 240, 5000);

        // The device marked the header done (1) besides prepared (2); Dispose unprepares it.
        var header = typeof(WaveOutBuffer).GetField("header", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(3, ((WaveNative.WaveHeader)header.GetValue(buffer)).Flags);
        buffer.Dispose();
        Assert.Equal(1, ((WaveNative.WaveHeader)header.GetValue(buffer)).Flags);
        Assert.Equal(0L, (long)buffer.Pointer);
        buffer.Dispose();
        Assert.Equal(WaveNative.NoError, WaveNative.WaveOutClose(device));
    }

    // A RIFF WAVE file: an odd-sized chunk before "fmt " (padded to even), then the format and the data.
    static string WriteWav(byte[] data)
    {
        string file = Path.Combine(Path.GetTempPath(), "SoundTests" + Guid.NewGuid().ToString("N") + ".wav");
        using (var writer = new BinaryWriter(File.Create(file), Encoding.ASCII))
        {
            writer.Write("RIFF".ToCharArray());
            writer.Write(4 + 8 + 4 + 8 + 16 + 8 + data.Length);
            writer.Write("WAVELIST".ToCharArray());
            writer.Write(3);
            writer.Write(new byte[4]);
            writer.Write("fmt ".ToCharArray());
            writer.Write(16);
            writer.Write((short)1); writer.Write((short)2); writer.Write(22050); writer.Write(88200);
            writer.Write((short)4); writer.Write((short)16);
            writer.Write("data".ToCharArray());
            writer.Write(data.Length);
            writer.Write(data);
        }
        return file;
    }

    [Fact]
    public void Sound_SampleCacheLoadsAWavOnceByName()
    {
        byte[] data = { 1, 2, 3, 4, 250, 251, 252, 253 };
        string file = WriteWav(data);
        var cache = new SampleCache();
        Sample sample = cache.GetOrLoad(file);
        File.Delete(file);

        Assert.Same(sample, cache.GetOrLoad(file));
        Assert.Same(sample, cache.Find(file));
        Assert.Equal(file, sample.Filename);
        WaveFormat format = sample.Format;
        Assert.Equal(new[] { 1, 2, 22050, 88200, 4, 16 }, new[] { format.wFormatTag, format.nChannels, format.nSamplesPerSec, format.nAvgBytesPerSec, format.nBlockAlign, format.wBitsPerSample });
        Assert.Equal(data, sample.Data);
    }

    [Fact]
    public void Sound_SampleCacheRefusesNullNamesAndFindsNoUnknownName()
    {
        var cache = new SampleCache();
        cache.GetOrCreateEmpty("empty");
        Assert.Null(cache.Find("unknown.wav"));
        Assert.Throws<ArgumentNullException>(() => cache.Find(null));
        Assert.Throws<ArgumentNullException>(() => cache.GetOrLoad(null));
        Assert.Throws<ArgumentNullException>(() => cache.GetOrCreateEmpty(null));
    }
}
