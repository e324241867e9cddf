using System;

using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of a BlackBerry phone, as its device core reports it.
	/// </summary>
	public class DeviceIdBlackBerry : DeviceIdGeneric
	{
		private string m_ID;

		public DeviceIdBlackBerry(string id)
		{
			m_ID = id;
		}

		public DeviceIdBlackBerry(Serializer serializer)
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
			DeviceIdBlackBerry other = obj as DeviceIdBlackBerry;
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
