/*
 * Replaces repeats of five or more bytes with references to earlier input, finding candidates
 * through hash chains keyed on each three-byte prefix. Compress writes the input length, then DoIt
 * walks the input once, taking the longest earlier match at each position and emitting an entry or
 * a literal. Decompress replays the stream into a buffer of the declared length, copying
 * referenced bytes forward one at a time.
 */
using System;
using System.IO;
namespace DalvaNix.Compression.Huffman
{
	public struct PatternLink
	{
		public long FilePosition;
		public int NextMatch;
	}
	
	/// <summary>
	/// Output is the input length as 4 bytes, then literal bytes or entries. Each entry starts with
	/// PATTERN followed by a format byte of 0, 1 or 2; a literal PATTERN byte is followed by LITERAL.
	/// </summary>
	public class PatternCompressor : ICompressor
	{
		private const byte PATTERN = 1;
		private const byte LITERAL = 3;
		/// <summary>
		/// links[p+1] holds input position p and the links index of the previous position with the
		/// same three-byte key; index 0 ends a chain.
		/// </summary>
		private PatternLink[] links;
		/// <summary>
		/// One slot per possible three-byte key (2^24), holding 1 plus the latest indexed position
		/// for that key, or 0 if none.
		/// </summary>
		private long[] Keys = new long[16777216];
		private Stream outp = new MemoryStream();

