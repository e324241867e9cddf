using System;

namespace TalleMex.Engine.DeviceProfiles
{
    public class DeviceProfileId : IComparable
    {
        /// <summary>
        /// The one Guid behind every comparison, equality check, hash and text form of the id.
        /// </summary>
        private Guid m_GUID;

        public DeviceProfileId()
        {
            // Each new id gets a fresh random Guid, so two ids made this way compare unequal.
            m_GUID = Guid.NewGuid();
        }

        /// <summary>
        /// Reads back the text that ToString wrote.
        /// </summary>
        public DeviceProfileId(string guid)
        {
            // Parses text in any format the Guid constructor accepts, including the default form
            // ToString writes, and yields an id equal to the one written.
            m_GUID = new Guid(guid);
        }

        public int CompareTo(object obj)
        {
            // Ordering follows Guid.CompareTo, not the order in which ids were made.
            return m_GUID.CompareTo(((DeviceProfileId)obj).m_GUID);
        }

        #region Overrides

        public override string ToString()
        {
            return m_GUID.ToString();
        }

        public override int GetHashCode()
        {
            // Equal Guids print the same text, so ids that Equals treats as equal get equal
            // hashes.
            return ToString().GetHashCode();
        }

        #endregion

        #region Operator Overrides

        public static bool operator ==(DeviceProfileId left, DeviceProfileId right)
        {
            if((object)left == null || (object)right == null)
            {
                // Two nulls count as equal; one null against an id counts as unequal.
                return (object)left == (object)right;
            }

            return left.Equals(right);
        }

        public static bool operator !=(DeviceProfileId left, DeviceProfileId right)
        {
            return !(left == right);
        }

        public static bool operator >(DeviceProfileId left, DeviceProfileId right)
        {
            // Each ordering operator defers to CompareTo on the left operand.
            return left.CompareTo(right) > 0;
        }

        public static bool operator >=(DeviceProfileId left, DeviceProfileId right)
        {
            return left.CompareTo(right) >= 0;
        }

        public static bool operator <(DeviceProfileId left, DeviceProfileId right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator <=(DeviceProfileId left, DeviceProfileId right)
        {
            return left.CompareTo(right) <= 0;
        }

        #endregion

        #region Base Overrides

        public override bool Equals(object obj)
        {
            // Equality means a zero comparison, so it agrees with the ordering operators.
            return CompareTo(obj) == 0;
        }

        #endregion
    }
}
