using System;
using System.Data;
using System.Windows.Forms;

namespace SlingShotMusicPlugIn.CheckBoxList
{
	/// <summary>
	/// The music plug-in's song list: one row per song with a check box, the song's name and its
	/// size. The table behind the grid holds the columns "1" (checked), "2" (name), "3" (size as
	/// shown), "4" (the song itself) and "5" (size in MB, by which the size column sorts).
	/// </summary>
	public class TalvetraCheckBoxList : System.Windows.Forms.UserControl
	{
		private MyDataGrid grid;
		private DataTable table;
		private CheckedChangeInformer checkChange;

		public event SelectdItemChangeHandler SelectdItemChangeEvent;

		public TalvetraCheckBoxList()
		{
			table = new DataTable();
			table.Columns.Add("1", typeof(bool));
			table.Columns.Add("2", typeof(string));
			table.Columns.Add("3", typeof(string));
			table.Columns.Add("4", typeof(MediaItemDisplay));
			table.Columns.Add("5", typeof(double));
			// Songs come in through Add only; the grid offers no row for a new one.
			table.DefaultView.AllowNew = false;

			grid = new MyDataGrid();
			grid.Dock = DockStyle.Fill;
			this.Controls.Add(grid);
			checkChange = new CheckedChangeInformer(this);
			grid.Informer = checkChange;
			grid.CurrentCellChanged += new EventHandler(grid_CurrentCellChanged);
		}

		public CheckedChangeInformer CheckChange
		{
			get { return checkChange; }
		}

		public int Count
		{
			get { return table.Rows.Count; }
		}

		public MediaItemDisplay this[int index]
		{
			get { return (MediaItemDisplay)table.Rows[index]["4"]; }
		}

		public bool GetItemChecked(int index)
		{
			return (bool)table.Rows[index]["1"];
		}

		public void Add(MediaItemDisplay item)
		{
			table.Rows.Add(new object[] { false, item.Name, String.Format("{0:0.0} MB", item.FileSizeMB), item, item.FileSizeMB });
			// The grid is bound to the table once it holds a song: Mono's read-only DataGrid, when
			// its list gets a first row, moves to that row before it has made room for it.
			if (grid.DataSource == null)
				grid.DataSource = table;
		}

		public void Clear()
		{
			grid.DataSource = null;
			table.Rows.Clear();
		}

		/// <summary>
		/// The song of the current row; null while the list is empty.
		/// </summary>
		public MediaItemDisplay SelectedItem
		{
			get
			{
				if (table.Rows.Count == 0)
				{
					return null;
				}
				return (MediaItemDisplay)grid[grid.CurrentCell.RowNumber, 3];
			}
		}

		/// <summary>
		/// Makes the first row the current one.
		/// </summary>
		public void SetFirst()
		{
			if (table.Rows.Count > 0)
			{
				grid.CurrentCell = new DataGridCell(0, 0);
				grid.SelectedRow = 0;
				grid.Invalidate();
			}
		}

		/// <summary>
		/// Unchecks every song and tells the listeners.
		/// </summary>
		public void DeSelectAll()
		{
			foreach (DataRow row in table.Rows)
			{
				row["1"] = false;
			}
			grid.Invalidate();
			checkChange.Inform();
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			grid.SelectedRow = grid.CurrentCell.RowNumber;
			grid.Invalidate();
			if (SelectdItemChangeEvent != null && SelectedItem != null)
			{
				SelectdItemChangeEvent(this, new SelectdItemChangeEventArgs(SelectedItem));
			}
		}
	}
}
