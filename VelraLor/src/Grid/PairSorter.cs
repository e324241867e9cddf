using System;
using System.Collections;

namespace Grid
{
	/// <summary>
	/// Sorts an array of columns in place by column index.
	/// </summary>
	public class PairSorter : IComparer
	{
		private Pair[] _pairs;

		public PairSorter(Pair[] pairs)
		{
			_pairs = pairs;
		}

		public void Sort()
		{
			Array.Sort(_pairs, this);
		}

		public int Compare(object x, object y)
		{
			return ((Pair)x).ColumnIndex.CompareTo(((Pair)y).ColumnIndex);
		}
	}
}
