using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Grid
{
	/// <summary>
	/// Header strip that lays out one ColumnHeader per column using the widths held by SizeSet. It
	/// passes resize drags and width changes on to the owning TalvetraGridEx.
	/// </summary>
	public class Header:UserControl,IMoving,ISizeChange
	{
		public const int height=24;
		private ColumnHeader[] _columns;
		private IContainer components;
		private SizeSet setter;
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				if(_columns!=null)
				{
					foreach(ColumnHeader col in _columns)
					{
						col.Font = value;
					}
				}
			}
		}
		public SizeSet Setter
		{
			set { setter = value; }
		}
		/// <summary>
		/// Handlers are not stored here. They are attached to the columns that exist at the time,
		/// so subscribe after ColumnsCount is set. Columns created later do not get earlier
		/// handlers.
		/// </summary>
		public event EventHandler SortChange
		{
			add
			{
				for(int i=0;i<_columns.Length;i++)
				{
					_columns[i].SortChange +=value;
				}
			}
			remove
			{
				if(_columns!=null)
				{
					for(int i=0;i<_columns.Length;i++)
					{
						_columns[i].SortChange -=value;
					}
				}
			}
		}
		
		public Header()
		{
			InitializeComponent();
			init();
		}

		private void init()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer
				|ControlStyles.UserPaint,true);
			UpdateStyles();
			Resize+=new EventHandler(_resize);
		}
		/// <summary>
		/// Устанавливает количество колонок
		/// </summary>
		public int ColumnsCount
		{
			set 
			{
				// Detaches _stateChange from the old columns before the array is replaced.
				_clear();
				_columns = new ColumnHeader[value];
				for(int i=0;i<_columns.Length;i++)
				{
					_columns[i] = new ColumnHeader(components);
					_columns[i].Font = Font;
					Controls.Add(_columns[i]);
				}
				// A clicked column raises VisibleChange before it shows its own triangle. This
				// handler hides all triangles first, so at most one column carries the sort mark.
				_registreEvent(_stateChange);
				// Starts with no column marked as sorted.
				_stateChange(this,EventArgs.Empty);
				ControlResize();
			}
		}

		private void _clear()
		{
			Controls.Clear();
			if(_columns!=null)
			{
				_removeEvent(_stateChange);
				for(int i=0;i<_columns.Length;i++)
				{
				}
			}
		}
		private void _registreEvent(EventHandler handler)
		{
			for(int i=0;i<_columns.Length;i++)
			{
				_columns[i].VisibleChange +=handler;
			}
		}
		private void _removeEvent(EventHandler handler)
		{
			for(int i=0;i<_columns.Length;i++)
			{
				_columns[i].VisibleChange -=handler;
			}
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			// 
			// Header
			// 
			this.Name = "Header";
			this.Size = new System.Drawing.Size(1192, 696);
			this.ResumeLayout(false);

		}
		#endregion
		private void _resize(object sender,EventArgs e)
		{
			ControlResize();
		}

		public void ControlResize()
		{
			if (setter.IsInitialize)
			{
				// Columns sit edge to edge. With widths 100 and 50, column 0 is at x 0 and column
				// 1 at x 100.
				int width = 0;
				for (int i = 0; i < _columns.Length; i++)
				{
					_columns[i].SetSize(width, setter.GetColumnWidth(i));
					width += setter.GetColumnWidth(i);
				}
			}
		}

		private void _stateChange(object sender, EventArgs e)
		{
			for(int i=0;i<_columns.Length;i++)
			{
				_columns[i].TriagleVisible = false;
			}
		}
		/// <summary>
		/// Возвращает индект колонки по которой осуществляется сортировка
		/// </summary>
		public int SortBy
		{
			get 
			{
				int sortBy;
				// Returns the first column with a visible triangle. If none is visible, the loop
				// runs out and the result equals the column count.
				for (sortBy = 0; sortBy < _columns.Length; sortBy++)
				{
					if (_columns[sortBy].TriagleVisible)
					{
						return sortBy;
					}
				}
				return sortBy;
			}
		}
		/// <summary>
		/// Определяет в каком порядке осуществляется сортировка
		/// </summary>
		public bool isAsc
		{
			get 
			{
				int sortBy = SortBy;
				return _columns[sortBy].IsAsc;
			}
		}

		public void SetColumnName(Pair[] pairs)
		{
			for (int i = 0; i < pairs.Length; i++)
			{
				Pair pair = pairs[i];
				_columns[pair.ColumnIndex].Name = pair.ColumnName;
			}
		}

		#region ISizeChange Members

		public void Change()
		{
			// Copies the dragged column widths back into the setter, then sizes the header to the
			// total before laying the columns out again.
			for (int i = 0; i < setter.ColumnsCount; i++)
			{
				setter.SetColumnsWidth(i, _columns[i].Width);
			}
			Width = setter.AllWidth;
			ControlResize();
			// Header must sit directly inside a TalvetraGridEx. The drag guide line is hidden once
			// the drag is finished.
			TalvetraGridEx parent = (TalvetraGridEx)Parent;
			parent.ResizeLineVisible = false;
			ISizeChange tmp = (ISizeChange)parent;
			tmp.Change();
		}

		#endregion

		#region IMoving Members

		public void Move(ColumnHeader column, Point poin)
		{
			Point point = PointToClient(poin);
			int x=point.X;
			// Keeps the guide line from going left of the column's own left edge. With the column
			// at x 200 and the pointer at 150, the line is drawn at 200.
			if(x<column.Location.X)
			{
				x = column.Location.X;
			}
			TalvetraGridEx parent = (TalvetraGridEx)Parent;
			parent.ResizeLineX = x;
		}

		#endregion
	}
}
