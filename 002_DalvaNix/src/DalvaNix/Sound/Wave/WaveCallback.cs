namespace DalvaNix.Sound.Wave
{
	/// <summary>
	/// The waveOutOpen/waveInOpen callback: device handle, message (WaveNative.WomDone, ...),
	/// the instance value given to open, the header the message is about, and a reserved value.
	/// </summary>
	internal delegate void WaveCallback(System.IntPtr handle, int message, int instance, ref WaveNative.WaveHeader header, int reserved);
}
