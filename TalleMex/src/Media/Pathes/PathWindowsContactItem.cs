/*
 * Identifies one contact entry by ID, name, file path and index, on top of the base device ID. It
 * converts to and from _WindowsContactInfo and serializes all four values after the base data.
 * Only the ID takes part in ordering.
 */
using System;
using WindowsContactsDotNet;
using TalleMex.Util;

namespace TalleMex.Media.Pathes
{
    public class PathWindowsContactItem : PathGeneric
    {
        public string ItemName;
        public string ItemID;
        public string FilePath;
        /// <summary>
        /// Stays -1 when the path is built from the device ID alone.
        /// </summary>
        public int ItemIndex = -1;
         

        /// <summary>
        /// Leaves the string fields null and the index at -1 for the caller to fill.
        /// </summary>
        public PathWindowsContactItem(DeviceManager.DeviceIdGeneric _deviceID)
            : base(_deviceID)
        { 
        }

        public PathWindowsContactItem(DeviceManager.DeviceIdGeneric _deviceID, _WindowsContactInfo path)
            : base(_deviceID)
        {
            this.ItemName = path.itemName;
            this.ItemID = path.itemID;
            this.ItemIndex = path.itemIndex;
            this.FilePath = path.filePath;

        }
        
         

        public override string GetFileName()
        {
            return ItemName;
        }

       

        public _WindowsContactInfo GetItemInfo()
        {
            _WindowsContactInfo itemInfo = new _WindowsContactInfo();
            itemInfo.itemID = ItemID;
            itemInfo.itemName = ItemName;
            itemInfo.itemIndex = ItemIndex;
            itemInfo.filePath = FilePath;
            return itemInfo;
        }


        #region Serialize-Deserialize
        public PathWindowsContactItem(Serializer serializer) : base(serializer) { Deserialize(serializer); }
        /// <summary>
        /// Runs after the base constructor has read its part, so the stream is already past the
        /// base data.
        /// </summary>
        public void Deserialize(Serializer serializer)
        {
            ItemID = serializer.reader.ReadString();
            ItemName = serializer.reader.ReadString();
            FilePath = serializer.reader.ReadString();
            ItemIndex = serializer.reader.ReadInt32();
        }

        /// <summary>
        /// Writes id, name, file path and index in that order, matching Deserialize.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.writer.Write(ItemID);
            serializer.writer.Write(ItemName);
            serializer.writer.Write(FilePath);
            serializer.writer.Write(ItemIndex);
        }

        #endregion //Serialize-Deserialize
        
        
        public override int CompareTo(object obj)
        {
            int rez = base.CompareTo(obj);
            if (rez == 0)
            {                
                // Only ItemID breaks base ties, using string CompareTo. Name, file path and index
                // do not affect the order.
                return ItemID.CompareTo(((PathWindowsContactItem)obj).ItemID);
            }
            return rez;
        }
    }
}
