/*
 * Reads device capability definitions from the device configuration XML file. The file is loaded
 * on the first access to xmlDoc and then cached in a static field. getDeviceCapabilitiesFromConfig
 * finds the Tag element with a given id under /SlingShot/DeviceCapabilities and merges its audio,
 * video, picture, screen size, media format and location sections into a DeviceCapabilities
 * object, creating sub-objects that are missing. Numeric capabilities go through the
 * getCapabilityValue overloads, which read Minimum, Maximum, Default, list and DefaultIndex
 * elements. Media formats are built by reflection from classname attributes, and list sections are
 * combined with the existing lists by ProcessInheritType according to an inheritType attribute.
 */
namespace TalleMex.Util.Xml
{
    using System;
    using System.Collections;
    using System.Xml;
    using System.Globalization;

    using TalleMex.Engine;
    using TalleMex.Util;
    using TalleMex.Media.Formats.Codecs;
    using TalleMex.Capabilities;

    //============================================================
    // XMLDeviceConfig
    //============================================================
    public class XMLDeviceConfig
    {
        /// <summary>
        /// Resolved once, during static initialization, so later changes to the path source have no
        /// effect here.
        /// </summary>
        private static string DEVICECONFIG_FILE_NAME = PathGenerator.GetDeviceConfigPath();

        private static System.Text.Encoding encoding = System.Text.Encoding.UTF8;

        private XMLDeviceConfig() { }

        public static System.Text.Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        private const String SLINGSHOT_NODE_NAME = "SlingShot";

        private const String VIDEO_HEIGHT_ATTRIBUTE = "height";
        private const String VIDEO_WIDTH_ATTRIBUTE = "width";

        /// <summary>
        /// Cached document; stays null until the first xmlDoc access and is not reloaded
        /// afterwards.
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
        // loadConfig
        //------------------------------------------------------------
        private static void loadConfig()
        {
            // The new document is stored before Load. If the file is not well-formed, the
            // swallowed XmlException leaves an empty cached document: every XPath query then finds
            // nothing, and getDeviceCapabilitiesFromConfig returns false. Other exceptions, such
            // as a missing file, propagate, but the empty document stays cached.
            m_xmlDoc = new XmlDocument();
            try
            {
                m_xmlDoc.Load(DEVICECONFIG_FILE_NAME);
            }
            catch (XmlException) { }// ignore xml errors
        }

	/// <summary>
	/// Returns the value of a capability of the device tag with the given id.
	/// </summary>
	/// <param name="model">Id of the tag representing a device.</param>
	/// <param name="CapName">Name of capability to look for.</param>
	/// <param name="cap">Value of the capability.</param>
	/// <returns>true if found, false otherwise.</returns>
	//============================================================
	// getOneCap
	//------------------------------------------------------------
	private static bool getOneCap(string model, string CapName, ref String cap)
	{
	    // model and CapName are inserted into the XPath as they are; for example "X1" and
	    // "ScreenSize" give "/SlingShot/DeviceCapabilities/Tag[@id='X1']/ScreenSize". A quote in
	    // model makes the expression invalid.
	    string xpath = string.Format("/SlingShot/DeviceCapabilities/Tag[@id='{0}']/{1}", model, CapName);
	    XmlNode cNode = xmlDoc.SelectSingleNode(xpath);
	    if (cNode != null)
	    {
		// InnerText joins the text of all descendants, and cap is left unchanged when nothing
		// matches.
		cap = cNode.InnerText;
		return true;
	    }
	    return false;
	}


