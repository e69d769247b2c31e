/*
 * Declares the winmm.dll waveOut and waveIn functions, the WAVEHDR layout as WaveHeader, the
 * message and flag constants used with them, and ThrowOnError. For playback, winmm's order is
 * waveOutOpen, waveOutPrepareHeader, waveOutWrite, then waveOutUnprepareHeader once the header
 * comes back done, and finally waveOutReset and waveOutClose. Recording follows the same pattern
 * with waveInOpen, waveInPrepareHeader, waveInAddBuffer, waveInStart, then stop, reset and close.
 * Each function returns an MMRESULT, which ThrowOnError turns into an exception for any value
 * other than NoError.
 */
namespace DalvaNix.Sound.Wave
{
	internal partial class WaveNative
	{
		// Types
		public struct WaveHeader
		{
			/// <summary>
			/// Data points to the sound buffer. That memory must stay at a fixed address, and must
			/// not be freed, until the device has returned the header and it has been unprepared.
			/// </summary>
			public System.IntPtr Data;
			public int BufferLength;
			/// <summary>
			/// For recording, this holds the number of bytes the device actually filled when
			/// WimData arrives. It can be smaller than BufferLength.
			/// </summary>
			public int BytesRecorded;
			public System.IntPtr User;
			/// <summary>
			/// The device sets flag bits here, for example to mark the header as done after
			/// playback or recording.
			/// </summary>
			public int Flags;
			public int Loops;
			public System.IntPtr Next;
			public int Reserved;

			static WaveHeader()
			{
			}
		}

		// Fields
		public const int NoError = 0;
		/// <summary>
		/// 957 is 0x3BD, the winmm value sent to a waveOut callback when a written header has
		/// finished playing.
		/// </summary>
		public const int WomDone = 957;
		/// <summary>
		/// 960 is 0x3C0, the winmm value sent to a waveIn callback when a recording buffer has been
		/// filled.
		/// </summary>
		public const int WimData = 960;
		/// <summary>
		/// 196608 is 0x30000. Passed as the flags of WaveOutOpen or WaveInOpen, it makes the
		/// callback argument a function to call.
		/// </summary>
		public const int CallbackFunction = 196608;

		// Constructors
		static WaveNative()
		{
		}

		// Static Methods
		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutGetNumDevs")]
		public static extern int WaveOutGetNumDevs();

		/// <summary>
		/// The header size argument is the size of WaveHeader in bytes. A header must be prepared
		/// before it is written or added, and unprepared only after the device has returned it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutPrepareHeader")]
		public static extern int WaveOutPrepareHeader(System.IntPtr waveOut, ref WaveHeader header, int headerSize);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutUnprepareHeader")]
		public static extern int WaveOutUnprepareHeader(System.IntPtr waveOut, ref WaveHeader header, int headerSize);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutWrite")]
		public static extern int WaveOutWrite(System.IntPtr waveOut, ref WaveHeader header, int headerSize);

		/// <summary>
		/// The callback delegate passed here must be kept referenced for as long as the device is
		/// open. Otherwise the garbage collector may free it while winmm still calls it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutOpen")]
		public static extern int WaveOutOpen(
			out System.IntPtr waveOut, 
			int deviceId, 
			DalvaNix.Sound.Wave.WaveFormat format, 
			WaveCallback callback, 
			int instance, 
			int flags);

		/// <summary>
		/// Stops playback and returns every pending header as done, which lets them be unprepared
		/// before WaveOutClose.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutReset")]
		public static extern int WaveOutReset(System.IntPtr waveOut);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutClose")]
		public static extern int WaveOutClose(System.IntPtr waveOut);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutPause")]
		public static extern int WaveOutPause(System.IntPtr waveOut);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutRestart")]
		public static extern int WaveOutRestart(System.IntPtr waveOut);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutGetPosition")]
		public static extern int WaveOutGetPosition(System.IntPtr waveOut, out int position, int size);

		/// <summary>
		/// winmm packs the left channel into the low 16 bits of volume and the right channel into
		/// the high 16 bits.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutSetVolume")]
		public static extern int WaveOutSetVolume(System.IntPtr waveOut, int volume);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveOutGetVolume")]
		public static extern int WaveOutGetVolume(System.IntPtr waveOut, out int volume);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveInGetNumDevs")]
		public static extern int WaveInGetNumDevs();

		/// <summary>
		/// The header must already be prepared with WaveInPrepareHeader. The device fills buffers
		/// in the order they were added.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveInAddBuffer")]
		public static extern int WaveInAddBuffer(System.IntPtr waveIn, ref WaveHeader header, int headerSize);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveInClose")]
		public static extern int WaveInClose(System.IntPtr waveIn);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveInOpen")]
		public static extern int WaveInOpen(
			out System.IntPtr waveIn, 
			int deviceId, 
			DalvaNix.Sound.Wave.WaveFormat format, 
			WaveCallback callback, 
			int instance, 
			int flags);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveInPrepareHeader")]
		public static extern int WaveInPrepareHeader(System.IntPtr waveIn, ref WaveHeader header, int headerSize);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveInUnprepareHeader")]
		public static extern int WaveInUnprepareHeader(System.IntPtr waveIn, ref WaveHeader header, int headerSize);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveInReset")]
		public static extern int WaveInReset(System.IntPtr waveIn);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveInStart")]
		public static extern int WaveInStart(System.IntPtr waveIn);

		[System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "waveInStop")]
		public static extern int WaveInStop(System.IntPtr waveIn);

		// Methods
		public static void ThrowOnError(int result)
		{
			// Any result other than NoError (zero) throws a plain Exception whose message is only
			// the numeric code, for example "5".
			if (result != NoError)
			{
				throw new System.Exception(result.ToString());
			}
		}
	}
}
