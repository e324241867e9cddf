/*
 * Shows a borderless, taskbar-less form holding a list box as a drop-down popup. Hovering
 * highlights the item under the cursor. A left click inside the list hides the form and commits
 * that item through SelectedIndex, which raises SelectedIndexChanged. Losing activation hides the
 * form without committing. Becoming visible resizes the form to fit every item and restores the
 * committed selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DropDownList {
	/// <summary>
	/// Summary description for DropList.
	/// </summary>
	public class DropList : System.Windows.Forms.Form {
		private System.Windows.Forms.ListBox listBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Committed selection, with -1 meaning none; kept apart from the list box's own selection
		/// so hovering changes nothing until a click.
		/// </summary>
		private int selectedIndex = -1;

		public override System.Drawing.Font Font {
			get {
				return base.Font;
			}
			set {
				base.Font =value;
				// listBox1 is assigned only in InitializeComponent, so a set before that updates
				// only the form.
				if (listBox1 != null) {
					listBox1.Font = value;
				}
			}
		}
		public DropList() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			init();
		}
		private void init() {
			this.VisibleChanged += new System.EventHandler(this.DropList_VisibleChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.BackColor = System.Drawing.SystemColors.Window;
			this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listBox1.Location = new System.Drawing.Point(1, 1);
			this.listBox1.Name = "listBox1";
			this.listBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.listBox1.Size = new System.Drawing.Size(120, 91);
			this.listBox1.TabIndex = 0;
			this.listBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDown);
			this.listBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseMove);
			// 
			// DropList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(144, 152);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.listBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DropList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DropLis";
			this.Deactivate += new System.EventHandler(this.DropList_Deactivate);
			this.ResumeLayout(false);
		}
		#endregion

		#region Form Events
		private void listBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			Point screenpt = PointToClient(System.Windows.Forms.Cursor.Position);
			// Cursor Y is in form client coordinates; with ItemHeight 13, Y 30 gives index 2.
			int ndx = screenpt.Y/listBox1.ItemHeight;
			if (ndx!=(listBox1.SelectedIndex) && ndx >= 0 && ndx<listBox1.Items.Count) {
				listBox1.SelectedIndex = ndx;				
			}			
		}
		private void DropList_Deactivate(object sender, System.EventArgs e) {
			this.Visible = false;
		}
		private void listBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			Point screenpt = PointToClient(System.Windows.Forms.Cursor.Position);
			Rectangle clientRect = listBox1.ClientRectangle;
			// Compares form-relative cursor coordinates against the list box's client rectangle.
			if (e.Button == MouseButtons.Left && screenpt.X >=clientRect.Left && screenpt.X <clientRect.Right 
				&& screenpt.Y >= clientRect.Top && screenpt.Y <clientRect.Bottom) {
				// Hiding happens before the commit, so handlers of the raised event see the popup
				// already closed.
				this.Visible = false;
				SelectedIndex = listBox1.SelectedIndex;
			}
		}
		#endregion

		#region Event Routing
		private void callEvent() {
			if (selectedIndexChanged != null) {
				selectedIndexChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Event Defintion
		private System.EventHandler selectedIndexChanged;
		public event System.EventHandler SelectedIndexChanged {
			add {
				selectedIndexChanged += value;
			}
			remove {
				selectedIndexChanged -= value;
			}
		}
		#endregion

		#region Public Properties
		public ListBox.ObjectCollection Items {
			get {
				return listBox1.Items;
			}
		}
		public int SelectedIndex {
			get {
				return selectedIndex;
			}
			set {
				selectedIndex = value;
				// Raises the event on every set, including an unchanged value.
				callEvent();
			}
		}
		#endregion

		private void DropList_VisibleChanged(object sender, System.EventArgs e) {
			if (this.Visible) {				
				// Five items at height 13 give a 67-pixel form, leaving a 1-pixel black frame
				// around the 65-pixel list.
				this.Size = new System.Drawing.Size(this.Size.Width, listBox1.Items.Count* (listBox1.ItemHeight) + 2);
				listBox1.Size = new System.Drawing.Size(this.Size.Width-2, listBox1.Items.Count* (listBox1.ItemHeight));
				// An out-of-range stored index is skipped rather than applied.
				if (selectedIndex!=-1 && selectedIndex<listBox1.Items.Count)
					listBox1.SelectedIndex = selectedIndex;
			}
		}		
	
	}
}
