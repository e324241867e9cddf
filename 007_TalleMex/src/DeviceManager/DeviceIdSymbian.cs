using System;

using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of a Symbian phone: its serial number.
	/// </summary>
	public class DeviceIdSymbian : DeviceIdGeneric
	{
		private string m_ID;

		public DeviceIdSymbian(string id)
		{
			m_ID = id;
		}

		public DeviceIdSymbian(Serializer serializer)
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
			DeviceIdSymbian other = obj as DeviceIdSymbian;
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
