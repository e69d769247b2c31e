namespace DalvaNix.Compression.MuLaw {
	/// <summary>
	/// Convert short to 8-bit u-Law (ITU-G.711) sample.
	/// </summary>
	public class MuLawEncoder {
		#region Properties
		
		/// <summary>
		/// If true then the zero trap is enabled and zeros will not be returned.
		/// Zero is used in some systems to indicate end of transmission.
		/// </summary>
		public bool ZeroTrap {
			// Index 33000 is the sample -32536, which lies inside the trapped range.
			get {
				return MuLawEncodeTable[33000] != 0;
			}
			// Samples -32768 to -31612 (indexes 0x8000 to 0x8484) are exactly those that encode to
			// 0, and the trap maps them to 2 instead. The table is static, so this setting affects
			// every instance.
			set {
				byte x = value ? (byte)2 : (byte)0;
				for (int i = 0x8000; i <= 0x8484; i++) {
					MuLawEncodeTable[i] = x;
				}
			}
		}
		#endregion
		internal const int APrime = 132;
		internal const int OverflowThreshold = 32635;
		
		static MuLawEncoder() {
			MuLawEncodeTable = new byte[65536];
			for (int i = -32768; i <= 32767; i++) {
				MuLawEncodeTable[i & 0xFFFF] = Encode(i);
			}

		}
		
		#region Encoding
		
		private static byte[] MuLawEncodeTable;
		
		private static byte Encode(int pcm) {
	
			// Get the sign and the magnitude of the value.
			int sign = (pcm & 0x8000) >> 8;
			if (sign != 0) pcm = -pcm;
			// Negating -32768 gives 32768, which is clamped here. The clamp keeps pcm + 132 within
			// 15 bits, so the segment search can start at bit 14. The bias sets at least bit 7, so
			// the search stops by segment 0.
			if (pcm > OverflowThreshold) pcm = OverflowThreshold;
			
			// Add APrime to get a companded sample that wont underflow later.
			pcm += APrime;
			
			// Convert the scaled magnitude to segment number.
			int segmentNumber = 7;
			for(int mask = 0x4000; (pcm & mask) == 0; mask >>= 1) {
				segmentNumber--;
			}
			
			// Combine the sign, segment and quantization bits.
			int segmentOffset = (pcm >> (segmentNumber + 3)) & 0x0F;

			// For example, 1000 becomes 1132, which gives segment 3, offset 1 and code 0x31,
			// stored inverted as 0xCE.
			byte result = (byte)(sign | (segmentNumber << 4) | segmentOffset);
			return (byte)~result;
		}
		
		/// <summary>
		/// 16Bit PCM 8K to 8Bit MuLaw Encoder
		/// </summary>
		/// <param name="pcm">Sample to encode</param>
		/// <returns>MuLaw Encoded sample</returns>
		public static byte MuLawEncode(int pcm) {
			// Only the low 16 bits index the table, so 32768 encodes like -32768.
			return MuLawEncodeTable[(pcm & 0xFFFF)];
		}
		
		/// <summary>
		/// 16Bit PCM 8K to 8Bit MuLaw Encoder
		/// </summary>
		/// <param name="pcm">Sample to encode</param>
		/// <returns>MuLaw Encoded sample</returns>
		public static byte MuLawEncode(short pcm) {
			return MuLawEncodeTable[(pcm & 0xFFFF)];
		}
			
		/// <summary>
		/// 16Bit PCM 8K to 8Bit MuLaw Encoder
		/// </summary>
		/// <param name="data">Sample to encode</param>
		/// <returns>MuLaw Encoded sample</returns>
		public static byte[] MuLawEncode(int[] data) {
			int len = data.Length;
			byte[] tmp = new byte[len];
			for (int i = 0; i < len; i++) {
				tmp[i] = MuLawEncode(data[i]);
			}
			return tmp;
		}
		
		/// <summary>
		/// 16Bit PCM 8K to 8Bit MuLaw Encoder
		/// </summary>
		/// <param name="data">Sample to encode</param>
		/// <returns>MuLaw Encoded sample</returns>
		public static byte[] MuLawEncode(short[] data) {
			int len = data.Length;
			byte[] tmp = new byte[len];
			for (int i = 0; i < len; i++) {
				tmp[i] = MuLawEncode(data[i]);
			}
			return tmp;
		}
		
		/// <summary>
		/// 16Bit PCM 8K to 8Bit MuLaw Encoder
		/// </summary>
		/// <param name="data">Sample to encode</param>
		/// <returns>MuLaw Encoded sample</returns>
		public static byte[] MuLawEncode(byte[] data) {
			int len = data.Length / 2;
			byte[] tmp = new byte[len];
			for (int i = 0; i < len; i++) {
				// Samples are read low byte first, and an odd trailing byte is ignored.
				tmp[i] = MuLawEncode(((data[2*i + 1] << 8) | data[2*i]));
			}
			return tmp;
		}
		#endregion
	}
}
