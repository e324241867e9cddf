/*
 * Path to a MAPI folder, kept as store ID, folder ID and display name, and convertible to and from
 * the _MapiFolderInfo structure. Serialize writes the three strings after the base data in the
 * order store, folder, name. Deserialize must read them in that same order, because PathMAPIItem
 * nests this layout inside its own.
 */
#region

using TalleMex.DeviceManager;
using TalleMex.Util;
using MapiDotNet;
using System;
using TalleMex.Media.ApiManagers;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathMAPIFolder : PathGeneric {
        public string StoreID = string.Empty;
        public string FolderID = string.Empty;
        public string FolderName = string.Empty;

        public PathMAPIFolder(DeviceIdGeneric _deviceID, string sessionName, string storeID, string folderID,
                              string folderName) : base(_deviceID) {
            StoreID = storeID;
            FolderID = folderID;
            FolderName = folderName;
        }

        public PathMAPIFolder(DeviceIdGeneric _deviceID, _MapiFolderInfo folderInfo) : base(_deviceID) {
            StoreID = folderInfo.storeID;
            FolderID = folderInfo.folderID;
            FolderName = folderInfo.folderName;
        }

        public override string GetFileName() { return FolderName; }

        /// <summary>
        /// Builds a new structure from the three stored strings, the reverse of the _MapiFolderInfo
        /// constructor. PathMAPIItem.GetItemInfo uses it for the folder part.
        /// </summary>
        public _MapiFolderInfo GetFolderInfo() {
            _MapiFolderInfo result = new _MapiFolderInfo();
            result.folderID = FolderID;
            result.folderName = FolderName;
            result.storeID = StoreID;
            return result;
        }

        public PathMAPIFolder(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) {
            StoreID = serializer.reader.ReadString();
            FolderID = serializer.reader.ReadString();
            FolderName = serializer.reader.ReadString();
        }


        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            serializer.writer.Write(StoreID);
            serializer.writer.Write(FolderID);
            serializer.writer.Write(FolderName);
        }

        /// <summary>
        /// With equal base data, store IDs are compared first and folder IDs only when stores
        /// match, both through MAPIManager.compareEntryIds. FolderName takes no part, so two paths
        /// differing only in name compare equal. The argument is assumed to be a PathMAPIFolder.
        /// </summary>
        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0) {
                PathMAPIFolder p = obj as PathMAPIFolder;
                int tmpCmp = MAPIManager.compareEntryIds(StoreID, p.StoreID);
                if (tmpCmp == 0)
                    return MAPIManager.compareEntryIds(FolderID, p.FolderID);
                else
                    return tmpCmp;
            }

            return cmp;
        }
    }
}
