/*
 * Static helpers for arrays and collections. They resize and concatenate arrays, compare arrays
 * and lists element by element, and convert between int arrays, little-endian byte arrays,
 * comma-separated text and bit-packed bool arrays. They also slice arrays and compare, copy, chain
 * or count the items of general enumerables. The methods share no state. The only internal calls
 * are the bool-array packers, which call the single-bit get and set methods, and the delegating
 * overloads of GetSubArray and AreCollectionsEqual.
 */
namespace DalvaNix.Collections
{
	/// <summary>
	/// Has only a private constructor and static members, so it is used without creating an
	/// instance.
	/// </summary>
	public class ArrayHelper
	{
		// Constructors
		private ArrayHelper()
		{
		}
		static ArrayHelper()
		{
		}

		// Methods
		public static System.Array Resize(System.Array sourceArray, int newLength)
		{
			// The new array takes the source's runtime element type, not just System.Array. Only
			// the shorter of the two lengths is copied, so shrinking 5 to 3 keeps the first three
			// items, and growing leaves the extra slots at the element type's default.
			System.Array result = System.Array.CreateInstance(sourceArray.GetType().GetElementType(), newLength);
			System.Array.Copy(sourceArray, 0, result, 0, System.Math.Min(sourceArray.Length, result.Length));
			return result;
		}
		public static T[] Resize<T>(System.Collections.Generic.List<T> sourceArray, int newLength)
		{
			T[] result = new T[newLength];
			// Same truncate-or-pad rule as the Array overload: a 2-item list resized to 4 gives
			// the two items followed by two default(T) values. The list itself is not changed.
			sourceArray.CopyTo(0, result, 0, System.Math.Min(sourceArray.Count, result.Length));
			return result;
		}
		public static bool Compare(byte[] array1, byte[] array2)
		{
			// A null on either side gives false, even when both are null. Arrays of different
			// lengths also give false without looking at their contents.
			if (array1 == null || array2 == null || array1.Length != array2.Length)
			{
				return false;
			}

			for (int index = 0; index < array1.Length; index++)
			{
				if (array1[index] != array2[index])
				{
					return false;
				}
			}

			return true;
		}
		public static bool Compare(int[] array1, int[] array2)
		{
			if (array1 == null || array2 == null || array1.Length != array2.Length)
			{
				return false;
			}

			for (int index = 0; index < array1.Length; index++)
			{
				if (array1[index] != array2[index])
				{
					return false;
				}
			}

			return true;
		}
		public static bool Compare(byte[,] array1, byte[,] array2)
		{
			// Both dimensions must match. Two arrays with the same total size but different
			// shapes, such as 2x3 and 3x2, are reported unequal.
			if (array1 == null || array2 == null ||
				array1.GetLength(0) != array2.GetLength(0) ||
				array1.GetLength(1) != array2.GetLength(1))
			{
				return false;
			}

			for (int x = 0; x < array1.GetLength(0); x++)
			{
				for (int y = 0; y < array1.GetLength(1); y++)
				{
					if (array1[x, y] != array2[x, y])
					{
						return false;
					}
				}
			}

			return true;
		}
		public static bool Compare(byte[] array1, byte[] array2, int length)
		{
			// Only the first length items are compared, so the arrays may differ after that point.
			// For example, {1,2,3} and {1,2,9} with length 2 give true. A length of zero or less
			// skips the loop and gives true for any two non-null arrays.
			if (array1 == null || array2 == null || array1.Length < length || array2.Length < length)
			{
				return false;
			}

			for (int index = 0; index < length; index++)
			{
				if (array1[index] != array2[index])
				{
					return false;
				}
			}

			return true;
		}
		public static bool Compare(System.Collections.ArrayList arrayList1, System.Collections.ArrayList arrayList2)
		{
			if (arrayList1 == null || arrayList2 == null || arrayList1.Count != arrayList2.Count)
			{
				return false;
			}

			for (int index = 0; index < arrayList1.Count; index++)
			{
				// object.Equals accepts null items, so two nulls at the same index count as equal,
				// and boxed values are compared by their own Equals.
				if (!object.Equals(arrayList1[index], arrayList2[index]))
				{
					return false;
				}
			}

			return true;
		}
		public static bool Compare<T>(System.Collections.Generic.List<T> list1, System.Collections.Generic.List<T> list2)
			where T : System.IComparable<T>
		{
			if (list1 == null || list2 == null || list1.Count != list2.Count)
			{
				return false;
			}

			for (int index = 0; index < list1.Count; index++)
			{
				// Items count as equal when CompareTo returns 0, which follows the type's ordering
				// rather than its Equals override.
				if (list1[index].CompareTo(list2[index]) != 0)
				{
					return false;
				}
			}

			return true;
		}
		public static bool Compare<T>(System.Collections.Generic.List<T> list1, T[] list2)
			where T : System.IComparable<T>
		{
			if (list1 == null || list2 == null || list1.Count != list2.Length)
			{
				return false;
			}

			for (int index = 0; index < list1.Count; index++)
			{
				if (list1[index].CompareTo(list2[index]) != 0)
				{
					return false;
				}
			}

			return true;
		}
		public static bool Compare<T>(T[] list1, T[] list2)
			where T : System.IComparable<T>
		{
			if (list1 == null || list2 == null || list1.Length != list2.Length)
			{
				return false;
			}

			for (int index = 0; index < list1.Length; index++)
			{
				if (list1[index].CompareTo(list2[index]) != 0)
				{
					return false;
				}
			}

			return true;
		}
		public static System.Array Add(System.Array array1, System.Array array2)
		{
			// The result uses array1's element type, so every item of array2 must fit that type
			// for Array.Copy to succeed. array2's items are placed right after array1's.
			System.Array result = System.Array.CreateInstance(array1.GetType().GetElementType(), array1.Length + array2.Length);
			System.Array.Copy(array1, 0, result, 0, array1.Length);
			System.Array.Copy(array2, 0, result, array1.Length, array2.Length);
			return result;
		}
		public static System.Collections.Generic.List<T> Add<T>(System.Collections.Generic.List<T> list1, System.Collections.Generic.List<T> list2)
		{
			// Builds a new list, so neither input is modified. list2's items follow list1's.
			System.Collections.Generic.List<T> result = new System.Collections.Generic.List<T>(list1);
			result.AddRange(list2);
			return result;
		}
		public static int[] ConvertStringToIntArray(string s)
		{
			// Null or empty input gives null rather than an empty array.
			if (s == null || s.Length == 0)
			{
				return null;
			}

			string[] parts = s.Split(new char[] { ',' });
			int[] result = new int[parts.Length];
			for (int index = 0; index < result.Length; index++)
			{
				try
				{
					// A part that fails to parse is skipped silently and keeps its default of 0.
					// For example, "1,x,3" gives {1,0,3}, and "1,,3" also gives {1,0,3}.
					result[index] = System.Convert.ToInt32(parts[index]);
				}
				catch
				{
				}
			}

			return result;
		}
		public static int[] ConvertByteArrayToIntArray(byte[] byteArray)
		{
			// Fewer than four bytes gives null, because not even one int can be built.
			if (byteArray == null || byteArray.Length < 4)
			{
				return null;
			}

			// Integer division drops a trailing partial group, so 10 bytes give 2 ints and the
			// last 2 bytes are ignored.
			int[] result = new int[byteArray.Length / 4];
			for (int index = 0; index < result.Length; index++)
			{
				int offset = index * 4;
				// Little-endian: the first byte is the lowest. The bytes {1,0,0,0,0,1,0,0} give
				// {1,256}, and a top byte of 0x80 or more makes the int negative.
				result[index] =
					byteArray[offset] +
					(byteArray[offset + 1] << 8) +
					(byteArray[offset + 2] << 16) +
					(byteArray[offset + 3] << 24);
			}

			return result;
		}
		public static byte[] ConvertIntArrayToByteArray(int[] intArray)
		{
			if (intArray == null)
			{
				return null;
			}

			// Each int becomes four bytes, lowest first, which is the reverse of
			// ConvertByteArrayToIntArray. The value 258 becomes 2,1,0,0.
			byte[] result = new byte[intArray.Length * 4];
			for (int index = 0; index < result.Length / 4; index++)
			{
				int value = intArray[index];
				int offset = index * 4;
				// The byte casts keep only the low 8 bits of each shifted value.
				result[offset] = (byte)value;
				result[offset + 1] = (byte)(value >> 8);
				result[offset + 2] = (byte)(value >> 16);
				result[offset + 3] = (byte)(value >> 24);
			}

			return result;
		}
		public static string ConvertByteArrayToString(byte[] byteArray)
		{
			if (byteArray == null)
			{
				// Null input gives an empty string rather than null.
				return "";
			}

			System.Text.StringBuilder builder = new System.Text.StringBuilder(byteArray.Length);
			foreach (byte value in byteArray)
			{
				// Each byte becomes the char with the same code, from 0 to 255, with no text
				// encoding applied.
				builder.Append((char)value);
			}

			return builder.ToString();
		}
		public static T[] RemoveIndex<T>(T[] originalArray, int index)
		{
			// In these cases the same array instance is returned rather than a copy. That includes
			// a one-item array, which comes back unchanged even when index is 0.
			if (index < 0 || originalArray == null || index >= originalArray.Length || originalArray.Length <= 1)
			{
				return originalArray;
			}

			T[] result = new T[originalArray.Length - 1];
			for (int before = 0; before < index; before++)
			{
				result[before] = originalArray[before];
			}

			// Items after the removed index shift down by one. Removing index 1 from {a,b,c,d}
			// gives {a,c,d}.
			for (int after = index; after < result.Length; after++)
			{
				result[after] = originalArray[after + 1];
			}

			return result;
		}
		public static void SetBitInByteArray(byte[] byteArray, int pos, bool val)
		{
			// Bit pos lives in byte pos/8 at bit pos%8, with bit 0 as the least significant bit.
			// Only positions past the end of the array are checked here.
			int byteIndex = pos / 8;
			if (byteIndex >= byteArray.Length)
			{
				throw new System.IndexOutOfRangeException(string.Concat(new object[]
				{
					TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("UwBlAHQAQgBpAHQASQBuAEIAeQB0AGUAQQByAHIAYQB5ACAAaQBuAHYAYQBsAGkAZAAgAHAAbwBzAD0A"),
					pos,
					TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IABpAG4AZABlAHgALAAgAGIAeQB0AGUAQQByAHIAYQB5AC4ATABlAG4AZwB0AGgAPQA="),
					byteArray.Length
				}));
			}

			// pos 10 gives byte 1 with mask 0x04. Setting ORs the mask in, and clearing ANDs with
			// its complement so the other seven bits are kept.
			byte mask = (byte)(1 << pos % 8);
			if (val)
			{
				byteArray[byteIndex] |= mask;
			}
			else
			{
				byteArray[byteIndex] &= (byte)~mask;
			}
		}
		public static bool GetBitInByteArray(byte[] byteArray, int pos)
		{
			int byteIndex = pos / 8;
			if (byteIndex >= byteArray.Length)
			{
				throw new System.IndexOutOfRangeException(string.Concat(new object[]
				{
					TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("UwBlAHQAQgBpAHQASQBuAEIAeQB0AGUAQQByAHIAYQB5ACAAaQBuAHYAYQBsAGkAZAAgAHAAbwBzAD0A"),
					pos,
					TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IABpAG4AZABlAHgALAAgAGIAeQB0AGUAQQByAHIAYQB5AC4ATABlAG4AZwB0AGgAPQA="),
					byteArray.Length
				}));
			}

			// Uses the same byte and bit layout as SetBitInByteArray, so the two methods read back
			// what the other wrote.
			return (byteArray[byteIndex] & (1 << pos % 8)) != 0;
		}
		public static byte[] BuildCompressedByteArrayFromBoolArray(bool[] boolArray)
		{
			// Rounds the bit count up to whole bytes: 8 bools give 1 byte and 9 give 2. An empty
			// array still gives one byte, because -1/8 truncates to 0.
			byte[] result = new byte[1 + (boolArray.Length - 1) / 8];
			for (int pos = 0; pos < boolArray.Length; pos++)
			{
				// The result starts zeroed, so setting false bits leaves them 0. Every bool is
				// still written through the same bit layout that the reader uses.
				SetBitInByteArray(result, pos, boolArray[pos]);
			}

			return result;
		}
		public static void FillBoolArrayFromCompressedByteArray(bool[] boolArray, byte[] byteArray)
		{
			// The byte array must hold at least boolArray.Length bits, or GetBitInByteArray
			// throws. Any extra bits in the last byte are ignored.
			for (int pos = 0; pos < boolArray.Length; pos++)
			{
				boolArray[pos] = GetBitInByteArray(byteArray, pos);
			}
		}
		public static T[] GetSubArray<T>(T[] originalData, int startIndex, int length)
		{
			// startIndex may equal the length, which allows an empty slice taken at the end of the
			// array.
			if (startIndex > originalData.Length)
			{
				throw new System.ArgumentOutOfRangeException(
					TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("cwB0AGEAcgB0AEkAbgBkAGUAeAA="),
					string.Concat(
						TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("TQB1AHMAdAAgAGIAZQAgAHMAbQBhAGwAbABlAHIAIAB0AGgAYQBuACAAbwByAGkAZwBpAG4AYQBsAEQAYQB0AGEALgBMAGUAbgBnAHQAaAA9AA=="),
						originalData.Length));
			}

			// Rejects slices that would run past the end. With 10 items, startIndex 7 allows
			// length 3 at most, and length 4 throws.
			if (length > originalData.Length - startIndex)
			{
				throw new System.ArgumentOutOfRangeException(
					TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("bABlAG4AZwB0AGgA"),
					string.Concat(new object[]
					{
						TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("TQB1AHMAdAAgAGIAZQAgAHMAbQBhAGwAbABlAHIAIAB0AGgAYQBuACAAcwB0AGEAcgB0AEkAbgBkAGUAeAA9AA=="),
						startIndex,
						TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("KwBvAHIAaQBnAGkAbgBhAGwARABhAHQAYQAuAEwAZQBuAGcAdABoAD0A"),
						originalData.Length
					}));
			}

			T[] result = new T[length];
			System.Array.Copy(originalData, startIndex, result, 0, length);
			return result;
		}
		public static T[] GetSubArray<T>(T[] originalData, int startIndex)
		{
			// Takes everything from startIndex to the end, checked by the three-argument overload.
			return GetSubArray<T>(originalData, startIndex, originalData.Length - startIndex);
		}
		public static bool AreCollectionsEqual<T>(System.Collections.Generic.IEnumerable<T> collection1, System.Collections.Generic.IEnumerable<T> collection2)
		{
			// Uses the type's default equality comparer.
			return AreCollectionsEqual<T>(collection1, collection2, System.Collections.Generic.EqualityComparer<T>.Default);
		}
		public static bool AreCollectionsEqual<T>(
			System.Collections.Generic.IEnumerable<T> collection1,
			System.Collections.Generic.IEnumerable<T> collection2,
			System.Collections.Generic.IEqualityComparer<T> equalityComparer)
		{
			if (collection1 == null)
			{
				throw new System.ArgumentNullException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("YwBvAGwAbABlAGMAdABpAG8AbgAxAA=="));
			}

