/*
 * Keeps the application's user configuration XML file in a static XmlDocument that is loaded on
 * first use; the file is created from a template when it is missing. It holds per-device
 * CustomFolders and IndividualFolders entries and a Settings branch. The create methods turn
 * folder elements whose deviceId matches the given computer into MediaDBFileSystemCustom objects,
 * and the save and remove methods rebuild or delete elements matched by their id GUID. Most edits
 * change only the in-memory document, and saveConfig writes it back. createFoldersNode is the
 * exception: it saves the file itself or rewrites it from the template.
 */
namespace TalleMex.Util.Xml
{
    using System;
    using System.Collections;
    using System.Xml;
    using System.Xml.XPath;

    using TalleMex.Media;
    using TalleMex.Media.Formats.Codecs;
    using TalleMex.Media.MediaDBs;
    using TalleMex.Media.MediaLocations;
    using TalleMex.Media.Pathes;
    using TalleMex.Engine.DeviceProfiles;
    using TalleMex.DeviceManager;
    using TalleMex.Capabilities;
    using TalleMex.Util.Licensing;

    //============================================================
    // XmlConfig
    //============================================================
    public sealed class XmlConfig
    {
        /// <summary>
        /// Resolved once, during static initialization.
        /// </summary>
        private static string CONFIG_FILE_NAME = PathGenerator.GetConfigPath();

        /// <summary>
        /// Used when writing the template file; Encoding.UTF8 makes StreamWriter emit a byte order
        /// mark.
        /// </summary>
        private static System.Text.Encoding encoding = System.Text.Encoding.UTF8;

        private XmlConfig() { }

        public static System.Text.Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

	    /// <summary>
	    /// Template written when the file is missing or has no SlingShot root. It already contains
	    /// the CustomFolders, IndividualFolders and Settings sections.
	    /// </summary>
	    private const String EMPTY_XMLCONFIG_CONTENT = 
	@"<?xml version=""1.0"" encoding=""utf-8"" ?>
<SlingShot>
	<CustomFolders>
	</CustomFolders>
	<IndividualFolders>
	</IndividualFolders>
	<Settings>
	</Settings>
</SlingShot>";

        /// <summary>
        /// Ends with a slash so that a branch name can be appended directly, as getSettingsBranch
        /// does.
        /// </summary>
        private const String SETTINGS_XPATH = "/SlingShot/Settings/";
        private const String SETTINGS_NODE = "/SlingShot/Settings";
        private const String SETTINGS_NODE_NAME = "Settings";

        private const String SLINGSHOT_NODE_NAME = "SlingShot";

        private const String CUSTOM_FOLDERS_NODE = "/SlingShot/CustomFolders";
        private const String CUSTOM_FOLDERS_NODE_NAME = "CustomFolders";
        private const String CUSTOM_FOLDER_NODE = "CustomFolder";

        private const String INDIVIDUAL_FOLDERS_NODE = "/SlingShot/IndividualFolders";
        private const String INDIVIDUAL_FOLDERS_NODE_NAME = "IndividualFolders";
        private const String INDIVIDUAL_FOLDER_NODE = "IndividualFolder";

        private const String PATH_NODE = "Path";
        private const String PATHES_NODE = "Pathes";
        private const String PROFILE_NODE = "Profile";
        private const String PROFILES_NODE = "Profiles";

        private const String DEVICE_ID_ATTRIBUTE = "deviceId";
        private const String MEDIADB_ID_ATTRIBUTE = "id";
        private const String DISPLAYNAME_ATTRIBUTE = "displayName";
        private const String MEDIA_TYPE_FLAGS_ATTRIBUTE = "mediaTypeFlags";

        /// <summary>
        /// Cached document; null until the first xmlDoc access and kept for the life of the
        /// process.
        /// </summary>
        private static XmlDocument m_xmlDoc = null;

        public static XmlDocument xmlDoc
        {
            get
            {
                if (m_xmlDoc == null)
                    loadConfig();
                return m_xmlDoc;
            }
        }

