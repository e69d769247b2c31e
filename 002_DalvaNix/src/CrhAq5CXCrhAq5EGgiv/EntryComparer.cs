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
			SlsKOUCNSlsKOUQVthL.kds9k2CMkds9k2qxjpW first = (SlsKOUCNSlsKOUQVthL.kds9k2CMkds9k2qxjpW)x;
			SlsKOUCNSlsKOUQVthL.kds9k2CMkds9k2qxjpW second = (SlsKOUCNSlsKOUQVthL.kds9k2CMkds9k2qxjpW)y;
			if (first.ffGCSffGUI == second.ffGCSffGUI)
			{
				return 0;
			}

			if (first.ffGCSffGUI > second.ffGCSffGUI)
			{
				return 1;
			}

			return -1;
		}
	}
}