        //============================================================
        // getDeviceCapabilitiesFromConfig
        //------------------------------------------------------------
        /// <summary>
        /// Applies to devCap what the Tag element with the id configTag says: each capability
        /// value it names replaces the current one, ScreenSize replaces the screen size, and the
        /// format and location lists join the current ones as their inheritType says. Returns
        /// false, changing nothing, when the file has no such tag.
        /// </summary>
        public static bool getDeviceCapabilitiesFromConfig(object configTag, DeviceCapabilities devCap)
        {
            // configTag is formatted with ToString, and SelectSingleNode takes the first Tag in
            // document order if several share the id.
            string xpath = string.Format("/{0}/DeviceCapabilities/Tag[@id='{1}']", SLINGSHOT_NODE_NAME, configTag);
            XmlNode tagNode = xmlDoc.SelectSingleNode(xpath);
            if (tagNode == null)
            {
                return false;
            }

            // The XmlNode indexer returns the first child element with that name. A section is
            // created on devCap only when the file contains it, so absent sections leave devCap
            // untouched.
            XmlNode capNode = tagNode["AudioCapabilities"];
            if (capNode != null)
            {
                if (devCap.AudioCapabilities == null)
                    devCap.AudioCapabilities = new AudioCapabilities();
                getAudioCapabilities(capNode, devCap.AudioCapabilities);
            }

            capNode = tagNode["VideoCapabilities"];
            if (capNode != null)
            {
                if (devCap.VideoCapabilities == null)
                    devCap.VideoCapabilities = new VideoCapabilities();
                // Each value is read only when some form of it is present. Even so,
                // getCapabilityValue resets DefaultValue to MaxValue when no Default element is
                // given, so a section naming only a minimum still changes the default.
                if (hasCapabilityValue(capNode, "Bpp"))
                    getCapabilityValue(capNode, "Bpp", devCap.VideoCapabilities.Bpp);
                if (hasCapabilityValue(capNode, "Fps"))
                    getCapabilityValue(capNode, "Fps", devCap.VideoCapabilities.Fps);
                if (hasCapabilityValue(capNode, "Bitrate"))
                    getCapabilityValue(capNode, "Bitrate", devCap.VideoCapabilities.Bitrate);
                if (hasCapabilityValue(capNode, "Size"))
                    getCapabilityValue(capNode, "Size", devCap.VideoCapabilities.Size);
                // A video section may nest its own AudioCapabilities for the audio track, stored
                // in VideoCapabilities.Audio rather than in devCap.AudioCapabilities.
                XmlNode audioNode = capNode["AudioCapabilities"];
                if (audioNode != null)
                {
                    if (devCap.VideoCapabilities.Audio == null)
                        devCap.VideoCapabilities.Audio = new AudioCapabilities();
                    getAudioCapabilities(audioNode, devCap.VideoCapabilities.Audio);
                }
            }

            capNode = tagNode["PictureCapabilities"];
            if (capNode != null)
            {
                if (devCap.PictureCapabilities == null)
                    devCap.PictureCapabilities = new PictureCapabilities();
                if (hasCapabilityValue(capNode, "Size"))
                    getCapabilityValue(capNode, "Size", devCap.PictureCapabilities.Size);
                if (hasCapabilityValue(capNode, "Bpp"))
                    getCapabilityValue(capNode, "Bpp", devCap.PictureCapabilities.Bpp);
            }

            capNode = tagNode["ScreenSize"];
            if (capNode != null)
            {
                // The screen size is replaced outright and requires both width and height
                // attributes.
                devCap.ScreenSize = readPictureDimensions(capNode);
            }

            capNode = tagNode["SupportedMediaFormats"];
            if (capNode != null)
            {
                // Only element children become format objects; whitespace and comment nodes
                // directly under SupportedMediaFormats are skipped.
                ArrayList formats = new ArrayList();
                foreach (XmlNode formatNode in capNode.ChildNodes)
                {
                    if (formatNode.NodeType == XmlNodeType.Element)
                        formats.Add(GenerateObject(formatNode));
                }
                // Passed by ref so ProcessInheritType can replace the list stored in the field,
                // not just change its contents.
                ProcessInheritType(capNode.Attributes["inheritType"], ref devCap.SupportedMediaFormats, formats);
            }

            // A missing location section gives a null node, which getLocations ignores, so the
            // current list stays as it is.
            getLocations(tagNode["MusicLocations"], ref devCap.MusicLocations);
            getLocations(tagNode["PicturesLocations"], ref devCap.PicturesLocations);
            getLocations(tagNode["VideosLocations"], ref devCap.VideosLocations);

            return true;
        }

        /// <summary>
        /// Audio values use the element names BitRate, Channels and SampleRate, each with optional
        /// Minimum, Maximum and Default forms.
        /// </summary>
        private static void getAudioCapabilities(XmlNode capNode, AudioCapabilities value)
        {
            if (hasCapabilityValue(capNode, "BitRate"))
                getCapabilityValue(capNode, "BitRate", value.BitRate);
            if (hasCapabilityValue(capNode, "Channels"))
                getCapabilityValue(capNode, "Channels", value.Channels);
            if (hasCapabilityValue(capNode, "SampleRate"))
                getCapabilityValue(capNode, "SampleRate", value.SampleRate);
        }