        //============================================================
        // createNewXmlConfigFile
        //------------------------------------------------------------
        private static void createNewXmlConfigFile() 
        {
            // The false argument makes the writer overwrite any existing file rather than append
            // to it.
            System.IO.StreamWriter outFile = new System.IO.StreamWriter(CONFIG_FILE_NAME, false, encoding);
            outFile.Write(EMPTY_XMLCONFIG_CONTENT);
            outFile.Flush();
            outFile.Close();
        }

        //============================================================
        // loadConfig
        //------------------------------------------------------------
        private static void loadConfig() 
        {
            // The document is stored before the file is touched. An XmlException is swallowed and
            // leaves an empty document cached. Other exceptions, such as an IO failure, propagate,
            // but the empty document stays cached and is not reloaded.
            m_xmlDoc = new XmlDocument();
            try 
            {
                if (!SafeIO.FileExists(CONFIG_FILE_NAME))
                {
                    createNewXmlConfigFile();
                }
                // Loads either the existing file or the template that was just written.
                m_xmlDoc.Load(CONFIG_FILE_NAME);
            }
            catch (XmlException) {}// ignore xml errors
        }

        //============================================================
        // saveConfig
        //------------------------------------------------------------
        public static void saveConfig()
        {
            // Goes through the xmlDoc getter, so calling it before any other access loads the file
            // first and then writes it back.
            xmlDoc.Save(CONFIG_FILE_NAME);
        }

        //============================================================
        // createMediaDBsFileSystemCustom
        //------------------------------------------------------------
        public static MediaDBCollection createMediaDBsFileSystemCustom(DeviceIdComputer deviceIdComputer)
        {
            // Null only when the folders section can neither be found nor created. Otherwise the
            // collection is returned, possibly empty.
            MediaDBCollection CDBs = null;
            XmlNode customFoldersNode = getFoldersNode(CUSTOM_FOLDERS_NODE, CUSTOM_FOLDERS_NODE_NAME);

            if (customFoldersNode != null)
            {
                CDBs = new MediaDBCollection();

                if (customFoldersNode.HasChildNodes == true)
                {
                    MediaDBFileSystemCustom DB;
                    foreach (XmlNode customFolderNode in customFoldersNode.ChildNodes)
                    {
                        // Each child must be a folder element with the expected attributes.
                        // Entries for other devices, and entries filtered out by licensing, come
                        // back null and are skipped.
                        DB = createMediaDBFileSystemCustom(customFolderNode, deviceIdComputer);
                        if (DB != null)
                        {
                            CDBs.AddMediaDB(DB);
                        }
                    }
                }
            }
            return CDBs;
        }

        //============================================================
        // createMediaDBFSIndividual
        //------------------------------------------------------------
        public static MediaDBCollection createMediaDBsFileSystemIndividual(DeviceIdComputer deviceIdComputer)
        {
            MediaDBCollection CDBs = null;
            XmlNode customFoldersNode = getFoldersNode(INDIVIDUAL_FOLDERS_NODE, INDIVIDUAL_FOLDERS_NODE_NAME);

            if (customFoldersNode != null)
            {
                CDBs = new MediaDBCollection();

                if (customFoldersNode.HasChildNodes == true)
                {
                    MediaDBFileSystemCustom DB;
                    foreach (XmlNode customFolderNode in customFoldersNode.ChildNodes)
                    {
                        DB = createMediaDBFileSystemCustom(customFolderNode, deviceIdComputer);
                        if (DB != null)
                        {
                            // Individual entries are parsed exactly like custom ones and then
                            // wrapped in MediaDBFileSystemIndividual.
                            CDBs.AddMediaDB(new MediaDBFileSystemIndividual(DB));
                        }
                    }
                }
            }
            return CDBs;
        }

