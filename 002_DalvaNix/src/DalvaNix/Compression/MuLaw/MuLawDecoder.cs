namespace DalvaNix.Compression.MuLaw {
	public static class MuLawDecoder {
		
		/// <summary>
		/// The loop stops before 255. That entry keeps its default 0, which is what Decode(255)
		/// gives.
		/// </summary>
		static MuLawDecoder() {
			for (byte u = 0; u < 255; u++)
				MuLawDecompressTable[u] = Decode(u);
		}
		
		#region Decoding
		
		private static short[] MuLawDecompressTable = new short[256];
		
		/// <summary>
		/// This restores the implicit top bit, adds half a step, scales by the segment and removes
		/// the 132 bias. For example, 0x00 gives -32124.
		/// </summary>
		private static short Decode(byte mulaw) {
			mulaw = (byte)~mulaw;
			
			int sign = (mulaw & 0x80);
			int exponent = (mulaw & 0x70) >> 4;
			int data = mulaw & 0x0f;
			
			data |= 0x10;
			data <<= 1;
			data += 1;
			data <<= exponent + 2;
			data -= MuLawEncoder.APrime;
			
			return (short)((sign == 0) ? data : -data);
		}
		
		/// <summary>
		/// MuLaw 8K to PCM 16bit decoder
		/// </summary>
		/// <param name="mulaw">8Bit MuLaw data</param>
		/// <returns>16Bit PCM data</returns>
		public static short MuLawDecode(byte mulaw) {
			return MuLawDecompressTable[mulaw];
		}
		
		/// <summary>
		/// MuLaw 8K to PCM 16bit decoder
		/// </summary>
		/// <param name="data">Array containing 8Bit MuLaw data</param>
		/// <returns>Array containing 16Bit PCM data</returns>
		public static short[] MuLawDecode(byte[] data) {
			int len = data.Length;
			short[] tmp = new short[len];
			for (int i = 0; i < len; i++) {
				tmp[i] = MuLawDecompressTable[data[i]];
			}
			return tmp;
		}
		
		/// <summary>
		/// MuLaw 8K to PCM 16bit decoder
		/// </summary>
		/// <param name="data">Array containing 8Bit MuLaw data</param>
		/// <param name="decoded">Array to contain decoded 16Bit PCM data</param>
		public static void MuLawDecode(byte[] data, out short[] decoded) {
			int len = data.Length;
			decoded = new short[len];
			for (int i = 0; i < len; i++) {
				decoded[i] = MuLawDecompressTable[data[i]];
			}
		}
		
		/// <summary>
		/// MuLaw 8K to PCM 16bit decoder, little-endian byte output
		/// </summary>
		/// <param name="data">Array containing 8Bit MuLaw data</param>
		/// <param name="decoded">Array to contain decoded 16Bit PCM data as bytes</param>
		public static void MuLawDecode(byte[] data, out byte[] decoded) {
			int len = data.Length;
			decoded = new byte[len * 2];
			for (int i = 0; i < len; i++) {
				// Each sample takes two bytes, low byte first.
				decoded[2*i + 0] = (byte)(MuLawDecompressTable[data[i]] & 0xFF);
				decoded[2*i + 1] = (byte)((MuLawDecompressTable[data[i]] >> 8) & 0xFF);
			}
		}
		#endregion
	}
}
