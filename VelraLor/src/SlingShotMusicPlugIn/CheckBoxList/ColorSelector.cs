/*
 * Chooses the background brush for a grid row: the selection color for the grid's selected row,
 * otherwise a light or dark gray that alternates between even and odd rows.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SlingShotMusicPlugIn.CheckBoxList
{
	/// <summary>
	/// Summary description for ColorSelector.
	/// </summary>
	public class ColorSelector
	{
		public static readonly Color Light = Color.FromArgb(239,239,239);
		public static readonly Color Dark = Color.FromArgb(215,215,215);

		MyDataGrid grig;
		Brush selectBrush;
		Brush lightBrush = new SolidBrush(Light);
		Brush darkBrush = new SolidBrush(Dark);

		/// <summary>
		/// The cast throws InvalidCastException unless the grid is a MyDataGrid. The selection
		/// color is read once here, so later changes to SelectionBackColor are not picked up.
		/// </summary>
		public ColorSelector(System.Windows.Forms.DataGrid grig)
		{
			this.grig = (MyDataGrid)grig;
			selectBrush = new SolidBrush(grig.SelectionBackColor);
		}

		/// <summary>
		/// Example: with row 2 selected, row 2 gets the selection brush, row 4 light and row 3
		/// dark.
		/// </summary>
		public Brush SelectBrushByRow(int number)
		{
			if(grig.SelectedRow == number) return selectBrush;
			if(number%2 == 0) return lightBrush;
			return darkBrush;
		}
	}
}
