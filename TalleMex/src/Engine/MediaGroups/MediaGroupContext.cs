/*
 * Stored form of a media group: the id, display name, source and target media DB ids, media type
 * flags and group type, written and read through Serializer. It can also save the media lists of
 * the source and target databases, which it looks up through DeviceManager.
 */
using System;

using TalleMex.Util;
using TalleMex.Util.Xml;
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.MediaGroups
{
    public class MediaGroupContext : IALTSerializable
    {
        /// <summary>
        /// A group starts as UserChoiced unless Deserialize or the setter assigns another type.
        /// </summary>
        MediaGroupType m_groupType = MediaGroupType.UserChoiced;
        public MediaGroupType mediaGroupType { get { return m_groupType; } set { m_groupType = value; } }

        public override string ToString()
        {
            return String.Format("groupId={0} dislayName={1} sourceDBId={2} targetDBId={3} mediaTypeFlags={4}",
                m_groupId.ToString(), m_displayName, m_sourceDBId, m_targetDBId, m_mediaTypeFlags);
        }

        public MediaGroupContext()
        {
        }

        public MediaGroupContext(Serializer serializer)
        {
            Deserialize(serializer);
        }

        public MediaGroupId groupId
        {
            get { return m_groupId; }
            set { m_groupId = value; }
        }

        public string displayName
        {
            // A null name is replaced by an empty string on first read, so Serialize, which reads
            // through this getter, never writes null.
            get
            {
                if (m_displayName == null)
                    m_displayName = "";
                return m_displayName;
            }
            set { m_displayName = value; }
        }

        public MediaDBId sourceDBId
        {
            get { return m_sourceDBId; }
            set { m_sourceDBId = value; }
        }

        public MediaDBId targetDBId
        {
            get { return m_targetDBId; }
            set { m_targetDBId = value; }
        }

        public MediaTypeFlags mediaTypeFlags
        {
            get { return m_mediaTypeFlags; }
            set { m_mediaTypeFlags = value; }
        }


        /// <summary>
        /// The field order is the binary format and must match Deserialize: id, name, source id,
        /// target id, flags as an Int32, then group type as an Int32.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Serialize(m_groupId);
            serializer.writer.Write(displayName);
            serializer.Serialize(m_sourceDBId);
            serializer.Serialize(m_targetDBId);
            int _val = (int)m_mediaTypeFlags;
            serializer.writer.Write(_val);
            _val = (int)m_groupType;
            serializer.writer.Write(_val);
        }

        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them.
        /// </summary>
        public void Deserialize(Serializer serializer)
        {
            m_groupId = (MediaGroupId)serializer.Deserialize();
            displayName = serializer.reader.ReadString();
            m_sourceDBId = (MediaDBId)serializer.Deserialize();
            m_targetDBId = (MediaDBId)serializer.Deserialize();
            m_mediaTypeFlags = (MediaTypeFlags)serializer.reader.ReadInt32();
            m_groupType = (MediaGroupType)serializer.reader.ReadInt32();
        }

        /// <summary>
        /// Saves the media lists of both the source and the target database, and tries the target
        /// even when the source is missing or fails. The result is true only when both databases
        /// exist and both saves return true; for example, a missing source gives false even if the
        /// target saved. Both calls share one ExceptionList, which is not returned.
        /// </summary>
        public bool saveMediaLists()
        {
            bool ok = false;
            bool cok = false;

            TalleMex.Media.MediaDBs.MediaDBGeneric db =
                TalleMex.DeviceManager.DeviceManager.Instance.GetMediaDB(sourceDBId);
            TalleMex.Media.Exceptions.ExceptionList ex = null;
            if (db != null)
                ok = db.saveMediaLists(ref ex);

            db = TalleMex.DeviceManager.DeviceManager.Instance.GetMediaDB(targetDBId);
            if (db != null)
                cok = db.saveMediaLists(ref ex);

            if (ok)
                return cok;

            return false;
        }

        private MediaGroupId m_groupId;
        private string m_displayName;
        private MediaDBId m_sourceDBId;
        private MediaDBId m_targetDBId;
        private MediaTypeFlags m_mediaTypeFlags;
    }
}
