/*
 * Keeps a recorded webcam stream in memory as a series of blocks, each a length prefix followed by
 * that many bytes, with a single 0 byte written for a frame without motion. The writer and reader
 * wrap the same memStream and share its one position, so appending and reading move the same
 * cursor. Load, Restart and SetWebcamMemStream put that cursor at 0 before playback through
 * GetNextBlock. The whole stream can be saved to a plain file, loaded back from one, or stored in
 * a compressed file.
 */
using System.IO;
using DalvaNix.Helpers;
using DalvaNix.Compression;

namespace DalvaNix.Webcam {
	public class WebcamFile {

		private BinaryWriter writer;
		private BinaryReader reader;

		private bool webcamRecorded = false;

		private MemoryStream memStream = new MemoryStream();

		public const string WebcamExtension = "webcam";

		public WebcamFile() {
			writer = new BinaryWriter(memStream);
			reader = new BinaryReader(memStream);
		}

		public void AddNoMotion() {
			writer.Write((byte)0);
			recording = false;
		}

		public void AddWebcamBlock(byte[] data) {
			webcamRecorded = true;
			recording = true;
			DalvaNix.Helpers.StreamHelper.WriteNumberMostlySmallerThan255(writer, data.Length);
			writer.Write(data);
		}
		
		#region Save and load from file

		public void Save(string filename) {
			FileStream fw = File.Create(filename);
			fw.Write(memStream.ToArray(), 0, (int)memStream.Length);
			fw.Close();
		}

		public void Load(string filename) {
			// Clears any earlier content so the file bytes replace it instead of being appended.
			memStream.Position = 0;
			memStream.SetLength(0);
			memStream.Flush();

			FileStream file = File.Open(filename, FileMode.Open, FileAccess.Read);
			byte[] data = new byte[file.Length];
			file.Read(data, 0, data.Length);
			file.Close();

			writer.Write(data);
			// Writing left the cursor at the end, so it is rewound for reading.
			memStream.Position = 0;
			webcamRecorded = true;
		}

		#endregion

		public byte[] GetNextBlock() {
			recording = false;
			// At the end of data null is returned; a zero length read below also gives null, so
			// callers need NoMoreDataLeftToRead to tell the two apart.
			if (memStream.Position == memStream.Length)
				return null;

			int len = DalvaNix.Helpers.StreamHelper.ReadNumberMostlySmallerThan255(reader);
			if (len == 0) {
				return null;
			}
			return reader.ReadBytes(len);
		}

		public bool NoMoreDataLeftToRead {
			get {
				return memStream.Position == memStream.Length;
			}
		}

		public int ReadPercent {
			get {
				// Example: position 512 of a 2048-byte stream gives 25.
				return (int)(memStream.Position* 100 / memStream.Length);
			}
		}

		public bool WasWebcamRecorded {
			get {
				return webcamRecorded;
			}
		}

		/// <summary>
		/// Set by AddWebcamBlock and cleared by AddNoMotion, GetNextBlock, Restart and
		/// SetWebcamMemStream.
		/// </summary>
		private bool recording = false;

		public bool IsCurrentlyRecording {
			get {
				return recording;
			}
		}

		public void SaveIntoCompressedFile(CompressedFile compressedFileToWrite, string filename) {
			// The name gets a suffix from a helper call before the stream is stored.
			compressedFileToWrite.SaveMemoryStreamIntoZip(memStream, filename + TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("LgB3AGUAYgBjAGEAbQA="));
		}

		public void SetWebcamMemStream(MemoryStream setMemStream) {
			memStream = setMemStream;
			// New writer and reader are built because the old ones still wrap the replaced stream.
			writer = new BinaryWriter(memStream);
			reader = new BinaryReader(memStream);
			memStream.Position = 0;
			webcamRecorded = true;
			recording = false;
		}

		public MemoryStream GetWebcamMemStream() {
			return memStream;
		}

		public void Restart() {
			memStream.Seek(0, SeekOrigin.Begin);
			recording = false;
		}

		public int ByteSize {
			get {
				return (int)memStream.Length;
			}
		}

		#region ToString

		public override string ToString() {
			return TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("bABlAG4AZwB0AGgAPQA=") + memStream.Length + TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("LAAgAHAAbwBzAD0A") + memStream.Position + TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("LAAgAHcAZQBiAGMAYQBtAD0A") + webcamRecorded + TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("LAAgAHIAZQBjAG8AcgBkAGkAbgBnAD0A") + recording;
		}

		#endregion
	}
}
