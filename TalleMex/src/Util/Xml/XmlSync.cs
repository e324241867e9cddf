namespace TalleMex.Util.Xml {

	using System;
	using System.Text;
	using System.IO;
	using System.Xml;
	using System.Xml.XPath;
	using TalleMex.Engine.DeviceProfiles;
	using TalleMex.Engine.Exceptions;
		
	/// <summary>
	/// Manage Talvetra Box device profiles
	/// </summary>
	public sealed class XmlSync {
	
	
		/// <summary>
		/// Written as the version attribute of every rewritten file and compared by plain string
		/// equality on open; a stored file with any other value, including an older one, is deleted
		/// and replaced by the empty store.
		/// </summary>
		public static string Version="1.8";

		public static System.Text.Encoding Encoding {
			get { return XmlSync.encoding; }
			set { XmlSync.encoding=value; }
		}

		// file path strings
		private static string SyncFileNameXml = PathGenerator.GetSyncConfigPath();
		private static string SyncFileNameTmp = PathGenerator.GetSyncConfigTmpPath();
		private static string SyncFileNameBak = PathGenerator.GetSyncConfigBakPath();

		// Xml Node variables
		private const string NodeNameSync = "Sync";
		private const string NodeNameProfiles = "Profiles";
		private const string NodeNameProfile = "Profile";
		private const string NodeNameProfData = "ProfData";

		// [1.2] Added node SyncedItems
		private const string NodeNameSyncedItems = "SyncedItems";

		private const string NodeNameData = "Data";
		
		// Xml Attribute variables
		private const string AttributeNameId = "id";
		private const string AttributeNameDisplayName = "displayName";
		private const string AttributeNameVersion = "version";

		// [1.8] Added 'Draft' flag for profiles
		private const string AttributeNameDraft = "draft";

		private const int BufferSizeBase64 = 128;

		/// <summary>
		/// Used both for the empty store and for the temp writer; changing it alone does not change
		/// the "utf-8" declaration in the empty content.
		/// </summary>
		private static System.Text.Encoding encoding = System.Text.Encoding.UTF8;
		
		/// <summary>
		/// Guards every read and rewrite, so only one thread at a time can touch the xml, temp and
		/// backup files within this process.
		/// </summary>
		private static object _CS = new object();
		
		/// <summary>
		/// The empty sync.xml
		/// </summary>
		private const string EmptySyncXmlContent = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Sync version=\"1.8\" >\r\n\t<Profiles>\r\n\t</Profiles>\r\n\t<ProfData>\r\n\t</ProfData>\r\n\t<SyncedItems>\r\n\t</SyncedItems>\r\n</Sync>";
		
		/// <summary>
		/// All members are static; no instance is ever made.
		/// </summary>
		private XmlSync () {
		}

		/// <summary>
		/// Reads only the root element's version attribute; a root without one counts as "1.0",
		/// which never matches the current version.
		/// </summary>
		private static string GetXmlSyncVersion (string path) {

			string ver = "1.0";

			XmlTextReader r = createReader (path);
			if (!moveToElement (r, NodeNameSync))
				throw new XmlSyncExceptionNode (NodeNameSync);

			if (r.HasAttributes) {
				string v = r.GetAttribute (AttributeNameVersion);
				if (v.Length > 0)
					ver = v;
			}

			r.Close ();

			return ver;
		}

		/// <summary>
		/// Get all profiles which is not marked as 'draft'
		/// </summary>
		/// <returns></returns>
		public static DeviceProfileContextCollection GetProfiles () {
			
			DeviceProfileContextCollection devProfs = null;


			lock (_CS) {
				// Opening first restores any backup and drops any left-over temp, so reading never
				// sees a half-finished commit.
				XmlTextReader xr = openSyncXml ();
			
				// go reading profiles
				if (!moveToElement (xr, NodeNameProfiles))
					throw new XmlSyncExceptionNode (NodeNameProfiles);

				devProfs = new DeviceProfileContextCollection ();
				DeviceProfileContext profile = null;
				// The profile reference is reset on each call, and the loop ends at the closing
				// Profiles tag or at end of file.
				while (readProfile (xr, ref profile)) {
					// Drafts are profiles added but never renamed or updated; they stay in the
					// file but are hidden from this list.
					if (!profile.draft)
						devProfs.addProfile (profile);
				}

				xr.Close ();
			}

			return devProfs;
		}

		/// <summary>
		/// Get a device profile data as a memory stream
		/// </summary>
		/// <param name="id"></param>
		/// <returns>MemoryStream</returns>
		public static MemoryStream GetProfileData (DeviceProfileId id) {
			
			MemoryStream profileData = null;


			lock (_CS) {
				XmlTextReader xr = openSyncXml ();

				// go reading profile data
				if (!moveToElement (xr, NodeNameProfData))
					throw new XmlSyncExceptionNode (NodeNameProfData);

				DeviceProfileId _id = null;
				// Data elements are walked in file order; the first one whose id compares equal
				// wins, so a duplicate id later on is never read.
				if (moveToElement (xr, NodeNameData))
					while (readProfileDataId (xr, ref _id)) {
						
						if (_id.CompareTo (id) == 0) {
							if (!readProfData (xr, ref profileData))
								throw new XmlSyncExceptionProfile (XmlSyncException.ExceptionType.CannotReadData, id);
							break;
						}
						else {
							// Moves past the current Data element's content to the next one; with
							// none left, profileData stays null and the not-found error below is
							// raised.
							if (!moveToElement (xr, NodeNameData)) {
								break;
							}
						}
					}

				xr.Close ();

				if (profileData == null)
					throw new XmlSyncExceptionProfile (XmlSyncException.ExceptionType.CannotFindData, id);
			}
			
			return profileData;
		}
		
		/// <summary>
		/// Get a profile content
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		public static MemoryStream GetProfileData (DeviceProfileContext profile) {
			return GetProfileData (profile.profileId);
		}
		
		/// <summary>
		/// Add a profile
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="profileData"></param>
		public static void AddProfile (DeviceProfileContext profile, MemoryStream profileData) {
		
			lock (_CS) {
				// The old file is streamed into a fresh temp file; the real file is only replaced
				// by commitChanges once the temp is complete.
				XmlTextReader xr = openSyncXml ();
				XmlTextWriter xw = createSyncTmp ();
			
				// write document start
				xw.WriteStartDocument ();

				// write sync start
				xw.WriteStartElement (NodeNameSync);
				// write Sync attributes
				xw.WriteAttributeString (AttributeNameVersion, Version);

				// write profile node start
				xw.WriteStartElement (NodeNameProfiles);

				// go reading profiles
				if (!moveToElement (xr, NodeNameProfiles))
					throw new XmlSyncExceptionNode (NodeNameProfiles);
			
				DeviceProfileContext prof = null;
				int profCount = 0;
				while (readProfile (xr, ref prof)) {
					writeProfile (xw, prof);
					// Counted so the data section is only scanned when at least one profile
					// existed before this call.
					profCount++;
				}

				// write new profile
				profile.draft = true;
				writeProfile (xw, profile);

				// write profile node end
				xw.WriteEndElement ();

				// write profile data start
				xw.WriteStartElement (NodeNameProfData);

				// write profiles data
				DeviceProfileId id = null;
				MemoryStream data = null;
				xr.Close ();
				// XmlTextReader is forward-only, so each later section is reached by reopening the
				// file and seeking from the start.
				xr = reopenSyncXml ();
				if (profCount != 0) {

					if (!moveToElement (xr, NodeNameProfData))
						throw new XmlSyncExceptionNode (NodeNameProfData);

					if (moveToElement (xr, NodeNameData)) {
						while (readProfileData (xr, ref id, ref data))
							writeProfileData (xw, id, data);
					}
				}

				// write new profile data
				writeProfileData (xw, profile.profileId, profileData);

				// write profile data end
				xw.WriteEndElement ();

				// write Synced Items
				xw.WriteStartElement (NodeNameSyncedItems);

				xr.Close ();
				xr = reopenSyncXml ();
				if (moveToElement (xr, NodeNameSyncedItems)) {
					xr.MoveToElement ();
					// ReadString returns the element's text unchanged, and WriteString writes it
					// back unchanged, so the base64 block is copied without decoding.
					xw.WriteString (xr.ReadString ());
				}

				// write Synced Items end
				xw.WriteEndElement ();

				// write Sync end
				xw.WriteEndElement ();

				// write document end
				xw.WriteEndDocument ();
				xw.Flush ();
				xw.Close ();
			
				xr.Close ();

				// commit changes
				commitChanges ();
			}
		}
		
		/// <summary>
		/// Rename a profile
		/// </summary>
		/// <param name="id"></param>
		/// <param name="newName"></param>
		public static void RenameProfile (DeviceProfileId id, string newName) {
			lock (_CS) {
				XmlTextReader xr = openSyncXml ();
				XmlTextWriter xw = createSyncTmp ();

				// write document start
				xw.WriteStartDocument ();

				// write sync start
				xw.WriteStartElement (NodeNameSync);
				// write Sync attributes
				xw.WriteAttributeString (AttributeNameVersion, Version);

				// write profiles start
				xw.WriteStartElement (NodeNameProfiles);

				// go reading profiles
				if (!moveToElement (xr, NodeNameProfiles))
					throw new XmlSyncExceptionNode (NodeNameProfiles);

				DeviceProfileContext prof = null;
				while (readProfile (xr, ref prof)) {
					
					// write profile
					if (prof.profileId.CompareTo (id) == 0) {
						prof.displayName = newName;
						// Renaming is one of the steps that turns a draft into a listed profile.
						prof.draft = false;
					}
					writeProfile (xw, prof);
				}

				// write profile node end
				xw.WriteEndElement();

				// write profile data start
				xw.WriteStartElement (NodeNameProfData);

				// write profiles data

				DeviceProfileId _id = null;
				MemoryStream data = null;
				
				xr.Close ();
				xr = reopenSyncXml ();
				if (!moveToElement (xr, NodeNameProfData))
					throw new XmlSyncExceptionNode (NodeNameProfData);

				if (moveToElement (xr, NodeNameData)) {

					while (readProfileData (xr, ref _id, ref data))
						writeProfileData (xw, _id, data);
				}

				// write profile data end
				xw.WriteEndElement ();

				// write Synced Items
				xw.WriteStartElement (NodeNameSyncedItems);

				xr.Close ();
				xr = reopenSyncXml ();
				if (moveToElement (xr, NodeNameSyncedItems)) {
					xr.MoveToElement ();
					xw.WriteString (xr.ReadString ());
				}

				// write Synced Items end
				xw.WriteEndElement ();

				// write Sync end
				xw.WriteEndElement ();

				// write document end
				xw.WriteEndDocument();
				xw.Flush();
				xw.Close();

				xr.Close ();

				// commit changes
				commitChanges ();
			}
		}

		/// <summary>
		/// Remove a profile
		/// </summary>
		/// <param name="id"></param>
		public static void RemoveProfile (DeviceProfileId id) {
			lock (_CS) {
				XmlTextReader xr = openSyncXml ();
				XmlTextWriter xw = createSyncTmp ();

				// write document start
				xw.WriteStartDocument ();

				// write sync start
				xw.WriteStartElement (NodeNameSync);
				// write Sync attributes
				xw.WriteAttributeString (AttributeNameVersion, Version);

				// write profiles start
				xw.WriteStartElement (NodeNameProfiles);

				// go reading profiles minus the removed one
				if (!moveToElement (xr, NodeNameProfiles))
					throw new XmlSyncExceptionNode (NodeNameProfiles);

				DeviceProfileContext prof = null;
				while (readProfile (xr, ref prof)) {

					// write profile
					if (prof.profileId.CompareTo (id) != 0)
						writeProfile (xw, prof);
				}

				// write profile node end
				xw.WriteEndElement ();

				// write profile data start
				xw.WriteStartElement (NodeNameProfData);

				// write profiles data minus the removed one

				DeviceProfileId _id = null;
				MemoryStream data = null;

				xr.Close ();
				xr = reopenSyncXml ();
				if (!moveToElement (xr, NodeNameProfData))
					throw new XmlSyncExceptionNode (NodeNameProfData);

				if (moveToElement (xr, NodeNameData))
					while (readProfileData (xr, ref _id, ref data))
						if (_id.CompareTo (id) != 0)
							writeProfileData (xw, _id, data);

				// write profile data end
				xw.WriteEndElement ();

				// write Synced Items
				xw.WriteStartElement (NodeNameSyncedItems);

				xr.Close ();
				xr = reopenSyncXml ();
				if (moveToElement (xr, NodeNameSyncedItems)) {
					xr.MoveToElement ();
					string syncedItems = xr.ReadString ();
					xw.WriteString (syncedItems);
				}

				// write Synced Items end
				xw.WriteEndElement ();

				// write Sync end
				xw.WriteEndElement ();

				// write document end
				xw.WriteEndDocument ();
				xw.Flush ();
				xw.Close ();

				xr.Close ();

				// commit changes
				commitChanges ();
			}
		}

		/// <summary>
		/// Remove a profile
		/// </summary>
		/// <param name="profile"></param>
		public static void RemoveProfile (DeviceProfileContext profile) {
			RemoveProfile (profile.profileId);
		}

		/// <summary>
		/// Update a profile data
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="profileData"></param>
		public static void UpdateProfileData (DeviceProfileContext profile, MemoryStream profileData) {
			UpdateProfileData (profile.profileId, profileData);
		}

		/// <summary>
		/// Update a profile data
		/// </summary>
		/// <param name="id"></param>
		/// <param name="profileData"></param>
		public static void UpdateProfileData (DeviceProfileId id, MemoryStream profileData) {
			lock (_CS) {
				XmlTextReader xr = openSyncXml ();
				XmlTextWriter xw = createSyncTmp ();

				// write document start
				xw.WriteStartDocument ();

				// write sync start
				xw.WriteStartElement (NodeNameSync);
				// write Sync attributes
				xw.WriteAttributeString (AttributeNameVersion, Version);

				// write profiles start
				xw.WriteStartElement (NodeNameProfiles);

				// go reading profiles
				if (!moveToElement (xr, NodeNameProfiles))
					throw new XmlSyncExceptionNode (NodeNameProfiles);

				DeviceProfileContext prof = null;
				while (readProfile (xr, ref prof)) {

					if (prof.profileId.CompareTo (id) == 0)
						prof.draft = false;
					writeProfile (xw, prof);
				}

				// write profile node end
				xw.WriteEndElement ();

				// write profile data start
				xw.WriteStartElement (NodeNameProfData);

				// write profiles data with updated profile

				DeviceProfileId _id = null;
				MemoryStream data = null;

				xr.Close ();
				xr = reopenSyncXml ();
				if (!moveToElement (xr, NodeNameProfData))
					throw new XmlSyncExceptionNode (NodeNameProfData);

				if (moveToElement (xr, NodeNameData))
					while (readProfileData (xr, ref _id, ref data))
						writeProfileData (xw, _id, _id.CompareTo (id) == 0 ? profileData : data);

				// write profile data end
				xw.WriteEndElement ();

				// write Synced Items
				xw.WriteStartElement (NodeNameSyncedItems);

				xr.Close ();
				xr = reopenSyncXml ();
				if (moveToElement (xr, NodeNameSyncedItems)) {
					xr.MoveToElement ();
					xw.WriteString (xr.ReadString ());
				}

				// write Synced Items end
				xw.WriteEndElement ();

				// write Sync end
				xw.WriteEndElement ();

				// write document end
				xw.WriteEndDocument ();
				xw.Flush ();
				xw.Close ();

				xr.Close ();

				// commit changes
				commitChanges ();
			}
		}

		//
		// --- private methods ---
		//

		#region Private XML methods

		private static XmlTextReader openSyncXml () {

			// first: check if there are backups to restore
			lock (_CS) {
				// A leftover backup means commitChanges stopped after moving the file aside, so
				// the backup is the last complete state and replaces any main file.
				if (SafeIO.FileExists (SyncFileNameBak)) {
					FileEx.Delete (SyncFileNameXml);
					FileInfo bak=new FileInfo (SyncFileNameBak);
					bak.MoveTo (SyncFileNameXml);
				}

				// now check if there are left over temps to kill
				if (SafeIO.FileExists (SyncFileNameTmp))
					FileEx.Delete (SyncFileNameTmp);

				// create new one if not exists
				if (!SafeIO.FileExists (SyncFileNameXml))
					createNewSyncXml (SyncFileNameXml);
			}
			
			// check version
			string ver = XmlSync.GetXmlSyncVersion (SyncFileNameXml);
			// Any version mismatch discards every stored profile and starts over with the empty
			// store.
			if (string.Compare (XmlSync.Version, ver) != 0) {
				FileEx.Delete (SyncFileNameXml);
				createNewSyncXml (SyncFileNameXml);
			}

			return createReader (SyncFileNameXml);

		}

		private static XmlTextReader reopenSyncXml () {
			return createReader (SyncFileNameXml);	
		}

		private static XmlTextReader createReader (string path) {
			XmlTextReader reader = new XmlTextReader (path);
			// No resolver, so external entities or DTDs named in the file are not fetched.
			reader.XmlResolver = null;
			return reader;
		}

		private static void createNewSyncXml (string path) {

			// make a file stream
			StreamWriter sr=new StreamWriter (path, false, encoding);
			
			// dump a content and flush
			sr.Write (XmlSync.EmptySyncXmlContent);
			sr.Flush ();
			sr.Close ();
		}

		private static XmlTextWriter createSyncTmp () {
			return new XmlTextWriter (SyncFileNameTmp, encoding);
		}

		/// <summary>
		/// Reads forward to the next element with this name at any depth; on false the reader is at
		/// end of file.
		/// </summary>
		private static bool moveToElement (XmlTextReader xmlTextReader, string elementName) {
			bool retVal = false;
			while(xmlTextReader.Read())
			{
				if ((xmlTextReader.NodeType == XmlNodeType.Element) 
					&& (xmlTextReader.Name == elementName))
				{
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		private static bool readProfile (XmlTextReader xmlTextReader, ref DeviceProfileContext profile) {
			profile = null;
			bool retVal = false;

			while (xmlTextReader.Read ())
			{
				if ((xmlTextReader.NodeType == XmlNodeType.EndElement) && (xmlTextReader.Name == NodeNameProfiles)) {
					break;
				}
				else if ((xmlTextReader.NodeType == XmlNodeType.Element) && (xmlTextReader.Name == NodeNameProfile)) {
					retVal = true;
					break;
				}
			}

			if (retVal) {
				string id = string.Empty;
				string name = string.Empty;
				bool draft = false;

				if (xmlTextReader.HasAttributes) {
					for (int i = 0; i < xmlTextReader.AttributeCount; i++) {
						xmlTextReader.MoveToAttribute (i);
						if (xmlTextReader.Name == AttributeNameId) {
							id = xmlTextReader.Value;
						}
						else if (xmlTextReader.Name == AttributeNameDisplayName) {
							name = xmlTextReader.Value;
						}
						else if (xmlTextReader.Name == AttributeNameDraft) {
							// bool.Parse takes "True"/"False" in any case, which matches
							// bool.ToString as written by writeProfile; any other text throws
							// FormatException.
							draft = bool.Parse (xmlTextReader.Value);
						}
					}
						
					xmlTextReader.MoveToElement ();
				}
					
				// A Profile element without an id attribute aborts the whole read, not only that
				// entry.
				if (id.Length != 0) {
					profile=new DeviceProfileContext ();
					profile.displayName = name;
					profile.profileId = new DeviceProfileId (id);
					profile.draft = draft;
				}
				else {
					throw new XmlSyncException (XmlSyncException.ExceptionType.CannotFindAttributes);
				}
			}

			return retVal;
		}
		
		private static bool readProfileDataId (XmlTextReader xmlTextReader, ref DeviceProfileId id) {
			id = null;
			bool retVal = false;

			// Expects the reader to be on a Data element; ids are read as given, so duplicates are
			// not checked.
			if ((xmlTextReader.Name == NodeNameData) && (xmlTextReader.HasAttributes)) {
				for (int i=0; i<xmlTextReader.AttributeCount; i++) {
					xmlTextReader.MoveToAttribute (i);
					if (xmlTextReader.Name == AttributeNameId) {
						retVal = true;
						id = new DeviceProfileId (xmlTextReader.Value);
						break;
					}
				}
				xmlTextReader.MoveToElement();
			}

			return retVal;
		}

		/// <summary>
		/// ReadBase64 decodes up to 128 bytes per call; a short read or leaving the Data element
		/// ends the loop. It always returns true, so the callers' read errors are never raised from
		/// here.
		/// </summary>
		private static bool readProfData (XmlTextReader xmlTextReader, ref MemoryStream profileData) {		
			profileData = new MemoryStream ();
			int read = 0;
			Byte[] buffer = new Byte [BufferSizeBase64];
			do {
				read = xmlTextReader.ReadBase64 (buffer, 0, BufferSizeBase64);
				if (read > 0)
					profileData.Write (buffer, 0, read);
			} while (xmlTextReader.Name == NodeNameData && read == BufferSizeBase64);
			// Rewound so callers can read the data from the start.
			profileData.Position = 0;

			return true;
		}

		// [1.2] Added get SyncedItems
		/// <summary>
		/// Get the synced items block
		/// </summary>
		/// <returns></returns>
		public static MemoryStream GetSyncedItems () {
			MemoryStream syncedItems = new MemoryStream ();

			lock (_CS) {
				XmlTextReader xr = openSyncXml ();
				if (!moveToElement (xr, NodeNameSyncedItems)) {
					xr.Close ();
					throw new XmlSyncExceptionNode (NodeNameSyncedItems);
				}

				// read string items block
				int read = 0;
				Byte[] buffer = new Byte [BufferSizeBase64];
				do {
					read = xr.ReadBase64 (buffer, 0, BufferSizeBase64);
					if (read > 0) 
						syncedItems.Write (buffer, 0, read);
				} while (xr.Name == NodeNameSyncedItems && read == BufferSizeBase64);
				syncedItems.Position = 0;

				xr.Close ();
			}
			return syncedItems;
		}

		// [1.2] Added write SyncedItems
		/// <summary>
		/// Write the synced items block
		/// </summary>
		/// <param name="syncedItems"></param>
		public static void writeSyncedItems (MemoryStream syncedItems) {
			lock (_CS) {
				XmlTextReader xr = openSyncXml ();
				XmlTextWriter xw = createSyncTmp ();

				// write document start
				xw.WriteStartDocument ();

				// write sync start
				xw.WriteStartElement (NodeNameSync);
				// write Sync attributes
				xw.WriteAttributeString (AttributeNameVersion, Version);

				// write profiles start
				xw.WriteStartElement (NodeNameProfiles);

				// go reading profiles
				if (!moveToElement (xr, NodeNameProfiles))
					throw new XmlSyncExceptionNode (NodeNameProfiles);

				DeviceProfileContext prof = null;
				while (readProfile (xr, ref prof))
					writeProfile (xw, prof);

				// write profile node end
				xw.WriteEndElement ();

				// write profile data start
				xw.WriteStartElement (NodeNameProfData);

				// write profiles data
				DeviceProfileId id = null;
				MemoryStream data = null;
				xr.Close ();
				xr = reopenSyncXml ();
				// Only checks the ProfData section is present; the reader is reopened before Data
				// elements are searched.
				if (!moveToElement (xr, NodeNameProfData))
					throw new XmlSyncExceptionNode (NodeNameProfData);

				xr.Close ();
				xr = reopenSyncXml ();

				if (moveToElement (xr, NodeNameData)) {
					while (readProfileData (xr, ref id, ref data))
						writeProfileData (xw, id, data);
				}

				// write profile data end
				xw.WriteEndElement ();

				// write Synced Items
				xw.WriteStartElement (NodeNameSyncedItems);

				if (syncedItems != null) {
					// GetBuffer may be longer than the written data, so only Length bytes are
					// encoded.
					Byte[] buffer = syncedItems.GetBuffer ();
					xw.WriteBase64 (buffer, 0, (int)syncedItems.Length);
				}

				// write Synced Items end
				xw.WriteEndElement ();

				// write Sync end
				xw.WriteEndElement ();

				// write document end
				xw.WriteEndDocument ();
				xw.Flush ();
				xw.Close ();

				xr.Close ();

				// commit changes
				commitChanges ();
			}
		}

		private static bool readProfileData (XmlTextReader xmlTextReader, ref DeviceProfileId id, ref MemoryStream profileData) {
			bool retVal = false;

			if (readProfileDataId (xmlTextReader, ref id)) {
				
				if (!(retVal = readProfData (xmlTextReader, ref profileData)))
					throw new XmlSyncExceptionProfile (XmlSyncException.ExceptionType.CannotReadData, id);
			}

			return retVal;
		}

		private static void writeProfile (XmlTextWriter xmlTextWriter, DeviceProfileContext profile) {
			// write node start
			xmlTextWriter.WriteStartElement (NodeNameProfile);

			// write node attributes
			xmlTextWriter.WriteAttributeString (AttributeNameId, profile.profileId.ToString());
			xmlTextWriter.WriteAttributeString (AttributeNameDisplayName, profile.displayName);
			xmlTextWriter.WriteAttributeString (AttributeNameDraft, profile.draft.ToString());

			// write node end
			xmlTextWriter.WriteEndElement();
		}
		
		private static void writeProfileData (XmlTextWriter xmlTextWriter, DeviceProfileId id, MemoryStream profileData) {
			// write node start
			xmlTextWriter.WriteStartElement (NodeNameData);

			// write node attributes
			xmlTextWriter.WriteAttributeString (AttributeNameId, id.ToString());

			// write binary data
			if (profileData != null) {
				Byte[] buffer = profileData.GetBuffer();
				xmlTextWriter.WriteBase64 (buffer, 0, (int)profileData.Length);
			}

			// write node end
			xmlTextWriter.WriteEndElement ();
		}

		/// <summary>
		/// Order matters: the old file becomes the backup before the temp takes its name, so a stop
		/// at any point leaves either a backup or the finished file, which openSyncXml then
		/// recovers.
		/// </summary>
		private static void commitChanges () {
			// backup old xml, rename tmp to xml, delete old
			FileInfo bak=new FileInfo (SyncFileNameXml);
			bak.MoveTo (SyncFileNameBak);
			FileInfo tmp=new FileInfo (SyncFileNameTmp);
			tmp.MoveTo (SyncFileNameXml);
			// Deleting the backup last marks the commit as complete.
			FileEx.Delete (SyncFileNameBak);		
		}

		#endregion



	}
}
