/*
 * Tests that WebcamFile returns its blocks and no-motion marks unchanged after a save to disk, a
 * save into a zip entry, or Restart, and that WebcamManager opens only the one listed device.
 * ReadAll walks a file block by block and checks the end flag and read percent for the first two
 * tests.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using DalvaNix.Compression;
using DalvaNix.Game;
using DalvaNix.Webcam;
using Xunit;

public class WebcamTests
{
    /// <summary>
    /// Gives repeatable, non-constant content: byte i is i * 7 cut to a byte.
    /// </summary>
    static byte[] Bytes(int length) { return Enumerable.Range(0, length).Select(i => (byte)(i * 7)).ToArray(); }

    // Reads every block back in order (null for the no-motion mark), checking the end flag and percent.
    static void ReadAll(WebcamFile file, byte[][] blocks)
    {
        List<int> percents = new List<int>();
        foreach (byte[] block in blocks)
        {
            Assert.False(file.NoMoreDataLeftToRead);
            Assert.Equal(block, file.GetNextBlock());
            percents.Add(file.ReadPercent);
        }
        Assert.True(file.NoMoreDataLeftToRead);
        // Sorting must leave the list unchanged, so the percent never drops from one block to the
        // next.
        Assert.Equal(percents.OrderBy(p => p), percents);
        Assert.Equal(100, percents.Last());
    }

    [Fact]
    public void WebcamFile_SavedLoadedAndZipped_GivesBlocksBackWithNoMotionMark()
    {
        byte[][] blocks = { Bytes(40), Bytes(3), null, Bytes(300) };
        WebcamFile recorded = new WebcamFile();
        foreach (byte[] block in blocks)
            if (block == null)
                recorded.AddNoMotion();
            else
                recorded.AddWebcamBlock(block);

        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        try
        {
            recorded.Save(Path.Combine(dir, "match"));
            WebcamFile loaded = new WebcamFile();
            loaded.Load(Path.Combine(dir, "match"));
            ReadAll(loaded, blocks);

            // The second save under the name replaces the first.
            new WebcamFile().SaveIntoCompressedFile(new CompressedFile(Path.Combine(dir, "replay.zip")), "match");
            recorded.SaveIntoCompressedFile(new CompressedFile(Path.Combine(dir, "replay.zip")), "match");
            using (ZipArchive zip = new ZipArchive(File.OpenRead(Path.Combine(dir, "replay.zip"))))
            {
                // Assert.Single fails if the two saves left two entries, and it returns the one
                // entry to read.
                ZipArchiveEntry entry = Assert.Single(zip.Entries);
                Assert.StartsWith("match", entry.FullName);
                // The entry stream is copied to a MemoryStream, which SetWebcamMemStream then
                // reads from.
                MemoryStream content = new MemoryStream();
                using (Stream stream = entry.Open())
                    stream.CopyTo(content);
                WebcamFile unzipped = new WebcamFile();
                unzipped.SetWebcamMemStream(content);
                ReadAll(unzipped, blocks);
            }
        }
        finally
        {
            // The recursive delete removes the saved file and the zip even when an assertion
            // fails.
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void WebcamFile_LengthTakesOneByteBelow255AndFiveFrom255_EmptyBlockReadsAsNoMotion()
    {
        WebcamFile file = new WebcamFile();
        foreach (int length in new[] { 254, 255, 70000, 0 })
            file.AddWebcamBlock(Bytes(length));
        // Lengths up to 254 take one length byte and 255 or more take five, so 254 + 1, 255 + 5,
        // 70000 + 5 and the empty block's single byte total 70521.
        Assert.Equal(254 + 1 + 255 + 5 + 70000 + 5 + 1, file.ByteSize);

        // Restart rewinds reading to the first block, and the empty block then reads back as null.
        file.Restart();
        ReadAll(file, new[] { Bytes(254), Bytes(255), Bytes(70000), null });
    }

    [Fact]
    public unsafe void WebcamManager_CapturesFromTheOneStandInCameraOnly()
    {
        // The device list must hold exactly this one name.
        Assert.Equal(new[] { "Stand-in camera" }, WebcamManager.GetWebcamDeviceNames());
        // an update counts for 200 ms from game time 0, so let the game clock pass that first
        while (BaseGame.ElapsedMs <= 250)
            Thread.Sleep(10);

        // With 0 as the first argument the manager is not initialized, so capture leaves
        // webcamData null and reports no recent update.
        WebcamManager missing = new WebcamManager(0, 5, 100, 10);
        Assert.False(missing.Initialized);
        missing.GetOwnVideoData();
        Assert.True(missing.webcamData == null);
        Assert.False(missing.UpdatedInLast200ms);

        WebcamManager camera = new WebcamManager(1, 0, 100, 10);
        Assert.True(camera.Initialized);
        camera.GetOwnVideoData();
        Assert.True(camera.webcamData != null);
        Assert.True(camera.UpdatedInLast200ms);
        // All four constructor values must match; changing only the last one gives false.
        Assert.True(camera.CheckSameParameters(1, 0, 100, 10));
        Assert.False(camera.CheckSameParameters(1, 0, 100, 11));

        // frames expected in the run time that were not encoded (no motion), in percent
        camera.totalEncodedFrames = 4;
        // With 1000 and 100, ten frames are expected and 4 were encoded, leaving 6 of 10, that is
        // 60; a run time of 50 or 0 must give 0.
        Assert.Equal(60, camera.NoMotionPercent(1000, 100));
        Assert.Equal(0, camera.NoMotionPercent(50, 100));
        Assert.Equal(0, camera.NoMotionPercent(0, 100));

        // After Dispose the manager is no longer initialized and capture stops filling webcamData.
        camera.Dispose();
        Assert.False(camera.Initialized);
        camera.GetOwnVideoData();
        Assert.True(camera.webcamData == null);
    }
}
