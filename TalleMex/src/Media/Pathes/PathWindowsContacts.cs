/*
 * Represents a contacts folder by its path string, which is also its file name, its serialized
 * data and its sort key after the base comparison.
 */
using System;
using TalleMex.Util;

namespace TalleMex.Media.Pathes
{
    public class PathWindowsContacts : PathGeneric
    { 
        public string WindowsContactsPath;

        public PathWindowsContacts(DeviceManager.DeviceIdGeneric _deviceID, string path)
            : base(_deviceID)
        {
            WindowsContactsPath = path;
        }

        /// <summary>
        /// Returns the whole stored path, not its last segment.
        /// </summary>
        public override string GetFileName()
        {
            return WindowsContactsPath;
        }

        #region Serialize-Deserialize
        public PathWindowsContacts(Serializer serializer) : base(serializer) { Deserialize(serializer); }
        public void Deserialize(Serializer serializer)
        {
            WindowsContactsPath = serializer.reader.ReadString();
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.writer.Write(WindowsContactsPath);
        }

        #endregion //Serialize-Deserialize
        
        
        public override int CompareTo(object obj)
        {
            // When the base comparison ties, obj is cast and so must be a PathWindowsContacts.
            int rez = base.CompareTo(obj);
            if (rez == 0)
            {
                return WindowsContactsPath.CompareTo(((PathWindowsContacts)obj).WindowsContactsPath);
            }
            return rez;
        }
    }
}
