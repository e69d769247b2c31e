/*
 * Plays a short tone on a wave-out device through WaveOutBuffer while forcing garbage collections.
 * It then waits for completion from two threads and checks the header flags and that Dispose can
 * be called twice. It also writes a small RIFF WAVE file and checks that SampleCache loads it once
 * and returns the same Sample by name. Last, it checks that empty samples are cached by name and
 * that null names are refused.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using DalvaNix.Sound;
using DalvaNix.Sound.Wave;
using Xunit;

public class SoundTests
{
    // Held for as long as the tests run: the device calls it from its own thread.
    static readonly WaveCallback onDone = WaveOutBuffer.OnDone;

    // Made and played here, so that only the heap refers to the buffer while the test collects.
    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool Play(IntPtr device, WaveOutBuffer[] held)
    {
        var buffer = held[0] = new WaveOutBuffer(device, 2000);
        byte[] tone = new byte[buffer.Length];
        for (int i = 0; i < tone.Length; i++)
            tone[i] = (byte)(128 + 100 * Math.Sin(i * 2 * Math.PI * 440 / 8000));
        Marshal.Copy(tone, 0, buffer.Pointer, tone.Length);
        return buffer.Play();
    }

    [Fact]
    public void Sound_WaveOutBufferPlaysForItsDurationThroughCollectionsAndIsDisposedTwice()
    {
        // The format is PCM, mono, 8000 samples a second, one byte per sample, so one second takes
        // 8000 bytes.
        var format = new WaveFormat { wFormatTag = 1, nChannels = 1, nSamplesPerSec = 8000, nAvgBytesPerSec = 8000, nBlockAlign = 1, wBitsPerSample = 8 };
        WaveNative.ThrowOnError(WaveNative.WaveOutOpen(out IntPtr device, -1, format, onDone, 0, WaveNative.CallbackFunction));
        var held = new WaveOutBuffer[1];
        Stopwatch clock = Stopwatch.StartNew();
        Assert.True(Play(device, held));
        // Allocations cause collections that move the buffer while the device holds its header.
        var allocated = new List<byte[]>();
        // Allocation continues until four generation-0 collections have run since the loop
        // started.
        for (int collections = GC.CollectionCount(0); GC.CollectionCount(0) < collections + 4; )
            allocated.Add(new byte[64]);
        var buffer = held[0];
        // Waiting on a background thread with a Join timeout makes a hang fail the test instead of
        // blocking it.
        var waiting = new Thread(buffer.WaitForCompletion) { IsBackground = true };
        waiting.Start();
        Assert.True(waiting.Join(5000));
        // The lower bound is just under the playing time of the buffer's bytes at 8000 bytes a
        // second.
        Assert.InRange(clock.ElapsedMilliseconds, 240, 5000);
        waiting = new Thread(buffer.WaitForCompletion) { IsBackground = true };
        waiting.Start();
        Assert.True(waiting.Join(1000));                     // done already: the second wait returns

        // The device marked the header done (1) besides prepared (2) where the buffer holds it; Dispose unprepares it.
        var header = typeof(WaveOutBuffer).GetField("header", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(3, ((WaveNative.WaveHeader[])header.GetValue(buffer))[0].Flags);
        buffer.Dispose();
        // After Dispose, only the done flag is left and the data pointer is zeroed; the second
        // Dispose must complete without throwing.
        Assert.Equal(1, ((WaveNative.WaveHeader[])header.GetValue(buffer))[0].Flags);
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
            // The RIFF size counts "WAVE" (4), the LIST header (8) and its padded body (4), the
            // fmt header (8) and body (16), and the data header (8) plus the data.
            writer.Write(4 + 8 + 4 + 8 + 16 + 8 + data.Length);
            writer.Write("WAVELIST".ToCharArray());
            // The LIST chunk declares 3 bytes but takes 4 on disk, so a reader must skip the pad
            // byte to find "fmt ".
            writer.Write(3);
            writer.Write(new byte[4]);
            writer.Write("fmt ".ToCharArray());
            writer.Write(16);
            // The fields are PCM, 2 channels, 22050 Hz and 88200 bytes a second (22050 × 2
            // channels × 2 bytes), with 4-byte blocks of 16-bit samples.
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
        // The file is gone before the second lookup, so that lookup must be served from the cache.
        File.Delete(file);

        Assert.Same(sample, cache.GetOrLoad(file));
        Assert.Same(sample, cache.Find(file));
        Assert.Equal(file, sample.Filename);
        WaveFormat format = sample.Format;
        Assert.Equal(new[] { 1, 2, 22050, 88200, 4, 16 }, new[] { format.wFormatTag, format.nChannels, format.nSamplesPerSec, format.nAvgBytesPerSec, format.nBlockAlign, format.wBitsPerSample });
        Assert.Equal(data, sample.Data);
    }

    [Fact]
    public void Sound_SampleCacheMakesAnEmptySampleOnceByName_RefusesNullNamesAndFindsNoUnknownName()
    {
        var cache = new SampleCache();
        Sample empty = cache.GetOrCreateEmpty("music.wav");
        // Repeated requests for one name return the same empty Sample, and Find sees it; an
        // unknown name gives null.
        Assert.Same(empty, cache.GetOrCreateEmpty("music.wav"));
        Assert.Same(empty, cache.Find("music.wav"));
        Assert.Null(cache.Find("unknown.wav"));
        // Null names are refused by all three methods.
        Assert.Throws<ArgumentNullException>(() => cache.Find(null));
        Assert.Throws<ArgumentNullException>(() => cache.GetOrLoad(null));
        Assert.Throws<ArgumentNullException>(() => cache.GetOrCreateEmpty(null));
    }
}
