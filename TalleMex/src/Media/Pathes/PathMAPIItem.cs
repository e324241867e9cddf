/*
 * Path to a single MAPI item, made of its folder path, item ID and display name, with conversion
 * to and from _MapiItemInfo. Serialize nests the folder's full serialized form, its base data
 * included, between this path's base data and the item strings. For that reason Deserialize
 * rebuilds the folder first through the PathMAPIFolder serializer constructor. Comparison orders
 * by base data, then folder, then item ID.
 */
#region

using MapiDotNet;
using TalleMex.DeviceManager;
using TalleMex.Util;
using System;
using TalleMex.Media.ApiManagers;

#endregion

namespace TalleMex.Media.Pathes {
    public class PathMAPIItem : PathGeneric {
        public PathMAPIFolder FolderPath;
        public string ItemID;
        string m_ItemName = "";

        /// <summary>
        /// A null name is stored as an empty string, so GetFileName and Serialize never receive
        /// null from here.
        /// </summary>
        public string ItemName {
            set {
                if (value == null)
                    m_ItemName = "";
                else
                    m_ItemName = value;
            }
            get { return m_ItemName; }
        }

        public PathMAPIItem(DeviceIdGeneric _deviceID, PathMAPIFolder folderPath, string itemID, string itemName)
            : base(_deviceID) {
            FolderPath = folderPath;
            ItemID = itemID;
            ItemName = itemName;
        }

        public PathMAPIItem(DeviceIdGeneric _deviceID, _MapiItemInfo itemInfo) : base(_deviceID) {
            FolderPath = new PathMAPIFolder(_deviceID, itemInfo.folder);
            ItemID = itemInfo.itemID;
            ItemName = itemInfo.itemName;
        }

        public override string GetFileName() { return ItemName; }

        public _MapiItemInfo GetItemInfo() {
            _MapiItemInfo result = new _MapiItemInfo();
            result.folder = FolderPath.GetFolderInfo();
            result.itemID = ItemID;
            result.itemName = ItemName;
            return result;
        }

        /// <summary>
        /// The base constructor consumes this path's base data; Deserialize then reads the nested
        /// folder, the item ID and the name in the order Serialize wrote them.
        /// </summary>
        public PathMAPIItem(Serializer serializer) : base(serializer) { Deserialize(serializer); }

        public void Deserialize(Serializer serializer) {
            FolderPath = new PathMAPIFolder(serializer);
            ItemID = serializer.reader.ReadString();
            ItemName = serializer.reader.ReadString();
        }


        public override void Serialize(Serializer serializer) {
            base.Serialize(serializer);
            FolderPath.Serialize(serializer);
            serializer.writer.Write(ItemID);
            serializer.writer.Write(ItemName);
        }

        /// <summary>
        /// Folder comparison covers the folder's own base data, store ID and folder ID. Item IDs go
        /// through MAPIManager.compareEntryIds only when folders match, and ItemName is ignored.
        /// </summary>
        public override int CompareTo(object obj) {
            int cmp = base.CompareTo(obj);

            if (cmp == 0) {
                PathMAPIItem p = obj as PathMAPIItem;
                int tmpCmp = FolderPath.CompareTo(p.FolderPath);
                if (tmpCmp == 0)
                    return MAPIManager.compareEntryIds(ItemID, p.ItemID);
                else
                    return tmpCmp;
            }

            return cmp;
        }
    }
}
