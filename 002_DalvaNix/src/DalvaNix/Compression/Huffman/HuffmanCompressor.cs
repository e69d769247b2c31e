/*
 * Huffman-codes a byte array: per-byte counts build a tree, and each leaf's path becomes its bit
 * code. The output is the 256 counts as 4-byte BitConverter values, then the codes packed most
 * significant bit first, then one trailer byte. Decompress reads the counts back and reruns the
 * same leaf, tree and code steps to get matching codes. The fields hold per-call state that each
 * call resets.
 */
using System;
using System.IO;
using System.Collections;

namespace DalvaNix.Compression.Huffman
{
	public class HuffmanCompressor : ICompressor
	{
		private TreeNode root;
		private byte buf;
		private int[] htable = new int[256];
		private ArrayList hashedHuffmanLeaves = new ArrayList();
		private ArrayList leafHashTable = new ArrayList();
		private MemoryStream memStream = new MemoryStream();
		private int nextInByte = 7;

		public HuffmanCompressor()
		{
		}
		public byte[] Compress(byte[] data)
		{
			htable = new int[256];
			leafHashTable = new ArrayList();
			hashedHuffmanLeaves = new ArrayList();
			memStream = new MemoryStream();
			buf = 0;
			nextInByte = 7;
			GetByteCount(data);
			CreateLeaves();
			BuildTree();
			AssignCodes();
			WriteFrequencyTable();
			
			
			return DoIt(data);

		}
		private void WriteFrequencyTable()
		{
			for(int i = 0; i < 256; i++)
			{
				// leafHashTable keeps leaves in byte-value order, so entry i is the count for byte
				// i, giving a fixed 1024-byte header.
				TreeNode leaf = (TreeNode)leafHashTable[i];
				byte[] freqBytes = BitConverter.GetBytes(leaf.Frequency);
				memStream.Write(freqBytes, 0, 4);
			}
		}
		private byte[] DoIt(byte[] a)
		{
			for(int i = 0; i < a.Length; i++)
			{
				int symbol = a[i];
				TreeNode leaf = (TreeNode)leafHashTable[symbol];
				WriteBits(leaf.Code, leaf.CodeLength);
			}			
			CheckBufferAndWrite();
			// Trailer: if 3 bits of the final byte were used, nextInByte is 4; if that byte filled
			// exactly, it was reset to 7 and CheckBufferAndWrite wrote no partial byte.
			memStream.WriteByte((byte)nextInByte);
			
			byte[] result = new byte[memStream.Length];
			memStream.Position = 0;
			memStream.Read(result, 0, result.Length);
			return result;
		}
		private void WriteBits(int bitCode, int bitLength)
		{		
			for(int i = bitLength - 1; i >= 0; i--)
			{	
				int mask = 1 << i;
				int b = (bitCode & mask) >> i;	
				WriteBit(b);	
			}
					
		}
		private void CheckBufferAndWrite()
		{
			if(nextInByte != 7)
				memStream.WriteByte(buf);
		}
		private void WriteBit(int bit)
		{
			buf = (byte)(buf | (bit << nextInByte));
			nextInByte--;

			if(nextInByte == -1)
			{
				CheckBufferAndWrite();
				nextInByte = 7;
				buf = 0;
			}
		}
		private void AssignCodes()
		{
			SetCodes(root, 0, 0);
		}
		private void SetCodes(TreeNode root, int bitCode, int codeLength)
		{
			if(root == null)
				return;
			// Zero-count leaves and subtrees get no code; those bytes never occur in the input, so
			// DoIt never looks them up.
			if(root.Frequency == 0)
				return;
			// The root also takes a bit here, so every code starts with one extra bit, which the
			// decoder spends on setting nnode to root.
			root.Code = (bitCode << 1) | root.Bit;
			codeLength++;
			root.CodeLength = codeLength;
			SetCodes(root.Left, root.Code, root.CodeLength);
			SetCodes(root.Right, root.Code, root.CodeLength);
			return;
		}
		
