/*
 * Checks ArrayHelper's static utilities in one test: packing bools into bits, int and byte
 * conversion, slicing, removing an index and the Compare overloads. Each check spells out the
 * expected bytes or arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DalvaNix.Collections;
using Xunit;

public class ArrayHelperTests
{
    [Fact]
    public void ArrayHelper_PacksBoolsConvertsSlicesRemovesCompares()
    {
        bool[] flags = { true, false, false, true, false, false, false, false, false, true };
        byte[] packed = ArrayHelper.BuildCompressedByteArrayFromBoolArray(flags);
        // Flag i sets bit i % 8 of byte i / 8. Flags 0 and 3 give 0x09, flag 9 sets bit 1 of the
        // second byte (0x02), and ten flags need two bytes.
        Assert.Equal(new byte[] { 0x09, 0x02 }, packed);
        bool[] unpacked = new bool[flags.Length];
        ArrayHelper.FillBoolArrayFromCompressedByteArray(unpacked, packed);
        Assert.Equal(flags, unpacked);

        byte[] bytes = ArrayHelper.ConvertIntArrayToByteArray(new[] { 0x01020304, -2 });
        // Each int is written low byte first, so 0x01020304 becomes 4,3,2,1 and -2 becomes its
        // two's-complement bytes FE FF FF FF.
        Assert.Equal(new byte[] { 4, 3, 2, 1, 0xFE, 0xFF, 0xFF, 0xFF }, bytes);
        Assert.Equal(new[] { 0x01020304, -2 }, ArrayHelper.ConvertByteArrayToIntArray(bytes));

        int[] numbers = { 1, 2, 3, 4 };
        Assert.Equal(new[] { 2, 3 }, ArrayHelper.GetSubArray(numbers, 1, 2));
        Assert.Equal(new[] { 3, 4 }, ArrayHelper.GetSubArray(numbers, 2));
        Assert.Throws<ArgumentOutOfRangeException>(() => ArrayHelper.GetSubArray(numbers, 5));
        Assert.Throws<ArgumentOutOfRangeException>(() => ArrayHelper.GetSubArray(numbers, 2, 3));

        Assert.Equal(new[] { 1, 3, 4 }, ArrayHelper.RemoveIndex(numbers, 1));
        // An index past the end removes nothing and returns the very same array, not a copy.
        Assert.Same(numbers, ArrayHelper.RemoveIndex(numbers, 4));

        Assert.True(ArrayHelper.Compare(new byte[] { 1, 2 }, new byte[] { 1, 2 }));
        Assert.False(ArrayHelper.Compare(new byte[] { 1, 2 }, new byte[] { 1, 3 }));
        Assert.True(ArrayHelper.Compare(new byte[] { 1, 2, 3 }, new byte[] { 1, 2, 4 }, 2));
        Assert.False(ArrayHelper.Compare(new[] { 1, 2 }, new[] { 1 }));
        // Both arrays hold two elements, but their shapes differ, so they still compare unequal.
        Assert.False(ArrayHelper.Compare(new byte[,] { { 1, 2 } }, new byte[,] { { 1 }, { 2 } }));
        Assert.True(ArrayHelper.Compare(new ArrayList { "a", 1 }, new ArrayList { "a", 1 }));
        Assert.True(ArrayHelper.Compare(new List<string> { "a" }, new[] { "a" }));
        Assert.False(ArrayHelper.Compare(new List<string> { "a" }, new List<string> { "b" }));
        Assert.False(ArrayHelper.Compare(new[] { "a" }, null));
    }
}