			if (collection2 == null)
			{
				throw new System.ArgumentNullException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("YwBvAGwAbABlAGMAdABpAG8AbgAyAA=="));
			}

			if (equalityComparer == null)
			{
				throw new System.ArgumentNullException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("ZQBxAHUAYQBsAGkAdAB5AEMAbwBtAHAAYQByAGUAcgA="));
			}

			// Both enumerators are disposed when the method returns, whichever path it takes.
			using (System.Collections.Generic.IEnumerator<T> enumerator1 = collection1.GetEnumerator())
			using (System.Collections.Generic.IEnumerator<T> enumerator2 = collection2.GetEnumerator())
			{
				while (true)
				{
					// Both sequences move one step together. Each sequence is enumerated once, so
					// they can be non-repeatable.
					bool hasFirst = enumerator1.MoveNext();
					bool hasSecond = enumerator2.MoveNext();
					if (!hasFirst || !hasSecond)
					{
						// When either sequence runs out, the result is true only if both ran out
						// on the same step. A sequence that is longer but matches the other as a
						// prefix is unequal.
						return hasFirst == hasSecond;
					}

					if (!equalityComparer.Equals(enumerator1.Current, enumerator2.Current))
					{
						return false;
					}
				}
			}
		}
		public static T[] ToArray<T>(System.Collections.Generic.IEnumerable<T> collection)
		{
			if (collection == null)
			{
				throw new System.ArgumentNullException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("YwBvAGwAbABlAGMAdABpAG8AbgA="));
			}

			// An ICollection reports its size up front, so the array is allocated once at its
			// exact size and filled with CopyTo.
			System.Collections.Generic.ICollection<T> knownSize = collection as System.Collections.Generic.ICollection<T>;
			if (knownSize != null)
			{
				T[] result = new T[knownSize.Count];
				knownSize.CopyTo(result, 0);
				return result;
			}

			// Other sequences are buffered into a growing List first, because their length is
			// unknown.
			return new System.Collections.Generic.List<T>(collection).ToArray();
		}
		/// <summary>
		/// As an iterator, this method runs nothing until enumeration starts, so the null check
		/// fires on the first MoveNext, not at the call. The collections are read lazily and in
		/// argument order.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<T> ConcatenateCollections<T>(params System.Collections.Generic.IEnumerable<T>[] collections)
		{
			if (collections == null)
			{
				throw new System.ArgumentNullException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("YwBvAGwAbABlAGMAdABpAG8AbgBzAA=="));
			}

			foreach (System.Collections.Generic.IEnumerable<T> collection in collections)
			{
				foreach (T item in collection)
				{
					yield return item;
				}
			}
		}
		public static int CountEqual<T>(System.Collections.Generic.IEnumerable<T> collection, T find, System.Collections.Generic.IEqualityComparer<T> equalityComparer)
		{
			if (collection == null)
			{
				// This throws ArgumentException, unlike the ArgumentNullException used in the
				// other methods.
				throw new System.ArgumentException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("YwBvAGwAbABlAGMAdABpAG8AbgA="));
			}

			if (equalityComparer == null)
			{
				throw new System.ArgumentNullException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("ZQBxAHUAYQBsAGkAdAB5AEMAbwBtAHAAYQByAGUAcgA="));
			}

			int count = 0;
			foreach (T item in collection)
			{
				// The item from the collection is passed first and the searched value second,
				// which matters only for comparers that are not symmetric.
				if (equalityComparer.Equals(item, find))
				{
					count++;
				}
			}

			return count;
		}
	}
}
