/*
 * Wraps one fixed-size block of audio bytes that is handed to a wave output device through
 * WaveNative. The constructor pins the one-element header array and the data array, puts a
 * GCHandle to the instance in the header's User field, and prepares the header. Play submits the
 * block and records whether the submission succeeded. The static OnDone callback follows User back
 * to the instance and sets its event, which WaitForCompletion blocks on. NextBuffer lets instances
 * be chained.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

using DalvaNix.Graphic;
using DalvaNix.Helpers;

namespace DalvaNix.Sound.Wave
{
    internal class WaveOutBuffer : IDisposable
    {
        public WaveOutBuffer NextBuffer;
        private nint deviceHandle;
        /// <summary>
        /// A one-element array rather than a plain struct field, so that it can be pinned with a
        /// GCHandle and the header keeps a fixed address while the device uses it.
        /// </summary>
        private WaveNative.WaveHeader[] header = new WaveNative.WaveHeader[1];
        private byte[] data;
        private GCHandle headerHandle;
        private GCHandle dataHandle;
        private bool isPlaying;
        private AutoResetEvent playEvent = new AutoResetEvent(false);

        public WaveOutBuffer(nint waveOutHandle, int size)
        {
            deviceHandle = waveOutHandle;

            headerHandle = GCHandle.Alloc(header, GCHandleType.Pinned);
            // A normal, unpinned handle to this instance; OnDone casts User back to a GCHandle to
            // reach the instance from inside the callback.
            header[0].User = (nint)GCHandle.Alloc(this);
            data = new byte[size];
            dataHandle = GCHandle.Alloc(data, GCHandleType.Pinned);

            // The header points at the pinned data array, so the device reads the bytes straight
            // from it without a copy.
            header[0].Data = dataHandle.AddrOfPinnedObject();
            header[0].BufferLength = size;

            // Prepare runs last, only after Data and BufferLength are set; a failing result is
            // turned into an exception by ThrowOnError.
            WaveNative.ThrowOnError(WaveNative.WaveOutPrepareHeader(deviceHandle, ref header[0],
                Marshal.SizeOf(header[0])));
        }

        public int Length
        {
            get { return header[0].BufferLength; }
        }

        public nint Pointer
        {
            get { return header[0].Data; }
        }

        /// <summary>
        /// Only WomDone messages are acted on. Any exception raised while reaching the instance,
        /// such as one from a freed handle, is swallowed so that nothing propagates out of the
        /// callback.
        /// </summary>
        internal static void OnDone(nint handle, int message, int instance, ref WaveNative.WaveHeader waveHeader, int reserved)
        {
            if (message == WaveNative.WomDone)
            {
                try
                {
                    GCHandle bufferHandle = (GCHandle)waveHeader.User;
                    WaveOutBuffer buffer = (WaveOutBuffer)bufferHandle.Target;
                    buffer.SignalCompleted();
                }
                catch
                {
                }
            }
        }

        ~WaveOutBuffer()
        {
            Dispose();
        }

        public void Dispose()
        {
            try
            {
                // A zero Data marks the header as already released, so Dispose can run from both the
                // finalizer and an explicit call.
                if (header[0].Data != IntPtr.Zero)
                {
                    WaveNative.WaveOutUnprepareHeader(deviceHandle, ref header[0],
                        Marshal.SizeOf(header[0]));
                    headerHandle.Free();
                    header[0].Data = IntPtr.Zero;
                }
                // playEvent is set to null after Close, so a second Dispose skips this step and a
                // later SignalCompleted does nothing.
                if (playEvent != null)
                {
                    playEvent.Close();
                    playEvent = null;
                }
                if (dataHandle.IsAllocated)
                {
                    dataHandle.Free();
                }
            }
            catch (Exception e)
            {
                Log.Write("WaveOutBuffer.Dispose failed: " +
                    e.ToString());
            }
            GC.SuppressFinalize(this);
        }

        public bool Play()
        {
            lock (this)
            {
                // Reset runs under the lock before the write, so a completion from this submission
                // cannot be wiped out by a late Reset. isPlaying is true only when the write
                // returns NoError; otherwise WaitForCompletion returns at once.
                playEvent.Reset();
                isPlaying = (WaveNative.WaveOutWrite(deviceHandle, ref header[0],
                    Marshal.SizeOf(header[0])) == WaveNative.NoError);
                return isPlaying;
            }
        }

        public void WaitForCompletion()
        {
            // Once the application has quit, the wait is skipped and the buffer is marked idle, so
            // shutdown never blocks on the event.
            if (GLHelper.applicationHasQuited)
            {
                isPlaying = false;
                return;
            }

            if (isPlaying)
            {
                // Blocks until SignalCompleted sets the event; the AutoResetEvent clears itself
                // again when this wait is released.
                playEvent.WaitOne();
                isPlaying = false;
            }
        }

        public void SignalCompleted()
        {
            if (playEvent != null)
            {
                playEvent.Set();
            }
            isPlaying = false;
        }
    }
}
