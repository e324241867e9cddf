namespace Grid
{
	/// <summary>
	/// A grid column: its index and the name its header shows.
	/// </summary>
	public class Pair
	{
		private int _columnIndex;
		private string _columnName;

		public Pair(int columnIndex, string columnName)
		{
			_columnIndex = columnIndex;
			_columnName = columnName;
		}

		public int ColumnIndex
		{
			get { return _columnIndex; }
		}

		public string ColumnName
		{
			get { return _columnName; }
		}
	}
}
