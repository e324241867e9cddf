/*
 * Replaces the standard bool cell of a DataGrid with striped row backgrounds and a checked or
 * unchecked image. Paint swaps in the row brush from ColorSelector and lets the base paint the
 * cell. It then draws the image for the row's value and, while the cursor is near the grid's left
 * edge, calls MouseOverChecker.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SlingShotMusicPlugIn.CheckBoxList
{
	/// <summary>
	/// Summary description for DataGridColoredBoolColumn.
	/// </summary>
	public class DataGridColoredBoolColumn : DataGridBoolColumn
	{
		MouseOverChecker overChecker;
		ColorSelector selector = null;
		Image	checkImage, unCheckImage;

		public DataGridColoredBoolColumn() : base()
		{
			// The check images are read from the resources of TalvetraCheckBoxList, so those
			// resource names must exist there.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TalvetraCheckBoxList));
			checkImage    = ((System.Drawing.Image)(resources.GetObject("checkBoxBlue1.ImageChecked")));
			unCheckImage    = ((System.Drawing.Image)(resources.GetObject("checkBoxBlue1.ImageUnchecked")));
		}
		
		/// <summary>
		/// The helpers are built on the first paint because they need the grid, reached through
		/// DataGridTableStyle; selector being null marks that neither exists yet.
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			if(selector == null)
			{
				overChecker = new MouseOverChecker(this.DataGridTableStyle.DataGrid);
				selector = new ColorSelector(this.DataGridTableStyle.DataGrid);
			}

			// The incoming backBrush is discarded, so every row uses the striped or selected
			// color.
			backBrush = selector.SelectBrushByRow(rowNum);
	
			// Paint BackBrush, etc.
			base.Paint (g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);

			// Draw checkbox Image
			paintCheckBox(rowNum, bounds, g);

			// Cursor.Position is in screen coordinates, so it is converted to grid client
			// coordinates. overChecker.Check runs only when that X is below 25.
			Point p = this.DataGridTableStyle.DataGrid.PointToClient(Cursor.Position);
			if(p.X<25) overChecker.Check(p, g);
		}

		private Image getImage(bool check)
		{
			if(check) return checkImage;
			return unCheckImage;
		}

		private void paintCheckBox(int rowNum, Rectangle bounds, Graphics g)
		{
			DataGrid grid = this.DataGridTableStyle.DataGrid;

			// The value is read from column 0 of the row, whatever this column's own position, and
			// converted with Convert.ToBoolean.
			Image image = getImage(Convert.ToBoolean(grid[rowNum, 0]));

			// Paint CheckBox Image
			Point p = Utilite.GetLocation(bounds, image.Size);
			g.DrawImage(image, p.X, p.Y, image.Width, image.Height);
		}

		// Dummy Method
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
		}
	}
}
