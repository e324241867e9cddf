/*
 * Reads and writes ASX playlists in the file system. Loading checks the file out to a temporary
 * copy, finds the ASX root element, takes its title, then turns each entry's title and ref href
 * into a collection item if the referenced file exists. Saving writes the root, a title and one
 * ENTRY per item to a checked-out temporary file and returns the result of checking it in. tryLoad
 * and trySave test the extension or format before delegating.
 */
using System;
using System.IO;
using System.Xml;
using TalleMex.Media.Pathes;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaProps;
using TalleMex.Util;

namespace TalleMex.Media.MediaListManagers
{
	/// <summary>
	/// Summary description for MediaListManagerASX.
	/// </summary>
	public class MediaListManagerASX : MediaListManagerGeneric
	{
		/// <summary>
		/// Title of the playlist: set by load from a title element and written by save.
		/// </summary>
		private string m_title;

		public MediaListManagerASX()
		{
		}

		public override MediaListFormat getSupportedFormat()
		{
			return MediaListFormat.asx;
		}

		public string title
		{
			get { return m_title; }
			set { m_title = value; }
		}

		public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
		{
			bool			res						= false;
			PathFileSystem	devicePath				= (PathFileSystem)from.nativePath;
			PathGeneric		tempFileName			= PathGenerator.GetTempFileName(devicePath);

			// Reading goes through a temporary copy of the playlist and not the original path.
			if (from.checkOutForRead(ref tempFileName, false, ref errorList))
			{
				StreamReader	f				= null;
				XmlTextReader	xr				= null;
				try 
				{
					string			fn				= ((PathFileSystem)tempFileName).devicePath;
					f								= new StreamReader(fn, System.Text.Encoding.Default);

					xr								= new XmlTextReader(f);
					xr.WhitespaceHandling			= WhitespaceHandling.None;
					// DTDs are ignored and no external resolver is set, so reading the file does
					// not fetch other resources.
					xr.DtdProcessing				= DtdProcessing.Ignore;
					xr.XmlResolver					= null;

					while (xr.Read()) 
					{
						// Element names are compared in lower case, so ASX, Asx and asx all match.
						if (xr.NodeType == XmlNodeType.Element && xr.Name.ToLower() == "asx")
						{
							break;
						}
					}

					// Reaching the end without an asx element means the file is not a playlist and
					// nothing is added.
					if (xr.EOF)
					{
						xr.Close();
						from.checkIn();
						return false;
					}

					while (xr.Read()) 
					{
						if (xr.NodeType == XmlNodeType.Element)
						{
							if (xr.Name.ToLower() == "title")
							{
								// Any title element outside an entry sets the playlist title; a
								// later one overwrites an earlier one.
								m_title = xr.ReadString();
							}
							else if (xr.Name.ToLower() == "entry")
							{
								// Reset for each entry, but kept across several ref elements of
								// the same entry.
								string itemName = string.Empty;

								while (xr.Read()) 
								{
									if (xr.NodeType == XmlNodeType.EndElement && xr.Name.ToLower() == "entry")
									{
										break;
									}
									else if (xr.NodeType == XmlNodeType.Element)
									{
										if (xr.Name.ToLower() == "title")
										{
											itemName = xr.ReadString();
										}
										else if (xr.Name.ToLower() == "ref")
										{
											while (xr.MoveToNextAttribute())
											{
												if (xr.Name.ToLower() == "href")
												{
													string itemPath		= xr.Value;
													// With no entry title, the name comes from the href:
													// "\My Music\song.wma" gives "song".
													string loadItemName	= (itemName == string.Empty) ? Path.GetFileNameWithoutExtension(itemPath) : itemName;

													MediaCollectionItem item = new MediaCollectionItem();
													PathFileSystem itemFileSystemPath = new PathFileSystem(from.nativePath.deviceID, itemPath);
													UniversalLocation itemLocation = new UniversalLocation(itemFileSystemPath);
													// Entries whose referenced file does not exist are
													// skipped without an error.
													if (itemLocation.Exists())
													{
														// Set the item location and item's name
														item.location					= itemLocation;
														item.displayName				= loadItemName;
														items.AddItem(ref item);
													}
												}
											}
										}
									}
								}
							}
						}
					}

					xr.Close();

					res = true;
				} 
				catch 
				{
					// Any exception while parsing is logged and turns the result into false; items
					// added before the failure stay in the collection.
					Logger.Write("Exception occurs in MediaListManagerASX.load(...).", Logger.LogStyle.Red);
					res = false;
				}
				finally 
				{
					if (xr != null) xr.Close();
					if (f != null) f.Close();
					from.checkIn();
				}
			}

			return res;
		}
		
		public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
		{
			bool			res				= false;

			// An empty collection counts as saved and no file is written.
			if (items.mediaCollectionItems.Values.Count == 0)
			{
				return true;
			}

			PathFileSystem	devicePath		= (PathFileSystem)to.nativePath;
			PathGeneric		tempFileName	= PathGenerator.GetTempFileName(devicePath);

			if (to.checkOutForWrite(ref tempFileName, false, false, ref errorList))
			{
				string			fn			= ((PathFileSystem)tempFileName).devicePath;
				// The writer uses the system default encoding, the same one load reads with.
				XmlTextWriter	w			= new XmlTextWriter(fn, System.Text.Encoding.Default);

				w.Formatting				= Formatting.Indented;

				w.WriteStartElement("ASX");
				w.WriteAttributeString("VERSION", "3.0");

				if ((m_title == null) || (m_title == string.Empty))
				{
					// A placeholder is written when no title is set, so the file always has a
					// TITLE element.
					w.WriteElementString("TITLE", "NO TITLE");
				}
				else
				{
					w.WriteElementString("TITLE", m_title);
				}

				foreach (MediaCollectionItem item in items.mediaCollectionItems.Values)
				{
					w.WriteStartElement("ENTRY");

					w.WriteStartElement("TITLE");
					w.WriteString(item.displayName);
					w.WriteEndElement();

					w.WriteStartElement("REF");
					// Each item's location must be a file-system path; any other path type makes
					// this cast throw.
					w.WriteAttributeString("HREF", ((PathFileSystem)item.location.nativePath).devicePath);
					w.WriteEndElement();

					w.WriteEndElement();
				}

				w.WriteEndElement();

				w.Close();

				res = to.checkIn();
			}

			return res;
		}

		public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
		{
			PathFileSystem	filePath	= from.nativePath as PathFileSystem;

			// Only file-system paths ending in .asx, in any letter case, are accepted.
			if ((filePath == null) || (System.IO.Path.GetExtension(filePath.devicePath).ToLower() != ".asx"))
			{
				return false;
			}

			// With withOutActualLoading set, passing the extension test is enough to return true.
			return withOutActualLoading ? true : (load(from, items, ref errorList));
		}

		public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
		{
			PathFileSystem	filePath		= to.nativePath as PathFileSystem;

			// Saves only when the asx format is asked for and the target is a file-system path.
			if ((filePath == null) || (format != getSupportedFormat()))
			{
				return false;
			}

			return save(to, items, ref errorList);
		}
	}
}
