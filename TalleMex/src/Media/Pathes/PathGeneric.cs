/*
 * Abstract base for a path identified by its device id and concrete type, supplying ordering,
 * equality, hashing and serialization. In this class, equality and every operator go through
 * CompareTo, so the file name takes no part in equality. Serialization stores only the device id.
 */
using System;
using TalleMex.Util;
using TalleMex.DeviceManager;
namespace TalleMex.Media.Pathes
{
	public abstract class PathGeneric:IComparable, IALTSerializable
	{
		#region device Id
		DeviceIdGeneric m_deviceID;
		public DeviceIdGeneric deviceID 
		{
			get{return m_deviceID;}
			set{m_deviceID=value;}
		}
		/// <summary>
		/// -1 marks the type hash as not yet computed; ClassID fills it on first use.
		/// </summary>
		int m_ClassID=-1;
		#endregion
		#region Constructor
		public PathGeneric(DeviceIdGeneric _deviceID) 
		{
			deviceID=_deviceID;
		}
		public override string ToString()
		{
			return string.Format("{0}:devId=\"{1}\";file=\"{2}\"",GetType(),deviceID,GetFileName());
		}
		#endregion
		#region ID
		int ClassID
		{
			get{
				if (m_ClassID==-1) 
				{
					m_ClassID=GetType().FullName.GetHashCode();
				}
				return m_ClassID;
			}
		}
		#endregion
		#region pahe comparation
		public abstract string GetFileName();
		public virtual int CompareTo(object obj)
		{		
			if (obj==null) return 1;
			// Orders by device id first; the type hash only breaks ties.
			int ret=m_deviceID.CompareTo((obj as PathGeneric).m_deviceID);
			if (ret!=0) return ret;
			ret= ClassID.CompareTo(((PathGeneric)obj).ClassID);
			return ret;
		}
		public override int GetHashCode()
		{		
			// Hashes the same two values CompareTo compares, with a null device id counted as 0.
			return ClassID ^ (m_deviceID==null ? 0 : m_deviceID.GetHashCode());
		}
		#endregion

		#region operators
		public static bool operator ==(PathGeneric left, PathGeneric right)
		{
			if (((object) left == null) || ((object) right == null))
			{
				return ((object) left == (object) right);
			}
			return (left.Equals(right));
		}

		public static bool operator !=(PathGeneric left, PathGeneric right)
		{
			return !(left == right);
		}
		public static bool operator >(PathGeneric left, PathGeneric right)
		{
			return left.CompareTo(right)>0;
		}
		public static bool operator >=(PathGeneric left, PathGeneric right)
		{
			return left.CompareTo(right)>=0;
		}

		public static bool operator <(PathGeneric left, PathGeneric right)
		{
			return left.CompareTo(right)<0;
		}
		public static bool operator <=(PathGeneric left, PathGeneric right)
		{
			return left.CompareTo(right)<=0;
		}
		
		public override bool Equals(object obj)
		{
			return CompareTo(obj)==0;
		}
		#endregion

		public PathGeneric(Serializer serializer)
		{
			// Reads the device id that Serialize writes.
			deviceID=(DeviceIdGeneric)serializer.Deserialize();
		}

		public virtual void Serialize(Serializer serializer)
		{	
			serializer.Serialize(deviceID);
		}
	}
}
