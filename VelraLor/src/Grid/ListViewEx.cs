using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Grid
{
	/// <summary>
	/// ListView that maps item numbers to ListViewElement objects and mirrors each item's image
	/// into the large and small image lists. It also reports its scroll state to the parent
	/// TalvetraGridEx.
	/// </summary>
	public class ListViewEx : ListView
	{
		public ListViewEx(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			_init();
		}

		public void DeleteAll()
		{
			// Clears the table, the items and both image lists together so image indexes stay
			// aligned with item positions.
			advanceItemCollections.Clear();
			Items.Clear();
			LargeImageList.Images.Clear();
			SmallImageList.Images.Clear();
		}

		public ListViewEx()
		{
			InitializeComponent();
			_init();
		}

		private void _init()
		{
			SetStyle(ControlStyles.DoubleBuffer,true);
			AllowDrop = true;
			IsDragAndDropEnabled = true;
		}

		/// <summary>
		/// Must start false. The setter returns early when the value is unchanged, so the true set
		/// in _init is what attaches ItemDrag.
		/// </summary>
		private bool isDragAndDropEnabled = false;

		private bool _bitmapMode = false;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// A collection, used it for speeding access to
		/// items collection.
		/// </summary>
		public Hashtable advanceItemCollections = new Hashtable();

		/// <summary>
		/// The number given to the last item added; each item keeps its own in its Tag.
		/// </summary>
		private int lastItemID = 0;


		private System.ComponentModel.Container components = null;
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.FullRowSelect = true;
			this.HeaderStyle = ColumnHeaderStyle.None;
			this.Scrollable = true;
			this.Size = new System.Drawing.Size(200, 200);
			this.View = View.Details;
			this.LargeImageList = new ImageList();
			LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
			LargeImageList.ImageSize = new System.Drawing.Size(80,80);
			this.SmallImageList = new ImageList();
			this.SmallImageList.ImageSize = new System.Drawing.Size(15,15);
			SmallImageList.ColorDepth = ColorDepth.Depth24Bit;
			
			this.SelectedIndexChanged += new System.EventHandler(this.ListViewEx_SelectedIndexChanged);
		}


		#endregion


		#region public int FistVisibleRow
		/// <summary>
		/// Gets the first visible row on the ListView
		/// </summary>
		public int FistVisibleRow
		{
			get
			{
				if(TopItem == null)
					return 0;
				return TopItem.Index;
			}
		}
		#endregion


		#region _ItemsOffsetType
		/// <summary>
		/// Gets the horizontal offset of items.
		/// </summary>
		public int GetItemsOffset()
		{
			if(Items.Count != 0)
				return this.GetItemRect(0).X ;
			return 0;
		}

		#endregion


		#region public void RadicalScroll(scrollBarsType sType, int direction)
		/// <summary>
		/// Implements radical (non-stepped) scrolling, in both directions.
		/// Warning! Changes isIstantScroll member! Be carefull!
		/// </summary>
		/// <param name="sType">
		/// Required scroll bar type.
		/// <seealso cref="scrollBarsType"/>
		/// </param>
		/// <param name="direction">The direction of scrolling</param>
		public void RadicalScroll(scrollBarsType sType, int direction)
		{
			// While false, WndProc skips pushing scroll parameters on WM_PAINT during this
			// programmatic scroll.
			isInstantScroll = false;
			if (sType == scrollBarsType.SB_VERT)
			{
				APILoader.SendMessage(
					Handle, 
					(uint)APILoader.WM_VSCROLL,
					direction,
					0);
			}
			else
			{
				APILoader.SendMessage(
					Handle,
					(uint)APILoader.WM_HSCROLL,
					direction,
					0);
			}
			isInstantScroll = true;
		}
		#endregion

		#region public void ScrollToPosition(int position, scrollBarsType sType)
		/// <summary>
		/// Implements scrolling to the specified position.
		/// </summary>
		/// <param name="position">
		/// The row number of the item, that should be first visible after scrolling.
		/// </param>
		/// <param name="sType">
		/// Required scroll bar type.
		/// <seealso cref="scrollBarsType"/>
		/// </param>
		public void ScrollToPosition(int position, scrollBarsType sType)
		{

			APILoader.scrollInfo scrollInfo = new APILoader.scrollInfo();
			scrollInfo.fMask = (uint)APILoader.ScrollInfoMask.SIF_ALL;
			scrollInfo.cbSize = (uint)Marshal.SizeOf(scrollInfo);
			APILoader.GetScrollInfo((int)Handle,(int)sType,ref scrollInfo); // получили данные о скроллинге

			isInstantScroll = false;
			// Positive means the target is above. The page size is set to the distance, one scroll
			// command is sent, and the old page size is restored. With nPos 10 and a target of 4,
			// the page becomes 6 and the command goes in the up direction.
			int positionDelta = (int)scrollInfo.nPos - position;
			if(positionDelta == 0)
			{
				isInstantScroll = true;
				return;
			}
			uint oldPageValue = scrollInfo.nPage;
			uint command;
			if (sType == scrollBarsType.SB_VERT)
			{
				command = (uint)APILoader.WM_VSCROLL;
			}
            else
            {
				command = (uint)APILoader.WM_HSCROLL;
            }

			if(positionDelta < 0) 
			{
				scrollInfo.nPage = (uint)-positionDelta;
                
				APILoader.SetScrollInfo((int)Handle,(int)sType,ref scrollInfo,false);
                
				APILoader.SendMessage(
					Handle, 
					command,
					(uint)APILoader.SB_PAGEDOWN,
					0);
			}
			else
			{
				scrollInfo.nPage = (uint)positionDelta;
				APILoader.SetScrollInfo((int)Handle,(int)sType,ref scrollInfo,false);
				APILoader.SendMessage(
					Handle,
					command,
					(uint)APILoader.SB_PAGEUP,
					0);
			}
			// Reads the state again after scrolling, so restoring the page size keeps the new
			// position.
			APILoader.GetScrollInfo((int)Handle,(int)sType,ref scrollInfo);
			scrollInfo.nPage = oldPageValue;
			APILoader.SetScrollInfo((int)Handle,(int)sType,ref scrollInfo,false);
			isInstantScroll = true;
		}
		#endregion

		protected override void WndProc(ref Message m)
		{

			if (m.Msg == (int)APILoader.WM_MOUSEWHEEL)
			{
				Point  pos = Cursor.Position;
				Point	cpos = Parent.PointToClient(pos);
				// When this bounds test matches, the wheel goes to the parent grid and to Wheel,
				// and the list view itself does not process it.
				if ( ( cpos.X < Parent.Location.X) || ( cpos.X > Parent.Location.X + Parent.Width) ||
					 ( cpos.Y < Parent.Location.Y) || ( cpos.Y > Parent.Location.Y + Parent.Height) )
				{
					// Send this event parent
					TalvetraGridEx p = (TalvetraGridEx)Parent;
					p.Scroll(this, EventArgs.Empty);
					if (Wheel != null)
					{
						MouseEventArgs arg = new MouseEventArgs(MouseButtons.None,0,0,0,(short)((m.WParam.ToInt64() >> 16) & 0xFFFF) );
						Wheel (this,arg);
					}
					return;
				}
			}

			base.WndProc (ref m);
			// Scroll parameters are not reported while a programmatic scroll is in progress.
			if(isInstantScroll == false)
				return;

			// After each repaint, the vertical and then the horizontal ranges are pushed to the
			// parent, which must be a TalvetraGridEx.
			if(m.Msg == (int)APILoader.WM_PAINT)
			{
				// После перерисовки окна, необходимо перерисовать полоски прокрутки
				// получим новые параметры скроллинга
				APILoader.scrollInfo scrollInfo = new APILoader.scrollInfo();
		
				// запоним размер структуры
				scrollInfo.cbSize = (uint)Marshal.SizeOf(scrollInfo);
				// запросим только основные параметры
				scrollInfo.fMask = (uint)APILoader.ScrollInfoMask.SIF_ALL;

				APILoader.GetScrollInfo((int)Handle,(int)scrollBarsType.SB_VERT,ref scrollInfo);
					
				((TalvetraGridEx)Parent).SetScrollParams((int)scrollInfo.nMax, 
					(int)scrollInfo.nMin,
					(int)scrollInfo.nPos, 
					(int)scrollInfo.nPage, 
					scrollBarsType.SB_VERT);

			
				APILoader.scrollInfo scrollInfoHorz = new APILoader.scrollInfo();
		
				// запоним размер структуры
				scrollInfoHorz.cbSize = (uint)Marshal.SizeOf(scrollInfoHorz);
				// запросим только основные параметры
				scrollInfoHorz.fMask = (uint)APILoader.ScrollInfoMask.SIF_ALL;

				APILoader.GetScrollInfo((int)Handle,(int)scrollBarsType.SB_HORZ,ref scrollInfoHorz);
					
				((TalvetraGridEx)Parent).SetScrollParams((int)scrollInfoHorz.nMax, 
					(int)scrollInfoHorz.nMin,
					(int)scrollInfoHorz.nPos, 
					(int)scrollInfoHorz.nPage, 
					scrollBarsType.SB_HORZ);

			}
		}

		/// <summary>
		/// Changes the homonymous image in ListViewElement class.
		/// </summary>
		/// <param name="elementIndex">
		/// The index of the element that changing.
		/// </param>
		/// <param name="img">The new image.</param>
		public void SetElementImage(int elementIndex, Image img)
		{
			if(img == null)
				return;
			// Both copies are made from the same source, sized to each list's width: 80 and 15.
			Image newImage = TalvetraGridEx.RangingImage(img,LargeImageList.ImageSize.Width, BackColor);
			Image newImageSmall = TalvetraGridEx.RangingImage(img,SmallImageList.ImageSize.Width, BackColor);
			((ListViewElement)advanceItemCollections[Items[elementIndex].Tag]).Image = newImage;
			// Uses the item's own image index, which AddItem set to the image added with it.
			int imageIndex = Items[elementIndex].ImageIndex;
			LargeImageList.Images[imageIndex] = newImage;
			SmallImageList.Images[imageIndex] = newImageSmall;
			// Repaints only the icon area, and Update paints it immediately.
			Invalidate(Items[elementIndex].GetBounds(ItemBoundsPortion.Icon));
			Update();
		}

		/// <summary>
		/// This method allows to add ListViewElement to ListViewEx's items
		/// correctly, keeping collections of those two controls in consistent.
		/// </summary>
		/// <param name="element">The element that will be added.</param>
		public int AddItem(ListViewElement element)
		{
			// Images go in first so that Count-1 is the new item's image index. Both lists grow
			// together and share that index.
			LargeImageList.Images.Add(TalvetraGridEx.RangingImage(element.Image, LargeImageList.ImageSize.Width, BackColor));
			SmallImageList.Images.Add(TalvetraGridEx.RangingImage(element.Image, SmallImageList.ImageSize.Width, BackColor));
			ListViewItem item = new ListViewItem(element.Text,LargeImageList.Images.Count-1);
			for (int i = 0; i < element.SubItems.Length; i++)
			{
				item.SubItems.Add(element.SubItems[i]);
			}

			Items.Add(item);
			// The item's own number, kept in its Tag, serves as the table key, the element ID and
			// the return value; two items can share a hash code, but never a number.
			int id = ++lastItemID;
			item.Tag = id;
			advanceItemCollections.Add(id,element);

			element.ID = id;
			// Records the position at insertion. Later sorting changes Index but not BaseIndex.
			element.BaseIndex = item.Index;

			return id;
		}

		/// <summary>
		/// This method allows to delete ListViewElement from ListViewEx's items
		/// correctly, keeping collections of those two controls in consistent.
		/// </summary>
		/// <param name="element">The element that will be deleted.</param>
		/// <seealso cref="AddItem"/>
		public void RemoveItem(ListViewElement element)
		{
			// Removes the first matching item only, and does nothing when no item matches.
			for(int i = 0; i < Items.Count; i++)
			{
				if ((int)Items[i].Tag == element.ID)
				{
					Items[i].Remove();
					advanceItemCollections.Remove(element.ID);
					return;
				}
			}
		}

		/// <summary>
		/// Gets the ListViewElement object, that corresponds to the item that
		/// has the specified id.
		/// </summary>
		/// <param name="id">An item identifier.</param>
		public ListViewElement GetItemByID(int id)
		{
			return (ListViewElement)advanceItemCollections[id];
		}

		/// <summary>
		/// Starts dragging the selected items as files.
		/// </summary>
		private void AdvanceListBoxEx_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Looks up each selected item's element by ID and offers the FullPath values as a
			// copy-only file drop.
			string [] files = new string[this.SelectedItems.Count];
			for(int i = 0; i < SelectedItems.Count; i++)
				files[i] = GetItemByID((int)SelectedItems[i].Tag).FullPath;
			DataObject data = new DataObject(DataFormats.FileDrop, files);
			DoDragDrop(data, DragDropEffects.Copy);
		}

		/// <summary>
		/// Allows drag and drop operations with an item.
		/// </summary>
		/// <seealso cref="ItemDrag"/>
		public bool IsDragAndDropEnabled
		{
			get { return this.isDragAndDropEnabled; }
			set
			{
				// The guard keeps the ItemDrag handler from being attached twice.
				if(isDragAndDropEnabled == value)
					return;
				isDragAndDropEnabled = value;
				if(isDragAndDropEnabled == true)
					this.ItemDrag += new ItemDragEventHandler(AdvanceListBoxEx_ItemDrag);
				else
					this.ItemDrag -= new ItemDragEventHandler(AdvanceListBoxEx_ItemDrag);
			}
		}

		public bool BitmapDrawingMode
		{
			get { return this._bitmapMode; }
			set
			{
				if(_bitmapMode != value)
				{
					// Bitmap mode shows large icons from the 80x80 list. Otherwise the list uses
					// Details view.
					if(value == true)
						this.View = View.LargeIcon;
					else
						this.View = View.Details;
					_bitmapMode = value;
				}
			}
		}

		private bool isInstantScroll = true;

		public event MouseEventHandler Wheel;

		/// <summary>
		/// Adds data to the list view.
		/// </summary>
		/// <param name="text">An array of data that must be added to a new item.</param>
		public void Add(object[] text)
		{
			ListViewItem item = new ListViewItem(text[0].ToString());
			for(int i = 1; i < text.Length;i++)
			{
				item.SubItems.Add(text[i].ToString());
			}
			Items.Add(item);
		}


		/// <summary>
		/// Устанавливает колличество колонок
		/// </summary>
		public int ColumnsCount
		{
			set 
			{
				// Items are cleared too, since their sub-items would not match the new columns.
				// Columns start at width 0 because the built-in header is hidden.
				Items.Clear();
				Columns.Clear();
				for (int i = Columns.Count; i < value; i++)
				{
					Columns.Add("",0,HorizontalAlignment.Left);
				}

			}
		}

		public int RowsCount
		{
			get {return Items.Count;}
		}

		public void SortBy(int column, bool isAsc)
		{
			// Column 0 sorts by the item text, and higher indexes sort by sub-items.
			ColumnSorter sorter = new ColumnSorter();
			sorter.IsAsc = isAsc;
			sorter.SortColumn = column;
			// Set the ListViewItemSorter property to the ListViewItemComparer object.
			base.ListViewItemSorter = sorter;
			Sort();			
		}

		private void ListViewEx_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
	}
}
