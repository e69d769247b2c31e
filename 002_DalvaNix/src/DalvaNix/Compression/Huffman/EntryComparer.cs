/*
 * Orders Huffman tree nodes by ascending Frequency for non-generic sorts; nodes with equal
 * frequency compare as 0, so the sort decides their order.
 */
namespace DalvaNix.Compression.Huffman
{
	internal class EntryComparer : System.Collections.IComparer
	{
		// Constructors
		public EntryComparer()
		{
		}
		static EntryComparer()
		{
		}

		// Methods
		public int Compare(object x, object y)
		{
			TreeNode first = (TreeNode)x;
			TreeNode second = (TreeNode)y;
			if (first.Frequency == second.Frequency)
			{
				return 0;
			}

			if (first.Frequency > second.Frequency)
			{
				return 1;
			}

			return -1;
		}
	}
}
