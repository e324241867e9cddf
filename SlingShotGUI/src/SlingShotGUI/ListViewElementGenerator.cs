/*
 * Builds the column headers and rows that the grid shows for media items, plain files and folders,
 * and formats the sizes and durations placed in them. Column 0 is always the row's name, and each
 * subitem array fills the following columns in order. The order from GetColumns must therefore
 * match the subitems built in GetListViewElement and the property indices written in
 * UpdateListViewElement. Generic file and folder rows follow GetGenericColumns. Everything is
 * static and holds no state.
 */
using System;
using System.Drawing;
using System.IO;
using Grid;
using TalleMex.Engine.MediaLists;
using TalleMex.Media;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Util.Localization;

namespace SlingShotGUI
{
	/// <summary>
	/// Generates ListViewElement(or arrays of ListViewItems)
	/// from the input values.
	/// </summary>
	public class ListViewElementGenerator
	{
		/// <summary>
		/// The private constructor prevents instances; every member is static.
		/// </summary>
		private ListViewElementGenerator()
		{
		}

		/// <summary>
		/// Gets pairs of columns and indices
		/// </summary>
		/// <param name="type">media type to show in list view</param>
		/// <returns>array of pairs index-columnName</returns>
		public static Pair[] GetColumns(MediaTypeFlags type)
		{	
			// All, combined flags and any other unlisted value fall to the default case and return
			// null, so callers must handle a null column array.
			Pair[] columns=null;
			switch (type)
			{
				case MediaTypeFlags.Audio:
					columns = new Pair[5];
					int i=0;
					// The array index is evaluated before the i++ in the argument, so each pair's
					// index equals its position, 0 to 4.
					columns[i]=new Pair(i++,Localizer.GetString("NameText"));
					columns[i]=new Pair(i++,Localizer.GetString("AlbumText"));
					columns[i]=new Pair(i++,Localizer.GetString("ArtistText"));
					columns[i]=new Pair(i++,Localizer.GetString("GenreText"));
					columns[i]=new Pair(i++,Localizer.GetString("DurationText"));
					break;
				case MediaTypeFlags.Video:
					columns = new Pair[2];
					int i1=0;
					columns[i1]=new Pair(i1++,Localizer.GetString("NameText"));
					columns[i1]=new Pair(i1++,Localizer.GetString("DurationText"));
					break;				
				case MediaTypeFlags.Pictures:
					columns = new Pair[1];
					int i3=0;
					columns[i3]=new Pair(i3++,Localizer.GetString("NameText"));
					break;
				case MediaTypeFlags.Contacts:
					columns = new Pair[3];
					int i4=0;
					columns[i4]=new Pair(i4++,Localizer.GetString("NameText"));
					columns[i4]=new Pair(i4++,Localizer.GetString("EMailText"));
					columns[i4]=new Pair(i4++,Localizer.GetString("PhoneText"));
					break;
				default: // All
					break;
			}
			return columns;
		}

		public static Pair[] GetGenericColumns()
		{
			// Name, Size and Type, matching the size-then-type subitems built for generic file
			// rows and folder rows.
			Pair[] columns = new Pair[3];
			int i=0;
			columns[i]=new Pair(i++,Localizer.GetString("NameText"));
			columns[i]=new Pair(i++,Localizer.GetString("SizeText"));
			columns[i]=new Pair(i++,Localizer.GetString("TypeText"));
			return columns;
		}

		/// <summary>
		/// Creates a folder list view element
		/// </summary>
		/// <param name="path">the path to folder</param>
		/// <param name="defaultImage">default image for the element</param>
		/// <returns></returns>
		public static ListViewElement GetFolderListViewElement(string path, Image defaultImage)
		{
			// The empty size cell keeps the folder label in the Type column.
			string[] subItems={string.Empty, Localizer.GetString("FileFolderText")};
			ListViewElement viewElement = new ListViewElement(defaultImage, 
				System.IO.Path.GetFileName(path), path, subItems);
			return viewElement;
		}

		/// <summary>
		/// transforms file size (bytes) to string
		/// </summary>
		/// <param name="fileSize">file size</param>
		/// <returns></returns>
		public static string TranslateFileSize(long fileSize)
		{
			string size=string.Empty;
			// Thresholds are powers of 1024, and larger units round up to one decimal via
			// Ceiling(x*10)/10. For example, 1536 bytes gives 1.5 KB, 1025 bytes gives 1.1 KB, and
			// 1,048,575 bytes gives 1024 KB. Negative sizes fall into the bytes branch. Number
			// formatting follows the current culture.
			if (fileSize<1024)
			{
				size=string.Format("{0} bytes", fileSize);
			}
			else if (fileSize>=1024 && fileSize<1048576)
			{
				double sizeKb=(double)fileSize/1024.0;
				size=string.Format("{0} KB",Math.Ceiling(sizeKb*10)/10); //round
			}
			else if (fileSize>=1048576 && fileSize<1073741824)
			{
				double sizeMb=(double)fileSize/1048576.0;
				size=string.Format("{0} MB", Math.Ceiling(sizeMb*10)/10);	//round		
			}
			else 
			{
				double sizeGb=(double)fileSize/1073741824.0;
				size=string.Format("{0} GB", Math.Ceiling(sizeGb*10)/10); //round		
			}
			return size;
		}


