/*
 * Identifies one WAB entry as a path by its entry ID and name, on top of the device ID that
 * PathGeneric handles. It converts to and from the _WabItemInfo structure and serializes both
 * strings after the base data. Ordering defers to the base comparison first and then to
 * WABManager's entry ID comparison.
 */
using System;
using TalleMex.Media.ApiManagers;
using MapiDotNet;
using TalleMex.Util;

namespace TalleMex.Media.Pathes
{
    public class PathWABItem : PathGeneric
    {
        public string ItemID;
        public string ItemName;

        public PathWABItem(DeviceManager.DeviceIdGeneric _deviceID, string itemID, string itemName)
            : base(_deviceID)
        {
            this.ItemID = itemID;
            this.ItemName = itemName;
        }

        public PathWABItem(DeviceManager.DeviceIdGeneric _deviceID, _WabItemInfo itemInfo)
            : base(_deviceID)
        {
            ItemID = itemInfo.itemID;
            ItemName = itemInfo.itemName;
        } 


        /// <summary>
        /// The name, not the ID, serves as the file name, for example in
        /// MediaCollection.RelativePath.
        /// </summary>
        public override string GetFileName()
        {
            return ItemName;
        }

       

        public _WabItemInfo GetItemInfo()
        {
            _WabItemInfo itemInfo = new _WabItemInfo();
            itemInfo.itemID = ItemID;
            itemInfo.itemName = ItemName;
            return itemInfo;
        }



        #region Serialize-Deserialize
        /// <summary>
        /// The base constructor reads its own fields first; Deserialize then reads the ID and name
        /// in the order Serialize writes them.
        /// </summary>
        public PathWABItem(Serializer serializer) : base(serializer) { Deserialize(serializer); }
        public void Deserialize(Serializer serializer)
        {
            ItemID = serializer.reader.ReadString();
            ItemName = serializer.reader.ReadString();
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.writer.Write(ItemID);
            serializer.writer.Write(ItemName);
        }

        #endregion //Serialize-Deserialize
        
        
        public override int CompareTo(object obj)
        {
            int rez = base.CompareTo(obj);
            if (rez == 0)
            {
                PathWABItem path = obj as PathWABItem;
                // Paths that tie in the base comparison are ordered by their IDs only; names play
                // no part.
                return WABManager.compareEntryIds(ItemID, path.ItemID);
            }
            return rez;
        }
    }
}
