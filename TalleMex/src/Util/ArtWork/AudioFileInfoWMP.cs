using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace TalleMex.Util.ArtWork
{
	/// <summary>
	/// Reads the attributes and pictures of an audio file by their Windows Media attribute names,
	/// through the TagLib# package.
	/// </summary>
	internal class AudioFileInfoWMP : AudioFileInfo
	{
		private TagLib.File file = null;

		public AudioFileInfoWMP()
		{
		}

		public bool openFile(string fileName)
		{
			closeFile();
			try
			{
				file = TagLib.File.Create(fileName);
			}
			catch (Exception ex)
			{
				Logger.VerboseWrite(ex);
				file = null;
			}
			return file != null;
		}

		public void closeFile()
		{
			if (file != null)
			{
				file.Dispose();
				file = null;
			}
		}

		/// <summary>
		/// The text of the attribute ("Author", "Title", "WM/AlbumTitle"); an empty string when the
		/// file has none.
		/// </summary>
		public string getAttributeData(string attrName)
		{
			string value = null;
			if (file != null)
			{
				switch (attrName)
				{
					case "Author":
						value = file.Tag.FirstPerformer;
						break;
					case "Title":
						value = file.Tag.Title;
						break;
					case "WM/AlbumTitle":
						value = file.Tag.Album;
						break;
				}
			}
			return value != null ? value : String.Empty;
		}

		/// <summary>
		/// The file's pictures ("WM/Picture") as images; only the first one when oneImage is set.
		/// mp3tag tells whether the file has a tag.
		/// </summary>
		public ArrayList getArtWorkCollection(ref bool mp3tag, bool oneImage)
		{
			ArrayList images = new ArrayList();
			if (file != null)
			{
				mp3tag = !file.Tag.IsEmpty;
				foreach (TagLib.IPicture picture in file.Tag.Pictures)
				{
					try
					{
						images.Add(Image.FromStream(new MemoryStream(picture.Data.Data)));
					}
					catch (Exception ex)
					{
						Logger.VerboseWrite(ex);
						continue;
					}
					if (oneImage)
					{
						break;
					}
				}
			}
			return images;
		}
	}
}
