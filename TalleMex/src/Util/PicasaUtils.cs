using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace TalleMex.Util
{
	/// <summary>
	/// Summary description for PicasaUtils.
	/// </summary>
	public class PicasaUtils
	{

		public PicasaUtils()
		{
		}

		
		//
		// Utils for parsing albumdata_filename.pmp file
		// 
		public static ArrayList ParsePMPFile(string filePath)
		{
			Logger.VerboseWrite("Parsing PMP File {0}...", filePath);
			ArrayList parsedList = new ArrayList();
			
			try
			{
				// The reader is never closed, so the file handle stays open until the reader is
				// finalized.
				StreamReader streamReader = new StreamReader(filePath, Encoding.UTF8);
				
				// skip 19 symbols header for albumdata_* files
				char[] headerBuf = new char[19];
				// Files shorter than the header give an empty list.
				if(streamReader.Read(headerBuf, 0, 19) != 19)
					return parsedList;
				
				// read content strings
				StringBuilder curStrBuilder = new StringBuilder("");
				// Reads one character at a time; a zero char ends the current entry, including
				// empty ones, so entry positions in parallel files stay aligned.
				while( streamReader.Peek() >= 0 ) 
				{
					int streamValue = streamReader.Read();
					Char ch = (Char)streamValue;
					if( streamValue != 0 )
					{
						curStrBuilder.Append(ch);
					}
					else
					{
						// zero means end of string in ATL control
						// so add current string
						parsedList.Add(curStrBuilder.ToString());
						// and clear the buffer
						curStrBuilder.Remove(0, curStrBuilder.Length);
					}
				}
				
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite(ex);
			}

			Logger.VerboseWrite("Parsing PMP File {0}...Done!", filePath);
			
			return parsedList;
		}

		/// <summary>
		/// names, paths and tokens are parallel lists by index; only pairs up to the shorter list's
		/// length are kept.
		/// </summary>
		public static void CorrelateListsFromPMPFile(
			ref ArrayList names,
			ref ArrayList paths,
			ref ArrayList tokens,
			ref string starlistName,
			ref string scrsaverName)
		{
			ArrayList nameList = new ArrayList();
			ArrayList pathList = new ArrayList();
			// Removing empty entries for names and synchronize its with paths
			int minNamesPathsCount = Math.Min(names.Count, paths.Count);
			for(int i = 0; i < minNamesPathsCount; i++)
			{
				string curPath = (string)paths[i];
			    string curName = (string)names[i];
				// if path exists then copy it into nameList, pathList
				if(curPath != string.Empty)
				{
					nameList.Add(curName);
					pathList.Add(curPath);
				}
			}

			// Some albums has invalid names "]star", "]screensaver"
			// those values mean that this albums are starlist and scrimagesaver
			// and this names must be ignored
			// geting starlist and scrimagesaver names
			int minNamesTokensCount = Math.Min(names.Count, tokens.Count);
			// The token scan uses the original, unfiltered names, so indices match the token list.
			for(int i = 0; i < minNamesTokensCount; i++)
			{
				string curName = (string)names[i];
				string curToken = (string)tokens[i];
				//]star" or "]screensaver"
				if( curToken == "]star")
					starlistName = curName;
				else if( curToken == "]screensaver")
					scrsaverName = curName;
			}

			
			names = nameList;
			paths = pathList;
			
		}

		public static void ReadPicturesLocations(
			string folderPath,
			ref ArrayList names,
			ref ArrayList paths, 
			ref string starlistName,
			ref string scrsaverName)
		{
			try
			{
				string albumNamesFilePath = string.Format(@"{0}\albumdata_name.pmp", folderPath );
				string albumFilenameFilePath = string.Format(@"{0}\albumdata_filename.pmp", folderPath );
				string albumTokenFilePath  = string.Format(@"{0}\albumdata_token.pmp", folderPath );
				
				names = ParsePMPFile(albumNamesFilePath);
				paths = ParsePMPFile(albumFilenameFilePath);
				ArrayList tokens = ParsePMPFile( albumTokenFilePath );
				
				CorrelateListsFromPMPFile(ref names, ref paths, ref tokens, ref starlistName, ref scrsaverName);
			}
			catch(Exception ex)
			{
				Logger.VerboseWrite("In PicasaUtils.ReadPicturesLocations:");
				Logger.VerboseWrite(ex);
			}
		}



		// Read PMP ALbum: detect album format and call apropriate read func (PAL or TXT)
		// gathers AlbumID - if posisible
		// gathers AlbumName - if posisible
		// geathers file list
		// returns AlbumName
		public static string ReadAlbum(string filePath, ref string albumID,  ref ArrayList files)
		{
			// Matching ignores case; any extension other than .pal or .txt gives an empty name and
			// adds no files.
			string ext = Path.GetExtension(filePath).ToUpper();
			if (ext == ".PAL")
			{
				return ReadPALAlbum(filePath, ref albumID, ref files);
			}
			else if (ext == ".TXT")
			{
				return ReadDefaultAlbum(filePath, ref albumID, ref files);
			}

			return string.Empty;
		}

		// Deserialize content of *.pal album (XML format)
		public static string ReadPALAlbum(string filePath, ref string albumID, ref ArrayList files)
		{
			string albumName = string.Empty;

			try
			{
				XmlValidatingReader vr = null;
				XmlTextReader xtr = null;
				
				// Read the file
				xtr = new XmlTextReader(filePath);
				// Resolvers are cleared so the DTD check does not fetch external entities or
				// files.
				xtr.XmlResolver = null;
				
				// Create the validating reader and specify DTD validation.
				vr = new XmlValidatingReader(xtr);
				vr.XmlResolver = null;
				vr.ValidationType = ValidationType.DTD;
				
				// Read and validate the XML document.
				XmlDocument doc = new XmlDocument();
				try
				{
					doc.Load(vr);
				}
				finally
				{
					vr.Close();
					xtr.Close();
				}

				// gathar AlbumID
				XmlNodeList nodeList = doc.GetElementsByTagName("AlbumID");
				if (nodeList.Count > 0)
				{
					albumID = nodeList[0].InnerText;
				}
				
				// gather AlbumName
				nodeList = doc.GetElementsByTagName("property");
				foreach(XmlNode node in nodeList)
				{
					if (node.Attributes["name"].Value == "name" )
					{
						// When several "name" properties occur, the last one wins.
						albumName = node.Attributes["value"].Value;
					}
				}
				
				// gather files
				nodeList = doc.GetElementsByTagName("files");
				if(nodeList.Count > 0)
				{
					XmlNode firstNode = nodeList[0];
					
					foreach(XmlNode node in firstNode.ChildNodes)
					{
						
						// replace brackets
						StringBuilder filename = new StringBuilder(node.InnerText);
						// Bracketed drive form becomes a plain drive, e.g. "[C]\pic.jpg" gives
						// "C:\pic.jpg".
						filename.Replace("[", string.Empty);
						filename.Replace("]", ":");
						// replace environment variables
						if(filename[0] == '$')
						{
							string str = filename.ToString();
							int index = str.IndexOf(@"\");
							// Index above 1 requires at least one character of folder name after
							// "$"; an unknown name maps to an empty folder, leaving only the
							// relative part.
							if( index > 1 )
							{
								// parse '$MyDocuments\ccc.jpg' kind of file string
								string folderName = str.Substring(1, index-1);
								string folderPath = PathGenerator.GetSpecialFolder(folderName);
								string file = Path.Combine(folderPath, str.Substring(index+1));
								filename = new StringBuilder(file);
							}
						}
						
						files.Add(filename.ToString());
					}
				}
				
			}
			catch
			{
			}
			return albumName;
		}

		// Deserialize content of album.txt (TXT format)
		public static string ReadDefaultAlbum(string filePath, ref string albumID, ref ArrayList files)
		{
			// The reader is not closed, so the file stays open until the reader is finalized;
			// every line, empty ones too, becomes a file entry.
			StreamReader sr = new StreamReader(filePath, Encoding.UTF8);
			string strLine = string.Empty;
			do
			{
				strLine = sr.ReadLine(); 
				if (strLine != null)
					files.Add(strLine);
			}
			while (strLine != null);

			return string.Empty;//albumname
		}
	}
}