        /// <summary>
        /// True when capNode names the value at all, as a list or a minimum, maximum or default.
        /// </summary>
        private static bool hasCapabilityValue(XmlNode capNode, String valueName)
        {
            // For example, valueName "Fps" matches Fps, MinimumFps, MaximumFps or DefaultFps; a
            // DefaultFpsIndex element alone does not count.
            return capNode[valueName] != null || capNode["Minimum" + valueName] != null ||
                capNode["Maximum" + valueName] != null || capNode["Default" + valueName] != null;
        }

        /// <summary>
        /// The device folders listed under listNode, one element each.
        /// </summary>
        private static void getLocations(XmlNode listNode, ref ArrayList current)
        {
            if (listNode != null)
            {
                ArrayList locations = new ArrayList();
                foreach (XmlNode node in listNode.ChildNodes)
                {
                    // Each element's InnerText is stored as one location string.
                    if (node.NodeType == XmlNodeType.Element)
                        locations.Add(node.InnerText);
                }
                // With no inheritType attribute the loaded list replaces the current one.
                ProcessInheritType(listNode.Attributes["inheritType"], ref current, locations);
            }
        }

        //============================================================
        // getCapability
        //------------------------------------------------------------
        private static bool getCapability(XmlNode modelNode, String capName, DeviceCapabilities devCap)
        {
            XmlNode capNode = (XmlElement)modelNode[capName];
            return false;
        }

        //============================================================
        // readPictureDimensions
        //------------------------------------------------------------
        private static PictureDimensions readPictureDimensions(XmlNode node)
        {
            // The node must carry numeric width and height attributes, for example width="176"
            // height="208". A missing attribute causes a NullReferenceException, and text that is
            // not a valid unsigned number makes UInt32.Parse throw.
            PictureDimensions picDim = new PictureDimensions();
            picDim.width = UInt32.Parse(node.Attributes[VIDEO_WIDTH_ATTRIBUTE].InnerText);
            picDim.height = UInt32.Parse(node.Attributes[VIDEO_HEIGHT_ATTRIBUTE].InnerText);
            return picDim;
        }

        //============================================================
        // getCapabilityValue
        //------------------------------------------------------------
        private static bool getCapabilityValue(XmlNode capNode, String valueName, PictureDimensionsCapability value)
        {
            // MinValue
            XmlElement minValueNode = (XmlElement)capNode["Minimum" + valueName];
            // Steps run in a fixed order: minimum, maximum, default, then the list, which
            // overrides minimum and maximum, then the default index. Each step can overwrite
            // values set by the earlier ones.
            if (minValueNode != null)
            {
                value.MinValue = readPictureDimensions(minValueNode);
            }

            // MaxValue
            XmlElement maxValueNode = (XmlElement)capNode["Maximum" + valueName];
            if (maxValueNode != null)
            {
                value.MaxValue = readPictureDimensions(maxValueNode);
            }

            // DefaultValue
            XmlElement defaultValueNode = (XmlElement)capNode["Default" + valueName];
            if (defaultValueNode != null)
            {
                value.DefaultValue = readPictureDimensions(defaultValueNode);
            }
            else
            {
                // With no Default element the default becomes MaxValue, either as just read or as
                // the object already held it.
                value.DefaultValue = value.MaxValue;
            }

            // Values
            XmlElement valuesNode = (XmlElement)capNode[valueName];
            if (valuesNode != null)
            {
                // The array has one slot per child node, and each child is read as a dimensions
                // element.
                value.Values = new PictureDimensions[valuesNode.ChildNodes.Count];

                for (int i = 0; i < valuesNode.ChildNodes.Count; ++i)
                {
                    XmlNode node = valuesNode.ChildNodes[i];
                    value.Values[i] = readPictureDimensions(node);
                }

                // The list is taken as ordered from smallest to largest: its first entry becomes
                // the minimum and its last the maximum. An empty list element makes Values[0]
                // throw.
                value.MinValue = value.Values[0];
                value.MaxValue = value.Values[value.Values.Length - 1];
            }

            // DefaultValueIndex
            XmlElement defaultValueIndexNode = (XmlElement)capNode["Default" + valueName + "Index"];
            if (defaultValueIndexNode != null)
            {
                value.DefaultValueIndex = UInt32.Parse(defaultValueIndexNode.InnerText);
                // The index refers to Values, which is the array the object already held when this
                // section has no list element.
                value.DefaultValue = value.Values[value.DefaultValueIndex];
            }
            else if (value.Values != null)
            {
                // With a list but no index, the last entry becomes the default. This overrides an
                // explicit Default element, so for sizes 128x96, 176x144 and 352x288 the default
                // is 352x288 at index 2.
                value.DefaultValueIndex = (UInt32)(value.Values.Length - 1);
                value.DefaultValue = value.Values[value.DefaultValueIndex];
            }

            return true;
        }