        //============================================================
        // removeMediaDBFileSystemCustom
        //------------------------------------------------------------
        public static bool removeMediaDBFileSystemCustom(MediaDBFileSystemCustom mediaDB)
        {
            bool rmDBfromFile = false;
            XmlNode allFoldersNode = null;

            // The section is chosen by the runtime type, so an individual database is looked up
            // under IndividualFolders and any other under CustomFolders.
            if(mediaDB is MediaDBFileSystemIndividual)
            {
                allFoldersNode = getFoldersNode(INDIVIDUAL_FOLDERS_NODE, INDIVIDUAL_FOLDERS_NODE_NAME);
            }
            else
            {
                allFoldersNode = getFoldersNode(CUSTOM_FOLDERS_NODE, CUSTOM_FOLDERS_NODE_NAME);
            }
            XmlNode customFolderNode = getMediaDBFileSystemCustomNode(allFoldersNode, mediaDB);

            if (customFolderNode != null)
            {
                // Changes only the in-memory document; saveConfig must follow for the removal to
                // reach disk.
                allFoldersNode.RemoveChild(customFolderNode);
                rmDBfromFile = true;
            }

            return rmDBfromFile;
        }

        //============================================================
        // removeMediaDBFileSystemCustom
        //------------------------------------------------------------
        public static bool removeMediaDBFileSystemCustom(MediaDBFileSystemCustom mediaDB, DeviceProfileContext context)
        {
            bool rmDBfromFile = false;
            XmlNode allFoldersNode = null;

            if (mediaDB is MediaDBFileSystemIndividual)
            {
                allFoldersNode = getFoldersNode(INDIVIDUAL_FOLDERS_NODE, INDIVIDUAL_FOLDERS_NODE_NAME);
            }
            else
            {
                allFoldersNode = getFoldersNode(CUSTOM_FOLDERS_NODE, CUSTOM_FOLDERS_NODE_NAME);
            }
            XmlNode customFolderNode = getMediaDBFileSystemCustomNode(allFoldersNode, mediaDB);

            if (customFolderNode != null) 
            {
                bool remove = false;
                // Trace: profiles [P1, P2] with context P1 remove only P1's element, and a single
                // profile [P1] removes the whole folder element. With profiles [P1, P2] and
                // context P3, nothing is removed.
                XmlNode profileNode = getProfileNode(customFolderNode, context, out remove);
                if (!remove && profileNode != null)
                {
                    XmlNode profilesNode = customFolderNode.SelectSingleNode(PROFILES_NODE);
                    if (profilesNode != null)
                    {
                        profilesNode.RemoveChild(profileNode);
                    }
                }
                else if(remove)
                {
                    allFoldersNode.RemoveChild(customFolderNode);
                }

                // Reports true whenever the folder element was found, even if no element was
                // removed.
                rmDBfromFile = true;
            }

            return rmDBfromFile;
        }
        
        //============================================================
        // saveMediaDBFileSystemCustom
        //------------------------------------------------------------
        public static bool saveMediaDBFileSystemCustom(MediaDBFileSystemCustom mediaDB)
        {
            bool saveDB = false;
            XmlNode allFoldersNode = null;

            if (mediaDB is MediaDBFileSystemIndividual)
            {
                allFoldersNode = getFoldersNode(INDIVIDUAL_FOLDERS_NODE, INDIVIDUAL_FOLDERS_NODE_NAME);
            }
            else
            {
                allFoldersNode = getFoldersNode(CUSTOM_FOLDERS_NODE, CUSTOM_FOLDERS_NODE_NAME);
            }
            // The existing element is matched by the id GUID, so a database keeps its place in the
            // file across saves.
            XmlNode customFolderNode = getMediaDBFileSystemCustomNode(allFoldersNode, mediaDB);

            // A complete new element is built from the database's current state, not patched onto
            // the old one.
            XmlNode newCustomFolderNode = createMediaDBFileSystemCustomNode(mediaDB,
                                                                            (mediaDB is MediaDBFileSystemIndividual) ? INDIVIDUAL_FOLDER_NODE : CUSTOM_FOLDER_NODE);
            if (newCustomFolderNode != null)
            {
                if (customFolderNode == null)
                {
                    allFoldersNode.AppendChild(newCustomFolderNode);
                }
                else
                {
                    // Replaces the old element in its position, and only in memory; saveConfig
                    // writes the result.
                    allFoldersNode.ReplaceChild(newCustomFolderNode, customFolderNode);
                }
            }

            return saveDB;
        }

