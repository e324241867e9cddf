/*
 * Holds a text with its font and color, and caches the size that text takes in that font. The size
 * is recomputed whenever Text or TextFont is set; changing TextColor leaves it alone. The
 * parameterless constructor keeps the field defaults, so TextSize stays zero until one of those
 * setters runs.
 */
using System.Drawing;
namespace ButtonsEx
{
	public class InfoStringEx
	{
		private string		_text = "";
		private Font		_font = new Font("Courier New",10,FontStyle.Italic);
		private	Color		_color = Color.Black;
		private SizeF		_textSize;
		public	InfoStringEx(string text,Font font,Color color)
		{
			this._text = text;
			this._font = font;
			this._color = color;
			this._textSize = GetTextSize(this._text,this._font);
		}
		public	InfoStringEx()
		{

		}
		/// <summary>
		/// Measures on a Graphics made from a 1x1 bitmap, so no control or window is needed.
		/// </summary>
		private SizeF GetTextSize(string text,Font font)
		{
			Graphics Graph = Graphics.FromImage(new Bitmap(1,1));
			return Graph.MeasureString(text,font);
		}
		public SizeF TextSize
		{
			get
			{
				return this._textSize;
			}
		}

		public Color TextColor
		{
			get
			{
				return this._color;
			}
			set
			{
				this._color = value;
			}
		}

		public Font TextFont
		{
			get
			{
				return this._font;
			}
			set
			{
				this._font = value;
				this._textSize = GetTextSize(this._text,this._font);
				}
		}

		public string Text
		{
			get
			{
				return this._text;
			}
			set
			{
				this._text = value;
				this._text = this.Text;
				this._textSize = GetTextSize(this._text,this._font);	
			}
		}
	}
}