		/// <summary>
		/// Formats duration in Dvd times (microseconds)
		/// </summary>
		/// <param name="_duration">duration in dvd times</param>
		/// <returns>formatted duration</returns>
		public static string FormatDuration(double _duration)
		{
			// 900 000 000 == 15 min

			double duration=_duration/1000000.0;			

			// The input is divided by 1,000,000 to get seconds before this split. For example,
			// 3,725,000,000 gives 3725 s, which is 1 hour, 2 minutes and 5 seconds.
			double duration_sec = Math.Floor(duration%60);
			double duration_min = Math.Floor(duration/60%60);
			double duration_hour = Math.Floor(duration/3600);
		
			int durationSecLen=((int)duration_sec).ToString().Length;
			int durationMinLen=((int)duration_min).ToString().Length;
			if (durationSecLen<2) durationSecLen=2;
			// Seconds are always padded to two digits, but minutes only when an hour part exists.
			// So 65 s gives "1:05", while 3725 s gives "1:02:05".
			if (duration_hour!=0 && durationMinLen<2) durationMinLen=2;

			// The doubled braces become literal braces, building a format such as "{0:d1}:{1:d2}"
			// from the computed widths.
			string durationStrFormat=string.Format("{{0:d{0}}}:{{1:d{1}}}",durationMinLen, durationSecLen);
			string durationStr = string.Format(durationStrFormat,(int)duration_min, (int)duration_sec);
			
			if (duration_hour!=0)
				durationStr=string.Format("{0}:{1}",(int)duration_hour,durationStr);

			return durationStr;
		}

		public static string MediaTypeToString(MediaTypeFlags mediaType)
		{
			// Uses exact equality, so Contacts, combined flags and zero all yield an empty string.
			string itemType=string.Empty;
			if (mediaType==MediaTypeFlags.Audio)
			{
				itemType=Localizer.GetString("MusicText");
			}
			else if (mediaType==MediaTypeFlags.Video)
			{
				itemType=Localizer.GetString("VideosText");
			}
			else if (mediaType==MediaTypeFlags.Pictures)
			{
				itemType=Localizer.GetString("PhotosText");
			}
			return itemType;
		}	

		/// <summary>
		/// Creates ListViewElement that presents a file
		/// </summary>
		/// <param name="itemPath"></param>
		/// <param name="mediaType"></param>
		/// <param name="defaultImage"></param>
		/// <returns>representing file element</returns>
		public static ListViewElement GetGenericListViewElement(string itemPath, MediaTypeFlags mediaType, Image defaultImage)
		{
			ListViewElement item = null;
			string itemName=Path.GetFileName(itemPath);
			string itemType=MediaTypeToString(mediaType);
			// An empty type with a nonzero media type, such as Contacts or combined flags, becomes
			// "Media". A zero media type keeps the Type cell empty.
			if (itemType==string.Empty && mediaType!=0)
				itemType="Media";
			// FileInfo.Length throws if the path does not name an existing file, and nothing here
			// catches it.
			FileInfo fileInfo = new FileInfo(itemPath);
			string[] subItems={TranslateFileSize(fileInfo.Length), itemType};
			item=new ListViewElement(defaultImage, itemName, itemPath, subItems);
			return item;
		}	

		private static string getItemFullPath(MediaCollectionItem item)
		{
			string result = string.Empty;
			// Returns an empty string when the native path is missing or is not a file-system
			// path.
			PathFileSystem path = item.location.nativePath  as PathFileSystem;
			if (path!=null)
			{
				result = path.devicePath;
			}
			return result;
		}