        //============================================================
        // createNode
        //------------------------------------------------------------
        private static XmlNode createNode(XmlNode parentNode, String newNodeName)
        {
            // Creates an element with no namespace and appends it under parentNode.
            XmlNode newM3UNode = xmlDoc.CreateNode(XmlNodeType.Element, newNodeName, String.Empty);
            parentNode.AppendChild(newM3UNode);
            return newM3UNode;
        }

        //============================================================
        // createFoldersNode
        //------------------------------------------------------------
        private static XmlNode createFoldersNode(string nodeName)
        {
            XmlNode foldersNode = null;
            try
            {
                // The relative path "SlingShot" is evaluated from the document node, so it finds
                // the root element only when the root has that name.
                XmlNode slingShotNode = xmlDoc.SelectSingleNode(SLINGSHOT_NODE_NAME);
                if (slingShotNode != null)
                {
                    foldersNode = createNode(slingShotNode, nodeName);
                    // Writes to disk at once, along with any other unsaved edits in the document.
                    saveConfig();
                }
                else
                {
                    // With no SlingShot root, the file is rewritten from the template and
                    // reloaded. This replaces the in-memory document, so unsaved edits are lost,
                    // and the section is looked up in the template, which contains the sections
                    // named by this class's node-name constants.
                    createNewXmlConfigFile();
                    loadConfig();
                    slingShotNode = xmlDoc.SelectSingleNode(SLINGSHOT_NODE_NAME);
                    if (slingShotNode != null)
                    {
                        foldersNode = slingShotNode.SelectSingleNode(nodeName);
                    }
                }
            }
            catch (XPathException) { }
            return foldersNode;
        }

        //============================================================
        // getFoldersNode
        //------------------------------------------------------------
        private static XmlNode getFoldersNode(string xpath, string nodeName)
        {
            XmlNode customFolder = null;
            try
            {
                // An invalid XPath or a failed creation gives null, and callers such as the remove
                // methods then find no folder element.
                customFolder = xmlDoc.SelectSingleNode(xpath);
                if (customFolder == null)
                {
                    customFolder = createFoldersNode(nodeName);
                }
            }
            catch (XPathException) { }

            return customFolder;
        }

        //============================================================
        // createMediaDBFileSystemCustom
        //------------------------------------------------------------
        private static MediaDBFileSystemCustom createMediaDBFileSystemCustom(XmlNode mediaDBNode, DeviceIdComputer deviceIdComputer)
        {
            MediaDBFileSystemCustom mediaDB = null;
            // Every folder element must have deviceId, id, displayName and mediaTypeFlags
            // attributes; a missing one causes a NullReferenceException.
            DeviceIdComputer nodeDeviceIdComputer = new DeviceIdComputer(mediaDBNode.Attributes[DEVICE_ID_ATTRIBUTE].Value); 
                        
            if (nodeDeviceIdComputer.CompareTo(deviceIdComputer) == 0)
            {
                String id = mediaDBNode.Attributes[MEDIADB_ID_ATTRIBUTE].Value;
                String displayName = mediaDBNode.Attributes[DISPLAYNAME_ATTRIBUTE].Value;
                // The flags are stored as a decimal integer, matching the "d" format written by
                // createMediaDBFileSystemCustomNode.
                MediaTypeFlags mediaType = (MediaTypeFlags)Int32.Parse(mediaDBNode.Attributes[MEDIA_TYPE_FLAGS_ATTRIBUTE].Value);
                ArrayList locations = new ArrayList();
                ArrayList ids = new ArrayList();

                if (mediaDBNode.HasChildNodes == true)
                {
                    foreach (XmlNode childNode in mediaDBNode.ChildNodes)
                    {
                        if (childNode.HasChildNodes == true)
                        {
                            // Only the Pathes and Profiles children are read. Each Path text
                            // becomes a location on this device, and each Profile text becomes a
                            // profile id.
                            if (childNode.Name == PATHES_NODE)
                            {
                                foreach (XmlNode pathNode in childNode.ChildNodes)
                                {
                                    PathFileSystem path = new PathFileSystem(nodeDeviceIdComputer, pathNode.InnerText);
                                    locations.Add(new UniversalLocation(path));
                                }
                            }
                            else if (childNode.Name == PROFILES_NODE)
                            {
                                foreach (XmlNode profileNode in childNode.ChildNodes)
                                {
                                    DeviceProfileId profileId = new DeviceProfileId(profileNode.InnerText);
                                    ids.Add(profileId);
                                }
                            }
                        }
                    }
                }

                // The database is built only when LicensingManager.isFullGui() returns true or the
                // flags equal Video exactly; a combination that includes Video does not pass this
                // test.
                if (LicensingManager.isFullGui() || mediaType == MediaTypeFlags.Video)
                {
                    mediaDB = new MediaDBFileSystemCustom(displayName, id, nodeDeviceIdComputer,
                        mediaType, MediaDBEnvironment.computer, locations, ids);
                }
            }

            return mediaDB;
        }

