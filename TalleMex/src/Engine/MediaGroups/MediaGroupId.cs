/*
 * Identifies a media group by a Guid that is written and read back as its text form, so an id
 * survives serialization unchanged and new ids differ from all earlier ones.
 */
using System;

using TalleMex.Util;

namespace TalleMex.Engine.MediaGroups
{
    /// <summary>
    /// Identifies a media group of a profile; a new id is a new Guid.
    /// </summary>
    public class MediaGroupId : IComparable, IALTSerializable
    {
        private Guid m_ID;

        public MediaGroupId()
        {
            m_ID = Guid.NewGuid();
        }

        public MediaGroupId(Serializer serializer)
        {
            m_ID = new Guid(serializer.reader.ReadString());
        }

        public void Serialize(Serializer serializer)
        {
            serializer.writer.Write(m_ID.ToString());
        }

        public int CompareTo(object obj)
        {
            // obj must be a MediaGroupId: the cast throws for any other type and a null obj throws
            // too, so Equals follows both rules.
            return m_ID.CompareTo(((MediaGroupId)obj).m_ID);
        }

        public override string ToString()
        {
            return m_ID.ToString();
        }

        public override int GetHashCode()
        {
            // Hashes the text form, so ids with equal Guids, which Equals treats as equal, always
            // hash alike.
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }
    }
}
