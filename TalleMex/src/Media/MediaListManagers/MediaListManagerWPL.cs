/*
 * Reads and writes .wpl playlists: XML with a wpl processing instruction and a smil root holding
 * head (title, author) and body/seq media elements. Both directions work through a checked-out
 * path. load checks the location out for read, parses the copy with XmlTextReader and checks it
 * in. save writes the checked-out path with XmlTextWriter and then checks in. tryLoad and trySave
 * accept only file-system paths whose extension is .wpl in any letter case. The title found on
 * load is stored in a field, while the author written on save comes from the author property.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using TalleMex.Util;
using TalleMex.Media.Exceptions;

namespace TalleMex.Media.MediaListManagers
{
	public class MediaListManagerWPL : MediaListManagerGeneric
	{
		/// <summary>
		/// Set by load from head/title; save does not use it and writes the collection's
		/// displayName as the title instead.
		/// </summary>
		private string m_title;
		/// <summary>
		/// Written into the head element on save; load never reads it back.
		/// </summary>
		private string m_author;
		
		public MediaListManagerWPL()
		{
		}

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.wpl;
        }
		
		public string title
		{
			get
			{
				return m_title;
			}
			set
			{
				m_title = value;
			}
		}
		
		public string author
		{
			get
			{
				return m_author;
			}
			set
			{
				m_author = value;
			}
		}
		
		public override bool load(
			TalleMex.Media.MediaLocations.UniversalLocation from,
			MediaCollection items,
			ref TalleMex.Media.Exceptions.ExceptionList errorList)
		{
			bool success = false;
			// The temporary name comes from the source path, and the reader later opens whatever
			// path checkOutForRead leaves in tempwpl.
			TalleMex.Media.Pathes.PathGeneric tempwpl = TalleMex.Util.PathGenerator.GetTempFileName (from.nativePath as Media.Pathes.PathFileSystem);
			
			if(from.checkOutForRead(ref tempwpl, false, ref errorList)){
				XmlTextReader reader = null;
				try {
					string wplFileName = ((TalleMex.Media.Pathes.PathFileSystem)tempwpl).devicePath;
					reader = new XmlTextReader(wplFileName);
					reader.WhitespaceHandling = WhitespaceHandling.None;
					// A null resolver keeps the reader from fetching external DTDs or entities.
					reader.XmlResolver = null;

					while (reader.Read())   // Read until we reach the wpl processing instruction.
					{
						if( (reader.NodeType == XmlNodeType.ProcessingInstruction) && 
						(reader.Name.ToLower() == "wpl") )
						{
							break;
						}
					}
					
					// If the stream ended without a wpl instruction, the file is not treated as a
					// playlist and load returns false.
					if(reader.EOF){
						reader.Close();
						from.checkIn();
						return false;
					}
					
					// ReadStartElement throws an XmlException when the next element has another
					// name; the catch below turns that into a false result.
					reader.ReadStartElement("smil");
					reader.ReadStartElement("head");

					// Walks the head's children, capturing the title text and passing over
					// everything else, until the closing </head>.
					do {
						if ((reader.NodeType == XmlNodeType.Element) &&
						    (reader.Name.ToLower() == "title")) {
								m_title = reader.ReadString();
							} else if ((reader.NodeType == XmlNodeType.EndElement) &&
						        (reader.Name.ToLower () == "head")) {
								break;
							}
					} while (reader.Read());
					
					// Consumes </head> so the reader is positioned on whatever follows it.
					reader.ReadEndElement();
					
					// A playlist that ends right after its head has no items, and the check-in
					// result becomes the return value.
					if(reader.NodeType == XmlNodeType.EndElement && reader.Name.ToLower () == "smil"){
						reader.Close();
						return from.checkIn();
					}
					
					reader.ReadStartElement("body");
					reader.ReadStartElement("seq");
					
					// Walks seq's children until its closing tag; every branch advances the
					// reader, so the loop makes progress.
					while (reader.NodeType != XmlNodeType.EndElement){
						if((reader.NodeType == XmlNodeType.Element) &&
							(reader.Name == "media") &&
							(reader.HasAttributes))
						{
							// src may be absolute, a URL, or relative to the playlist.
							string mediaFileRelativeName = reader.GetAttribute("src");
							// Used as the display name, e.g. "a.mp3" becomes "a".
							string name = Path.GetFileNameWithoutExtension(mediaFileRelativeName);

							if(!(Path.IsPathRooted(mediaFileRelativeName) || Regex.IsMatch (mediaFileRelativeName, @"^(?<proto>\w+)://[^/]+?(?<port>:\d+)?/", RegexOptions.Compiled))){
								mediaFileRelativeName = Path.GetFullPath(Path.Combine (Path.GetDirectoryName(wplFileName), mediaFileRelativeName));
							}

							MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();

		                    TalleMex.DeviceManager.DeviceIdGeneric deviceProviderId = from.nativePath.deviceID;
            
                            TalleMex.Media.Pathes.PathFileSystem mediaItemPath = new TalleMex.Media.Pathes.PathFileSystem(
                                deviceProviderId, mediaFileRelativeName);

		                    TalleMex.Media.MediaLocations.UniversalLocation mediaItemLocation = 
                                new TalleMex.Media.MediaLocations.UniversalLocation(mediaItemPath);
							// A missing file is skipped, but the element still counts toward
							// success below.
							if (mediaItemLocation.Exists()) {
								mediaCollectionItem.location = mediaItemLocation;
								mediaCollectionItem.displayName = name;
								items.AddItem(ref mediaCollectionItem);
							}
							// Moves past the media element so the loop reaches the next sibling.
							reader.Read();
							
							// success becomes true once any media or smartPlaylist element is
							// seen, so an empty seq leaves load returning false.
							success = true;
						} else if((reader.NodeType == XmlNodeType.Element) &&
							(reader.Name == "smartPlaylist") )
						{
							success = true;
							// Skip tag, we do not support smart playlist
							reader.Skip();
						}else{
							// Not supported element, skip
							reader.Skip();
						}
					}
					reader.Close();
				}catch(XmlException xmlException){
				
		            Logger.Write("XmlException occurs in MediaListManagerWPL.load(...). \"{0}\"\n{1}"
				        ,Logger.LogStyle.Red
				        ,xmlException
				        ,xmlException.StackTrace);

					// The parse error is merged into the caller's error list and load returns
					// false.
					errorList = TalleMex.Media.Exceptions.ExceptionList.Merge (errorList,
						xmlException);
					success = false;
					
				}catch(Exception e){
		            Logger.Write("Exception occurs in MediaListManagerWPL.load(...). \"{0}\"\n{1}"
				        ,Logger.LogStyle.Red
				        ,e
				        ,e.StackTrace);

					errorList = TalleMex.Media.Exceptions.ExceptionList.Merge (errorList,
						e);
					success = false;
					
				}finally{
					if(reader != null) reader.Close();
					// Check-in runs on every path out of the try, and its result is ANDed in, so a
					// failed check-in turns a good parse into false.
					success &= from.checkIn();
				}
			}
			
			return success;

		}
		
		public override bool save (
			TalleMex.Media.MediaLocations.UniversalLocation to,
			MediaCollection items,
			ref ExceptionList errorList)
		{
			bool success = false;
			TalleMex.Media.Pathes.PathGeneric temppath = TalleMex.Util.PathGenerator.GetTempFileName (to.nativePath as Media.Pathes.PathFileSystem);

			if(to.checkOutForWrite(ref temppath, false, false, ref errorList))
			{
			    string fileName = ((TalleMex.Media.Pathes.PathFileSystem)temppath).devicePath;
				XmlTextWriter writer = new XmlTextWriter (fileName, null);
				writer.Formatting = Formatting.Indented;
				// The wpl instruction is written raw ahead of the root element, and no XML
				// declaration is emitted because WriteStartDocument is not called.
				writer.WriteRaw("<?wpl version=\"1.0\"?>");
				writer.WriteStartElement ("smil");
				writer.WriteStartElement ("head");
				writer.WriteElementString ("author", m_author);
				writer.WriteElementString ("title", items.displayName);
				writer.WriteEndElement ();   // </head>
				writer.WriteStartElement ("body");
				writer.WriteStartElement ("seq");
                foreach (MediaCollectionItem mediaItem in items.mediaCollectionItems.Values)
                {
                    writer.WriteStartElement("media");
                    // Each src holds the item's absolute device path, so saved playlists carry no
                    // relative paths.
                    writer.WriteAttributeString("src", ((TalleMex.Media.Pathes.PathFileSystem)mediaItem.location.nativePath).devicePath);
                    writer.WriteEndElement();  // </media>
                }
				writer.WriteEndElement ();  // </seq>
				writer.WriteEndElement ();  // </body>
				writer.WriteEndElement ();  // </smil>
				// The file is closed before checkIn, so the check-in sees the complete document.
				writer.Close();
				
				success = to.checkIn ();
			}
			
			return success;

		}
		
		public override bool tryLoad (
			TalleMex.Media.MediaLocations.UniversalLocation from,
			MediaCollection items,
			ref ExceptionList errorList,
			bool withOutActualLoading)
		{
			TalleMex.Media.Pathes.PathFileSystem path = from.nativePath as Media.Pathes.PathFileSystem;
			 // The extension test ignores case, so "List.WPL" is accepted.
			 if (path == null || Path.GetExtension(path.devicePath).ToLower() != ".wpl")  {
				return false;
			} else {
				return withOutActualLoading || load(from, items, ref errorList);
			}
		}
		
		public override bool trySave (
			TalleMex.Media.MediaLocations.UniversalLocation to,
			MediaCollection items,
			MediaListFormat format,
			ref ExceptionList errorList)
		{
			TalleMex.Media.Pathes.PathFileSystem path = to.nativePath as Media.Pathes.PathFileSystem;
			// Besides the .wpl extension, the requested format must be wpl.
			if (path == null || Path.GetExtension (path.devicePath).ToLower () != ".wpl" || format != getSupportedFormat ()) {
				return false;
			} else {
				return save (to, items, ref errorList);
			}
		}
		
	}

}