        //============================================================
        // isEqual
        //------------------------------------------------------------
        private static bool isEqual(XmlNode mediaDBNode, MediaDBFileSystemCustom mediaDB)
        {
            bool isEqual = false;

            if (mediaDBNode != null)
            {
                // The id attribute must hold a valid GUID, otherwise the Guid constructor throws.
                Guid guid2Test = new Guid(mediaDBNode.Attributes[MEDIADB_ID_ATTRIBUTE].Value);
                isEqual = (guid2Test.CompareTo(mediaDB.ID.guid) == 0);
            }

            return isEqual;
        }
        
        //============================================================
        // getMediaDBFileSystemCustomNode
        //------------------------------------------------------------
        private static XmlNode getMediaDBFileSystemCustomNode(XmlNode customFoldersNode, MediaDBFileSystemCustom mediaDB)
        {
            XmlNode customFolderNodeFinal = null;

            if (customFoldersNode != null && customFoldersNode.HasChildNodes == true)
            {
                // Returns the first child whose id matches, or null when none matches.
                foreach (XmlNode customFolderNode in customFoldersNode.ChildNodes)
                {
                    if (isEqual(customFolderNode, mediaDB))
                    {
                        customFolderNodeFinal = customFolderNode;
                        break;
                    }
                }
            }
            return customFolderNodeFinal;
        }

        //============================================================
        // createMediaDBFileSystemCustomNode
        //------------------------------------------------------------
        private static XmlNode createMediaDBFileSystemCustomNode(MediaDBFileSystemCustom mediaDB, String folderNodeName)
        {
            XmlElement newMediaDBNode = xmlDoc.CreateElement(folderNodeName);
            
            // SetAttributeNode creates the attribute with no namespace and returns it, so its
            // Value can be set in the same statement. The casts require a DeviceIdComputer device
            // id and PathFileSystem locations.
            newMediaDBNode.SetAttributeNode(DEVICE_ID_ATTRIBUTE, "").Value = ((DeviceIdComputer)mediaDB.deviceId).systemId;
            newMediaDBNode.SetAttributeNode(MEDIADB_ID_ATTRIBUTE, "").Value = mediaDB.ID.guid.ToString();
            newMediaDBNode.SetAttributeNode(DISPLAYNAME_ATTRIBUTE, "").Value = mediaDB.getDisplayName();
            // Written in decimal so that Int32.Parse in createMediaDBFileSystemCustom reads it
            // back.
            newMediaDBNode.SetAttributeNode(MEDIA_TYPE_FLAGS_ATTRIBUTE, "").Value = ((int) mediaDB.getSupportedMediaTypes()).ToString("d");
            
            //generate Pathes Node
            XmlElement pathesNode = xmlDoc.CreateElement(PATHES_NODE);
            foreach (UniversalLocation location in mediaDB.locations)
            {
                XmlElement pathNode = xmlDoc.CreateElement(PATH_NODE);
                pathNode.InnerText = ((PathFileSystem)location.nativePath).devicePath;
                pathesNode.AppendChild(pathNode);
            }
            newMediaDBNode.AppendChild(pathesNode);
            //generate Profiles Node
            XmlElement profilesNode = xmlDoc.CreateElement(PROFILES_NODE);
            // An empty ProfileIDs list still writes an empty Profiles element.
            foreach (DeviceProfileId profileId in mediaDB.ProfileIDs)
            {
                XmlElement profileNode = xmlDoc.CreateElement(PROFILE_NODE);
                profileNode.InnerText = profileId.ToString();
                profilesNode.AppendChild(profileNode);
            }
            newMediaDBNode.AppendChild(profilesNode);

            return newMediaDBNode;
        }