        //============================================================
        // getCapabilityValue
        //------------------------------------------------------------
        private static bool getCapabilityValue(XmlNode capNode, String valueName, UInt32Capability value)
        {
            // MinValue
            XmlElement minValueNode = (XmlElement)capNode["Minimum" + valueName];
            if (minValueNode != null)
            {
                // Same order of steps as the PictureDimensions overload, with each value parsed as
                // an unsigned integer under the current culture.
                value.MinValue = UInt32.Parse(minValueNode.InnerText);
            }

            // MaxValue
            XmlElement maxValueNode = (XmlElement)capNode["Maximum" + valueName];
            if (maxValueNode != null)
            {
                value.MaxValue = UInt32.Parse(maxValueNode.InnerText);
            }

            // DefaultValue
            XmlElement defaultValueNode = (XmlElement)capNode["Default" + valueName];
            if (defaultValueNode != null)
            {
                value.DefaultValue = UInt32.Parse(defaultValueNode.InnerText);
            }
            else
            {
                value.DefaultValue = value.MaxValue;
            }

            // Values
            XmlElement valuesNode = (XmlElement)capNode[valueName];
            if (valuesNode != null)
            {
                value.Values = new UInt32[valuesNode.ChildNodes.Count];

                for (int i = 0; i < valuesNode.ChildNodes.Count; ++i)
                {
                    XmlNode node = valuesNode.ChildNodes[i];
                    value.Values[i] = UInt32.Parse(node.InnerText);
                }

                // For example, Values 8, 16 and 24 give MinValue 8 and MaxValue 24, whatever the
                // Minimum and Maximum elements said.
                value.MinValue = value.Values[0];
                value.MaxValue = value.Values[value.Values.Length - 1];
            }

            // DefaultValueIndex
            XmlElement defaultValueIndexNode = (XmlElement)capNode["Default" + valueName + "Index"];
            if (defaultValueIndexNode != null)
            {
                value.DefaultValueIndex = UInt32.Parse(defaultValueIndexNode.InnerText);
                // DefaultValueIndex must be within Values, otherwise the array access throws.
                value.DefaultValue = value.Values[value.DefaultValueIndex];
            }
            else if (value.Values != null)
            {
                // Without an index element the last list entry becomes the default, so for 8, 16
                // and 24 that is index 2, value 24.
                value.DefaultValueIndex = (UInt32)(value.Values.Length - 1);
                value.DefaultValue = value.Values[value.DefaultValueIndex];
            }

            return true;
        }


        //============================================================
        // getCapabilityValue
        //------------------------------------------------------------
        private static bool getCapabilityValue(XmlNode capNode, String valueName, DoubleCapability value)
        {
            // The en-US culture makes "29.97" parse with a dot as the decimal separator, whatever
            // the machine's culture is.
            CultureInfo ci = new CultureInfo("en-US");

            // MinValue
            XmlElement minValueNode = (XmlElement)capNode["Minimum" + valueName];
            if (minValueNode != null)
            {
                value.MinValue = Double.Parse(minValueNode.InnerText, ci);
            }

            // MaxValue
            XmlElement maxValueNode = (XmlElement)capNode["Maximum" + valueName];
            if (maxValueNode != null)
            {
                value.MaxValue = Double.Parse(maxValueNode.InnerText, ci);
            }

            // DefaultValue
            XmlElement defaultValueNode = (XmlElement)capNode["Default" + valueName];
            if (defaultValueNode != null)
            {
                value.DefaultValue = Double.Parse(defaultValueNode.InnerText, ci);
            }
            else
            {
                value.DefaultValue = value.MaxValue;
            }

            // Values
            XmlElement valuesNode = (XmlElement)capNode[valueName];
            if (valuesNode != null)
            {
                value.Values = new double[valuesNode.ChildNodes.Count];

                for (int i = 0; i < valuesNode.ChildNodes.Count; ++i)
                {
                    XmlNode node = valuesNode.ChildNodes[i];
                    // Children that are not elements are skipped, but their slots remain in the
                    // array with the value 0.0 and still count in Length.
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        value.Values[i] = Double.Parse(node.InnerText, ci);
                    }
                }

                // The first and last slots become the minimum and maximum, even if those slots
                // hold 0.0 from skipped children.
                value.MinValue = value.Values[0];
                value.MaxValue = value.Values[value.Values.Length - 1];
            }

