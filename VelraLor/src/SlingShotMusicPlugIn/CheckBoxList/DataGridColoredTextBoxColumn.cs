/*
 * Paints each row's text over the back brush that ColorSelector picks for that row number, and
 * overrides Edit with an empty body so no editor opens on a cell.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SlingShotMusicPlugIn.CheckBoxList
{
	/// <summary>
	/// Read-only text column whose rows are striped and selected like the check column.
	/// </summary>
	public class DataGridColoredTextBoxColumn : DataGridTextBoxColumn
	{
		/// <summary>
		/// Created on first paint from the column's grid, then reused for every row.
		/// </summary>
		ColorSelector selector = null;

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			if(selector == null)
			{
				selector = new ColorSelector(this.DataGridTableStyle.DataGrid);
			}
			base.Paint(g, bounds, source, rowNum, selector.SelectBrushByRow(rowNum), foreBrush, alignToRight);
		}

		/// <summary>
		/// Empty, so clicks never start an edit.
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
		}
	}
}
