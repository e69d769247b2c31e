/*
 * Wraps a native capture library through four imported functions. The constructor starts capture
 * with a window handle, device number, update interval and motion sensibility. GetOwnVideoData
 * fetches the latest frame pointer, and Dispose or the finalizer stops capture. Initialized
 * records whether start-up succeeded and guards the stop call. Counters of encoded bytes and
 * frames, together with the time of the last frame, feed the statistics properties, and
 * ResetUpdateData zeros them.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using DalvaNix.Game;

namespace DalvaNix.Webcam {
	public class WebcamManager : IDisposable {

		[DllImport("dalvaNixHelper.dll", EntryPoint = "InitCaptureVideo")]
		private static extern int InitCaptureVideo(int hWnd, int captureDeviceNum, int webcamUpdateMs, int motionSensibility);

		[DllImport("dalvaNixHelper.dll", EntryPoint = "GetCaptureVideo")]
		private static extern unsafe byte* GetCaptureVideo();

		[DllImport("dalvaNixHelper.dll", EntryPoint = "KillCaptureVideo")]
		private static extern void KillCaptureVideo();

		[DllImport("dalvaNixHelper.dll", EntryPoint = "GetCaptureDeviceName")]
		private static extern unsafe byte* GetCaptureDeviceName(int captureDeviceNum);

		/// <summary>
		/// 8192 minus 96, that is 8096 bytes, sizes the encodedData buffer.
		/// </summary>
		const int MaxEncodedDataSize = 8192-96;

		public byte[] encodedData = new byte[MaxEncodedDataSize];
		
		#region Unsafe

		public unsafe byte* webcamData = null;

		#endregion

		public unsafe WebcamManager(int setHWnd, int setCaptureDeviceNum, int setWebcamUpdateMs, int setMotionSensibility) {
			try {
				hWnd = setHWnd;
				captureDeviceNum = setCaptureDeviceNum;
				webcamUpdateMs = setWebcamUpdateMs;
				motionSensibility = setMotionSensibility;
				// A non-zero return from the native start counts as success; any other exception
				// leaves initialized false.
				initialized = (DalvaNix.Webcam.WebcamManager.InitCaptureVideo(setHWnd, setCaptureDeviceNum, setWebcamUpdateMs, setMotionSensibility) == 0 ? false : true);
			} catch (ThreadAbortException) {
			} catch {
				initialized = false;
			}
		}


		public static unsafe string[] GetWebcamDeviceNames() {
			string[] output = new string[10];
			// Asks for the names of device slots 0 to 9, converting up to 80 bytes of each.
			for (int num = 0; num < 10; num++) {
				output[num] = "";
				var deviceName = DalvaNix.Webcam.WebcamManager.GetCaptureDeviceName(num);
				output[num] = DalvaNix.Helpers.StringHelper.ConvertByteArrayToString(deviceName, 80);
			}

			int count = 10;
			// Scanning down to 0 leaves count at the lowest empty slot, so only names before the
			// first gap are kept. For example, names in slots 0 and 1, an empty slot 2 and a name
			// in slot 3 give a count of 2.
			for (int num = 9; num >= 0; num--) {
				if (output[num].Length == 0) {
					count = num;
				}
			}

			// With no device, a one-element array holding an empty string is returned rather than
			// an empty array.
			if (count == 0) {
				return new string[] { "" };
			}

			string[] realOutput = new string[count];
			for (int num = 0; num < count; num++) {
				realOutput[num] = output[num];
			}

			return realOutput;
		}

		public bool Initialized {
			get {
				return initialized;
			}
		}

		/// <summary>
		/// True only when all four values equal those given at construction, so a caller can keep
		/// this instance instead of starting capture again.
		/// </summary>
		public bool CheckSameParameters(int setHWnd, int setCaptureDeviceNum, int setWebcamUpdateMs, int setMotionSensibility) {
			return (setHWnd == hWnd) && (captureDeviceNum == setCaptureDeviceNum) && (webcamUpdateMs == setWebcamUpdateMs) && (motionSensibility == setMotionSensibility);
		}

		~WebcamManager() {
			Dispose();
		}

		public void Dispose() {
			// Clearing initialized after the stop makes a second Dispose skip the native call.
			// This happens, for example, when the finalizer runs after an explicit Dispose.
			if (initialized) {
				try {
					KillCaptureVideo();
				} catch {
				}
			}
			initialized = false;
		}
		
		private int hWnd = 0;
		private int captureDeviceNum = 0;
		private int motionSensibility = 0;
		
		public int webcamUpdateMs = 0;

		private bool initialized = false;
		
		private int lastUpdateMs = 0;

		public void ResetUpdateData() {
			lastUpdateMs = 0;
			totalEncodedData = 0;
			totalEncodedFrames = 0;
		}

		public bool UpdatedInLast200ms {
			get {
				// Compares the game clock with the time GetOwnVideoData last got a frame.
				return (int)BaseGame.ElapsedMs - lastUpdateMs <= 200;
			}
		}
		
		public int totalEncodedData = 0;
		public int totalEncodedFrames = 0;

		public int TotalEncodedData {
			get {
				return totalEncodedData;
			}
		}

		public int AvgEncodedDataPerFrame {
			get {
				if (totalEncodedFrames > 0) {
					return totalEncodedData /totalEncodedFrames;
				}
				// With no frames, the total itself is returned instead of dividing by zero.
				return totalEncodedData;
			}
		}

		public int NoMotionPercent(int runtimeMs, int webcamUpdateMs) {
			if (runtimeMs == 0 || webcamUpdateMs == 0) {
				return 0;
			}

			// Example: 10000 ms at 100 ms per frame expects 100 frames; with 80 frames encoded,
			// the result is 20.
			int approximatedNumberOfFrames = runtimeMs / webcamUpdateMs;

			if (approximatedNumberOfFrames == 0) {
				return 0;
			}

			return ((approximatedNumberOfFrames - totalEncodedFrames) * 100) / approximatedNumberOfFrames;
		}

		public unsafe void GetOwnVideoData() {
			try {
				webcamData = DalvaNix.Webcam.WebcamManager.GetCaptureVideo();
				// Only a non-null frame refreshes lastUpdateMs; an exception sets webcamData to
				// null.
				if ((webcamData != null)) {
					lastUpdateMs = (int)BaseGame.ElapsedMs;
				}
			} catch {
				webcamData = null;
			}
		}

	}
}
