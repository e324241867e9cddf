/*
 * Detached copy of a media group's settings: the group id, display name, source and target media
 * DB ids, media type flags and group type. It can be built from a MediaGroupContext or from
 * another MediaGroup. Because its fields are assigned copies, its setters change only this object
 * and not the context it came from.
 */
using System;

using TalleMex.Util;
using TalleMex.Util.Xml;
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.MediaGroups
{
    public class MediaGroup : ICloneable
    {
        /// <summary>
        /// The group type is not included in the text.
        /// </summary>
        public override string ToString()
        {
            return String.Format("groupId={0} dislayName={1} sourceDBId={2} targetDBId={3} mediaTypeFlags={4}",
                m_groupId.ToString(), m_displayName, m_sourceDBId, m_targetDBId, m_mediaTypeFlags);
        }

        /// <summary>
        /// displayName is read through the context's getter, which turns a null name into an empty
        /// string.
        /// </summary>
        public MediaGroup(MediaGroupContext group)
        {
            m_groupId = group.groupId;
            m_displayName = group.displayName;
            m_sourceDBId = group.sourceDBId;
            m_targetDBId = group.targetDBId;
            m_mediaTypeFlags = group.mediaTypeFlags;
            m_mediaGroupType = group.mediaGroupType;
        }

        public MediaGroup(MediaGroup group)
        {
            m_groupId = group.groupId;
            m_displayName = group.displayName;
            m_sourceDBId = group.sourceDBId;
            m_targetDBId = group.targetDBId;
            m_mediaTypeFlags = group.mediaTypeFlags;
            m_mediaGroupType = group.mediaGroupType;
        }

        public MediaGroupType mediaGroupType
        {
            get { return m_mediaGroupType; }
            set { m_mediaGroupType = value; }
        }

        public MediaGroupId groupId
        {
            get { return m_groupId; }
            set { m_groupId = value; }
        }

        public string displayName
        {
            get { return m_displayName; }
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
        /// Copies through the copy constructor, which assigns each of the six fields.
        /// </summary>
        public object Clone()
        {
            return new MediaGroup(this);
        }

        private MediaGroupId m_groupId;
        private string m_displayName;
        private MediaDBId m_sourceDBId;
        private MediaDBId m_targetDBId;
        private MediaTypeFlags m_mediaTypeFlags;
        private MediaGroupType m_mediaGroupType;
    }
}