		/// <summary>
		/// Creates MediaItemListViewElement that present media collection item
		/// </summary>
		/// <param name="item"></param>
		/// <param name="defaultImage"></param>
		/// <returns>representing media collection item element</returns>
		public static MediaItemListViewElement GetListViewElement
			(MediaCollectionItem item, Image defaultImage)
		{
			// Stays null when MediaProps is null, when the type is not listed, or when the props
			// object is not the subclass expected for its type.
			MediaItemListViewElement listViewElement = null;

			string itemPath=getItemFullPath(item);

			if (item.MediaProps!=null)
			{
				switch (item.MediaProps.MediaType)
				{
					case MediaTypeFlags.Audio:
						MediaPropsAudio audio = item.MediaProps as MediaPropsAudio;
						if (audio!=null)
						{
							string duration = FormatDuration(audio.Duration);
							string[] subItems={audio.Album, audio.Author,audio.Genre, duration};
							listViewElement=new MediaItemListViewElement(item, defaultImage, 
								(string.Empty.CompareTo(audio.Title)==0)? item.displayName : (audio.Title), itemPath, subItems);
						}
						break;
					case MediaTypeFlags.Video:
						MediaPropsVideo video = item.MediaProps as MediaPropsVideo;
						if (video!=null)
						{
							string duration = FormatDuration((double)video.Duration);
							string[] v_subItems={duration};
							listViewElement=new MediaItemListViewElement(item, defaultImage, item.displayName, itemPath, v_subItems);
						}
						break;
					case MediaTypeFlags.Pictures:
						MediaPropsPicture picture = item.MediaProps as MediaPropsPicture;
						if (picture!=null)
						{
							// Pictures have only the Name column, so no subitems are added.
							string[] p_subItems={};
							listViewElement=new MediaItemListViewElement(item, defaultImage, item.displayName, itemPath, p_subItems);
						}
						break;
					case MediaTypeFlags.Contacts:
						MediaPropsContact pfsContact = item.MediaProps as MediaPropsContact;
						if (pfsContact!=null)
						{
							string[] pfs_subItems={pfsContact.Email, pfsContact.Phone};												
							listViewElement=new MediaItemListViewElement(item, defaultImage, 
								pfsContact.DisplayName, itemPath, pfs_subItems);
						}
						break;
					default: // All
						break;
				}
			}
			return listViewElement;
		}



		/// <summary>
		/// A list row that also carries the media collection item it was built from, fixed at
		/// construction, plus a settable tree grid node and updated flag.
		/// </summary>
		public class MediaItemListViewElement : ListViewElement
		{
			public MediaCollectionItem Item
			{
				get
				{
					return item;
				}
			}
			MediaCollectionItem item;


			MediaItemTreeGridNode node;
			public MediaItemTreeGridNode Node
			{
				get
				{
					return node;
				}
				set
				{
					node=value;
				}
			}
			bool isUpdated=false;
			public bool IsUpdated
			{
				get
				{
					return isUpdated;
				}
				set
				{
					isUpdated = value;
				}
			}
			public MediaItemListViewElement(MediaCollectionItem item, Image image, string itemName, string itemFullPath, string[] subItems) : base(image, itemName, itemFullPath, subItems)
			{
				this.item=item;
			}
		}
		/// <summary>
		/// Rewrites the cells of an existing row in place instead of building a new element.
		/// Property index 0 is the first column after the name, so the audio indices 0 to 3 map to
		/// the Album, Artist, Genre and Duration columns. The image is replaced only when
		/// defaultImage is not null.
		/// </summary>
		public static void UpdateListViewElement(TalvetraGridEx grid, int itemIndex, 
			MediaCollectionItem item, Image defaultImage)  
		{
			if (item.MediaProps!=null)
			{
				switch (item.MediaProps.MediaType)
				{
					case MediaTypeFlags.Audio:
						MediaPropsAudio audio = item.MediaProps as MediaPropsAudio;
						if (audio!=null)
						{
							string duration = FormatDuration(audio.Duration);
							// An empty title falls back to the display name, as in
							// GetListViewElement.
							grid.SetNameByIndex(itemIndex,(audio.Title.Length>0)?audio.Title:item.displayName);
							grid.SetItemProp(itemIndex, 0, audio.Album);
							grid.SetItemProp(itemIndex, 1, audio.Author);
							grid.SetItemProp(itemIndex, 2, audio.Genre);
							grid.SetItemProp(itemIndex, 3, duration);
							if (defaultImage!=null)
							{
								grid.SetGridElementImage(itemIndex, defaultImage);
							}
						}
						break;
					case MediaTypeFlags.Video:
						MediaPropsVideo video = item.MediaProps as MediaPropsVideo;
						if (video!=null)
						{
							string duration = FormatDuration((double)video.Duration);
							grid.SetItemProp(itemIndex, 0,duration);
							if (defaultImage!=null)
							{
								grid.SetGridElementImage(itemIndex, defaultImage);
							}
						}
						break;
					case MediaTypeFlags.Pictures:
						// Pictures have no text cells beyond the name, so only the image is
						// refreshed.
						MediaPropsPicture picture = item.MediaProps as MediaPropsPicture;
						if (picture!=null && defaultImage!=null)
						{
							grid.SetGridElementImage(itemIndex, defaultImage);
						}
						break;
					case MediaTypeFlags.Contacts:
						MediaPropsContact pfsContact = item.MediaProps as MediaPropsContact;
						if (pfsContact!=null)
						{					
							grid.SetNameByIndex(itemIndex,pfsContact.DisplayName);
							grid.SetItemProp(itemIndex, 0,pfsContact.Email);
							grid.SetItemProp(itemIndex, 1,pfsContact.Phone);
							if (defaultImage!=null)
							{
								grid.SetGridElementImage(itemIndex, defaultImage);
							}
						}

						break;
					default: // All
						break;
				}
				// Runs once after the switch whenever MediaProps is present, even if no case wrote
				// anything.
				grid.Update();
			}
		}
	}
}
