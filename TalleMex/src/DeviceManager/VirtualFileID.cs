/*
 * Identifies a virtual file by a device ID plus a 64-bit number. CompareTo defines the ordering,
 * and Equals, the == and != operators and the relational operators all build on it, so equality
 * means both parts match.
 */
using System;

namespace TalleMex.DeviceManager
{
    public class VirtualFileID : IComparable
    {
        public ulong ID;

        public DeviceIdGeneric DeviceID;

        public VirtualFileID(DeviceIdGeneric deviceID, ulong id)
        {
            this.DeviceID = deviceID;
            this.ID = id;
        }

        public int CompareTo(object obj)
        {
            // A null argument sorts before every instance.
            if (obj == null)
            {
                return 1;
            }
            VirtualFileID virtualPath = obj as VirtualFileID;
            if (virtualPath == null)
            {
                // Objects of another type are ordered by the hash codes of the two runtime types,
                // never by their contents.
                return (this.GetType().GetHashCode().CompareTo(obj.GetType().GetHashCode()));
            }

            // Device ID decides first and ID only breaks ties: for the same device, IDs 9 and 3
            // give a positive result.
            int v = this.DeviceID.CompareTo(virtualPath.DeviceID);
            if (v != 0)
            {
                return v;
            }
            else
            {
                return (this.ID.CompareTo(virtualPath.ID));
            }
            
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public static bool operator ==(VirtualFileID left, VirtualFileID right)
        {
            // With a null side, only null == null is true, and Equals is not called.
            if ((object)left == null || (object)right == null)
            {
                return ((object)left == (object)right);
            }
            return left.Equals(right);
        }

        public static bool operator !=(VirtualFileID left, VirtualFileID right)
        {
            return !(left == right); 
        }
        public static bool operator >(VirtualFileID left, VirtualFileID right)
        {
            return (left.CompareTo(right) > 0);
        }
        public static bool operator >=(VirtualFileID left, VirtualFileID right)
        {
            return (left.CompareTo(right) >= 0);
        }
        public static bool operator <(VirtualFileID left, VirtualFileID right)
        {
            return (left.CompareTo(right) < 0);
        }
        public static bool operator <=(VirtualFileID left, VirtualFileID right)
        {
            return (left.CompareTo(right) <= 0);
        }
        public override bool Equals(object obj)
        {
            return (this.CompareTo(obj) == 0);
        }
    }
}
