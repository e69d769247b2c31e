namespace CrhAq5CXCrhAq5EGgiv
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
			SlsKOUCNSlsKOUQVthL.TreeNode first = (SlsKOUCNSlsKOUQVthL.TreeNode)x;
			SlsKOUCNSlsKOUQVthL.TreeNode second = (SlsKOUCNSlsKOUQVthL.TreeNode)y;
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