		public PatternCompressor()
		{
		}
		public byte[] Compress(byte[] data)
		{
			links = new PatternLink[data.Length+1];
			System.Array.Clear(Keys, 0, Keys.Length);
			outp = new MemoryStream();
			int fileLength	=	data.Length;

			byte[] length	=	BitConverter.GetBytes(fileLength);
			outp.Write(length, 0, length.Length);
			
			return DoIt(data);
		}
		private byte[] DoIt(byte[] bytes)
		{
			for(int i = 0; i < bytes.Length; i++)
			{
				UInt16 matchlength = 0;
				
				int b1 = bytes[i];
				int pos = 0;
				UInt16 bestmatchlength = 0;
				int bestmatchpos       = 0;
				if(i < bytes.Length - 2)
				{
					byte b2 = bytes[i+1];
					byte b3 = bytes[i+2];
					
					long key = ((long) b1) << 16;

					key = key | (((long) b2) << 8);

					key = key | b3;
					
					int where = (int)Keys[key];
					
					
					int thisIsIt = where;
					
					bestmatchlength = 0;
					bestmatchpos = 0;
					if(where != 0)
					do
					{
						matchlength = 0;
						PatternLink currentLink = links[thisIsIt];
						pos = (int) currentLink.FilePosition;

						// A match may run past i, into bytes it is itself producing, because the
						// decoder copies byte by byte. The length is capped at 65535 so it fits
						// two bytes.
						while( (matchlength + i) < bytes.Length && matchlength < UInt16.MaxValue && bytes[i + matchlength] == bytes[pos + matchlength])
						{
							matchlength++;
						}
							
						if(matchlength > bestmatchlength)
						{
							bestmatchlength = matchlength;
							bestmatchpos    = pos;
						}

						thisIsIt = links[thisIsIt].NextMatch;

					}while(thisIsIt != 0);
					

				
					// Only positions where a choice is made get indexed; positions skipped inside
					// a match never join a chain.
					Keys[key]	= i + 1;

					PatternLink link = new PatternLink();
					link.FilePosition = i;
					link.NextMatch    = where;

					links[i+1]		= link;
				}
				
				int rep = i - bestmatchpos;
				
				// Each threshold keeps the entry shorter than its match: format 0 uses 4 bytes for
				// lengths over 4, format 1 uses 5 for lengths over 5, and format 2 uses 8 for
				// lengths over 8.
				if(bestmatchlength > 4 && rep < 256 && bestmatchlength < 256)
				{
					WriteInt(PATTERN, 1);
					WriteInt(0, 1);	
					WriteInt(bestmatchlength, 1);
					WriteInt(rep, 1);
					i += bestmatchlength-1;
				}
				else if(bestmatchlength > 5 && rep <= UInt16.MaxValue && bestmatchlength < 256)
         		{
					WriteInt(PATTERN , 1);
					WriteInt(1, 1);	
					WriteInt(bestmatchlength, 1);
					WriteInt(rep, 2);
					i += bestmatchlength-1;
				}
				else if(bestmatchlength > 8)
				{
					WriteInt(PATTERN, 1);
					WriteInt(2, 1);	
					WriteInt(bestmatchlength, 2);
					// Format 2 stores the absolute start position in 4 bytes rather than a
					// distance.
					WriteInt(bestmatchpos, 4);
					i += bestmatchlength-1;
				}
	
		
				else
				{
					WriteInt(b1, 1);
					// LITERAL is never a format byte, so this escape lets the decoder tell a
					// literal PATTERN byte from an entry.
					if(b1 == PATTERN)
						WriteInt(LITERAL, 1);
				}
				
				
			}
		
			byte[] compressed = new byte[outp.Length];
			outp.Position = 0;
			outp.Read(compressed, 0, compressed.Length);
			return compressed;
		}
		private void WriteInt(long plnum, int numOfBytes)
		{
			// Writes the low numOfBytes bytes, most significant first, the order Decompress uses
			// to rebuild them.
			for(int i = (numOfBytes-1); i >= 0; i--)
			{
				byte nextByte = (byte)((plnum >> (8 * i)) & 0xFF);
				outp.WriteByte(nextByte);
			}
		}
		public byte[] Decompress(byte[] data)
		{
			int fileLength	= BitConverter.ToInt32(data, 0);
			// one 8-byte pattern entry expands to at most 65535 bytes, so no input byte yields more than 8192
			if(fileLength < 0 || fileLength > (long)(data.Length - 4) * 8192)
				throw new InvalidDataException("Declared length does not fit the compressed data.");
			byte[] decompress = new byte[fileLength];
			int decompressPos = 0;
			for(int i = 4; i < data.Length;i++)
			{
				byte c = data[i];
				if(c == PATTERN && data[i + 1] != LITERAL)
				{
					int pos = 0;
					int length = 0;
					byte iden = data[i + 1];
					if(iden == 0)
					{
						length = data[i+2];
						// Formats 0 and 1 store a distance back from the current output position;
						// distance 3 at position 10 copies from 7.
						pos = decompressPos - data[i+3];
						i += 3; //1 for the method, 1 for length and 1 for the distance
							
					}
					if(iden == 1)
					{
						length = data[i+2];
						byte ah = data[i+3];
						byte al = data[i+4];
						int posi = ah << 8 | al;
						pos = decompressPos - posi;
						i+=4;
					}
					if(iden == 2)
					{
						byte lh = data[i+2];
						byte ll = data[i+3];
						length = lh << 8 | ll;
						byte pah = data[i+4];
						byte pal = data[i+5];
						byte pbh  = data[i+6];
						byte pbl = data[i+7];
						pos = pah << 24 | pal << 16 | (pbh << 8 | pbl);
						i +=7;

					}
					
					// The source must start in output already written and the copy must fit the
					// buffer; overlapping its own output is allowed.
					if(pos < 0 || (length > 0 && pos >= decompressPos) || length > fileLength - decompressPos)
						throw new InvalidDataException("Back-reference lies outside the decompressed data.");
					for(int t = pos; t < pos+length; t++)
					{
						byte ch			= decompress[t];
						decompress[decompressPos]	= ch;
						decompressPos++;
					}
				}
				else
				{
					if(decompressPos >= fileLength)
						throw new InvalidDataException("Compressed data exceeds the declared length.");
					decompress[decompressPos] = c;	
					decompressPos++;
					if(c == PATTERN)
						i++;
				}
				
			}
			return decompress;
		}
	}
}
