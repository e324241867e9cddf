using System;

using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of a BREW phone: the device id its core reads, as text.
	/// </summary>
	public class DeviceIdBREW : DeviceIdGeneric
	{
		private string m_ID;

		public DeviceIdBREW(string id)
		{
			m_ID = id;
		}

		public DeviceIdBREW(Serializer serializer)
		{
			m_ID = serializer.reader.ReadString();
		}

		public string ID
		{
			get { return m_ID; }
		}

		/// <summary>
		/// Two ids of this kind compare by their text; ids of other kinds compare as the base does.
		/// </summary>
		public override int CompareTo( object obj )
		{
			DeviceIdBREW other = obj as DeviceIdBREW;
			if (other == null)
			{
				return base.CompareTo( obj );
			}
			return String.CompareOrdinal( m_ID, other.m_ID );
		}

		public override void Serialize( Serializer serializer )
		{
			serializer.writer.Write( m_ID );
		}

		public override string ToString()
		{
			return m_ID;
		}
	}
}