		private void BuildTree()
		{
			// Each pass sorts with EntryComparer, merges the first two nodes under a new parent
			// with Bit 0 on Left and Bit 1 on Right, and shrinks the list by one until a single
			// root is left.
			while(hashedHuffmanLeaves.Count > 1)
			{
				SortNodes();
				TreeNode n1 = hashedHuffmanLeaves[0] as TreeNode;
				TreeNode n2 = hashedHuffmanLeaves[1] as TreeNode;
				TreeNode node = new TreeNode();
				node.IsLeaf = false;
				node.Frequency = n1.Frequency + n2.Frequency;
				node.Left = n1;
				node.Right = n2;
				n1.Bit = 0;
				n2.Bit = 1;
				hashedHuffmanLeaves.RemoveAt(0);
				hashedHuffmanLeaves.RemoveAt(0);
				hashedHuffmanLeaves.Add(node);
			}
			root = hashedHuffmanLeaves[0] as TreeNode;
		}
		private void SortNodes()
		{
			hashedHuffmanLeaves.Sort(new EntryComparer());
		}

		private void CreateLeaves()
		{
			for(int i = 0; i <=255 ; i++)
			{
				int x = htable[i];
				TreeNode hl = new TreeNode();
				hl.Value =  (byte)i;
				hl.Frequency = x;
				hashedHuffmanLeaves.Add(hl);
				leafHashTable.Add(hl);
			}
		}
		private void GetByteCount(byte[] d)
		{
			for(int i = 0; i < d.Length; i++)
			{
				htable[d[i]]++;				
			}
		}

		#region decompression
		public byte[] Decompress(byte[] bytes)
		{
			leafHashTable.Clear();
									
			for(int i = 0; i < 256; i++)
			{
				htable[i] = BitConverter.ToInt32(bytes, (i*4));
			}
			
			leafHashTable = new ArrayList();
			hashedHuffmanLeaves = new ArrayList();
			root	 			 = null;

			CreateLeaves();
			BuildTree();
			AssignCodes();
			MemoryStream ms = new MemoryStream(bytes, 1024, bytes.Length - 1024);
			ms.Position = ms.Length -1;
			int lastBits = ms.ReadByte(); //last byte holds the bit position reached in the final data byte
			ms.Position = 0;
			MemoryStream outpMemStream = new MemoryStream();
			
			int pos = -1;
			int bits = 0;
			int x = 0;
			TreeNode nnode = null;

			while(true)
			{	
				if(pos == -1)
				{	
					bits = ms.ReadByte();				
					if(bits == -1)
						throw new InvalidDataException("Compressed data ended before the final symbol.");
					pos = 7;
				}
				x = 1 << pos;
				int bit = (bits & x) >> pos;				
				bits  = bits & (255 - x);
				pos--;
				
				// The first bit of each code is the root's extra bit and does not choose a branch.
				if(nnode == null)
					nnode = root;
				else if(bit == 0)
						nnode = nnode.Left;
					 else
						nnode = nnode.Right;
				if(nnode.IsLeaf)
				{
					outpMemStream.WriteByte(nnode.Value);
					nnode = null;
					// A trailer of 7 means the final byte was full, so the stop test waits for pos
					// to reach -1 after that byte's last bit.
					if(lastBits == 7) //for that num of bits == 8 and the bytes will be copied correctly to end
						lastBits = -1;
					// Stop once the last data byte is being read and pos equals the trailer; for
					// example, trailer 4 stops after three bits of that byte.
					if( (ms.Position == (ms.Length-1)) && pos == lastBits)
						break;//everything has been copied
				}

			}
			
			byte[] result = new byte[outpMemStream.Length];
			outpMemStream.Position = 0;
			outpMemStream.Read(result, 0, result.Length);
			return result;
		}
		#endregion
	}
}