            // DefaultValueIndex
            XmlElement defaultValueIndexNode = (XmlElement)capNode["Default" + valueName + "Index"];
            if (defaultValueIndexNode != null)
            {
                value.DefaultValueIndex = UInt32.Parse(defaultValueIndexNode.InnerText);
                value.DefaultValue = value.Values[value.DefaultValueIndex];
            }
            else if (value.Values != null)
            {
                value.DefaultValueIndex = (UInt32)(value.Values.Length - 1);
                // For 15.0, 25.0 and 29.97 without an index element, DefaultValueIndex becomes 2
                // and DefaultValue becomes 29.97.
                value.DefaultValue = value.Values[value.DefaultValueIndex];
            }

            return true;
        }

        //============================================================
        // GenerateObject
        //------------------------------------------------------------
        private static Object GenerateObject(XmlNode node)
        {
            // Every node reached, including each descendant, needs a classname attribute, so
            // format elements may contain only elements that carry one.
            XmlAttribute attrib = node.Attributes["classname"];
            String className = attrib.InnerText;

            Object[] subobjs = new Object[node.ChildNodes.Count];
            for (int i = 0; i < node.ChildNodes.Count; ++i)
            {
                // Recursion goes depth-first: a leaf gets an empty argument array and so needs a
                // parameterless constructor, while a parent with two children gets a constructor
                // called with two objects in document order.
                subobjs[i] = GenerateObject(node.ChildNodes[i]);
            }

            //The child nodes must first be generated as instances;
            //they are passed to the constructor of this node's class.
            Type tObj = Type.GetType(className);
            // Type.GetType returns null for a name it cannot resolve, which needs an
            // assembly-qualified name outside the calling assembly and mscorlib.
            // Activator.CreateInstance then throws, and it throws MissingMethodException when no
            // constructor fits the argument types.
            Object generatedObj = Activator.CreateInstance(tObj, subobjs);

            return generatedObj;
        }

        //============================================================
        // ProcessInheritType
        //------------------------------------------------------------
        private static void ProcessInheritType(XmlAttribute inheritType, ref ArrayList current, ArrayList loaded)
        {
            // A missing attribute or a null current list means the loaded list is taken as it is.
            if (inheritType != null && current != null)
            {
                switch (inheritType.InnerText)
                {
                    //Append the loaded items to the current list.
                    case "unite":
                        // Adds in place to the existing list object, so other holders of that
                        // reference see the change; duplicates are kept.
                        current.AddRange(loaded);
                        break;
                    //Keep only the items that are in both lists.
                    case "intersect":
                        ArrayList arr = new ArrayList();
                        //step 1: put all loaded items that are also in the current list.
                        for(int i=0; i < loaded.Count; i++)
                        {
                            // IndexOf compares with Equals. For example, current [A, B, C] and
                            // loaded [C, A, D] give [C, A], ordered as in loaded.
                            int nIndex = current.IndexOf(loaded[i]);
                            if(nIndex >= 0) arr.Add(loaded[i]);
                        }
                        //step 2: put all current items that are in the loaded list and not added yet.
                        for(int i=0; i < current.Count; i++)
                        {
                            int nIndex = loaded.IndexOf(current[i]);
                            if(nIndex >= 0)
                            {
                                int nIndexArr = arr.IndexOf(current[i]);
                                if(nIndexArr < 0) arr.Add(current[i]);
                            }
                        }
                        // Unlike "unite", this assigns a new list, leaving the old list object
                        // unchanged.
                        current = arr;
                        break;
                    //Replace the current list with the loaded one.
                    case "override": default:
                        // Any unrecognized inheritType value is treated as "override".
                        current = loaded;
                        break;
                }
            }
            else
            {
                current = loaded;
            }
        }
    }
}