        //============================================================
        // getProfileNode
        //------------------------------------------------------------
        private static XmlNode getProfileNode(XmlNode mediaDBFSCustomNode, DeviceProfileContext context, out bool remove)
        {
            XmlNode profileNode = null;
            // nodecount starts as the number of Profile elements and drops by one when the
            // context's profile is found. remove is true when it ends at zero or below, which
            // covers no profiles at all and a single matching profile.
            int nodecount = 0;
            try
            {
                XmlNode profilesNode = mediaDBFSCustomNode.SelectSingleNode(PROFILES_NODE);
                if (profilesNode != null)
                {
                    XmlNodeList profileNodes = profilesNode.SelectNodes(PROFILE_NODE);
                    if (profileNodes != null)
                    {
                        nodecount = profileNodes.Count;
                        if (nodecount > 0)
                        {
                            foreach (XmlNode iterNode in profileNodes)
                            {
                                DeviceProfileId profileId = new DeviceProfileId(iterNode.InnerText);
                                if (profileId.Equals(context.profileId))
                                {
                                    profileNode = iterNode;
                                    nodecount--;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            remove = (nodecount <= 0);
            return profileNode;
        }

        public static XmlNode getSettingsBranch(String branchId)
        {
            // A null or empty id returns null instead of the Settings node itself.
            if (branchId == null || branchId.Length == 0) return null;

            XmlNode branch = null;

            try
            {
                // For example, branchId "Window" queries "/SlingShot/Settings/Window". This method
                // never creates nodes, so a missing branch gives null.
                branch = xmlDoc.SelectSingleNode(SETTINGS_XPATH + branchId);
            }
            catch (XPathException) { }

            return branch;
        }

        public static void writeSettingsBranchValue(String branchId, String branchValue)
        {
            XmlNode settingsNode = null;

            try
            {
                settingsNode = getSettingsNode();

                if (settingsNode != null)
                {

                    // branchId serves both as a relative XPath and as the name of a new element,
                    // so it must be a plain element name for the two to match.
                    XmlNode branch = settingsNode.SelectSingleNode(branchId);
                    if (branch == null)
                    {
                        branch = xmlDoc.CreateNode(XmlNodeType.Element, branchId, string.Empty);
                        settingsNode.AppendChild(branch);
                    }

                    // Setting InnerText replaces any child content. The change stays in memory
                    // until saveConfig.
                    branch.InnerText = branchValue;
                }
            }
            catch (XPathException) { }
        }

        private static XmlNode getSettingsNode()
        {
            XmlNode settingsNode = null;

            try
            {
                settingsNode = xmlDoc.SelectSingleNode(SETTINGS_NODE);

                if (settingsNode == null)
                {
                    // Creating the section goes through createFoldersNode, which saves the file or
                    // rewrites it from the template.
                    settingsNode = createSettingsNode();
                }
            }
            catch (XPathException) { }

            return settingsNode;
        }

        private static XmlNode createSettingsNode()
        {
            return createFoldersNode(SETTINGS_NODE_NAME);
        }
    }
}
