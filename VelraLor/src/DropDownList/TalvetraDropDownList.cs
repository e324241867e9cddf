using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DropDownList {
	/// <summary>
	/// Skinned combo box: shows the selected item's text with the Triangle image at the right
	/// edge, and opens its DropList under itself when clicked. Text follows the selection and may
	/// also be set on its own.
	/// </summary>
	public class TalvetraDropDownList : System.Windows.Forms.UserControl {
		private DropList dropList;
		private Image triangle = null;

		public event EventHandler SelectedIndexChanged;

		public TalvetraDropDownList(IContainer container) {
			container.Add(this);
			init();
		}

		public TalvetraDropDownList() {
			init();
		}

		private void init() {
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			dropList = new DropList();
			dropList.SelectedIndexChanged += new EventHandler(dropList_SelectedIndexChanged);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				dropList.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Public Properties
		public ListBox.ObjectCollection Items {
			get {
				return dropList.Items;
			}
		}

		public int SelectedIndex {
			get {
				return dropList.SelectedIndex;
			}
			set {
				dropList.SelectedIndex = value;
			}
		}

		/// <summary>
		/// Null when nothing, or an index no longer in the list, is selected.
		/// </summary>
		public object SelectedItem {
			get {
				int index = dropList.SelectedIndex;
				if (index >= 0 && index < Items.Count) {
					return Items[index];
				}
				return null;
			}
			set {
				SelectedIndex = (value == null) ? -1 : Items.IndexOf(value);
			}
		}

		public Image Triangle {
			get {
				return triangle;
			}
			set {
				triangle = value;
				Invalidate();
			}
		}
		#endregion

		/// <summary>
		/// Adds an item; the first item added to a list with no selection becomes the selection.
		/// </summary>
		public void AddItem(object item) {
			Items.Add(item);
			if (SelectedItem == null) {
				SelectedIndex = Items.Count - 1;
			}
		}

		public void ClearItems() {
			Items.Clear();
			SelectedIndex = -1;
		}

		private void dropList_SelectedIndexChanged(object sender, EventArgs e) {
			object item = SelectedItem;
			Text = (item == null) ? string.Empty : item.ToString();
			if (SelectedIndexChanged != null) {
				SelectedIndexChanged(this, e);
			}
		}

		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			Invalidate();
		}

		/// <summary>
		/// Opens the list under the control, as wide as the control.
		/// </summary>
		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			if (Enabled && Items.Count > 0) {
				dropList.Font = Font;
				dropList.Location = PointToScreen(new Point(0, Height));
				dropList.Width = Width;
				dropList.Show();
				dropList.Activate();
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			int triangleWidth = 0;
			if (triangle != null) {
				triangleWidth = triangle.Width;
				e.Graphics.DrawImage(triangle, Width - triangle.Width - 2, (Height - triangle.Height) / 2, triangle.Width, triangle.Height);
			}
			Rectangle textBounds = new Rectangle(3, 0, Math.Max(0, Width - triangleWidth - 6), Height);
			TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}
	}
}
