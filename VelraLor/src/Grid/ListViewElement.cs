using System.Drawing;

namespace Grid
{
	/// <summary>
	/// One row of a ListViewEx: the name with its image, the full path of the file it stands for
	/// and the texts of the further columns. ID and BaseIndex are set by ListViewEx.AddItem.
	/// </summary>
	public class ListViewElement
	{
		private Image _image;
		private string _text;
		private string _fullPath;
		private string[] _subItems;
		private int _id;
		private int _baseIndex;

		public ListViewElement(Image image, string text, string fullPath, string[] subItems)
		{
			_image = image;
			_text = text;
			_fullPath = fullPath;
			_subItems = subItems;
		}

		public Image Image
		{
			get { return _image; }
			set { _image = value; }
		}

		public string Text
		{
			get { return _text; }
		}

		public string FullPath
		{
			get { return _fullPath; }
		}

		public string[] SubItems
		{
			get { return _subItems; }
		}

		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public int BaseIndex
		{
			get { return _baseIndex; }
			set { _baseIndex = value; }
		}
	}
}
