using System;

using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of the computer the program runs on: the local computer identifier.
	/// </summary>
	public class DeviceIdComputer : DeviceIdGeneric
	{
		private string m_ID;

		public DeviceIdComputer(string id)
		{
			m_ID = id;
		}

		public DeviceIdComputer(Serializer serializer)
		{
			m_ID = serializer.reader.ReadString();
		}

		public string ID
		{
			get { return m_ID; }
		}

		/// <summary>
		/// The identifier as written to and read back from the folder library settings.
		/// </summary>
		public string systemId
		{
			get { return m_ID; }
		}

		/// <summary>
		/// Two ids of this kind compare by their text; ids of other kinds compare as the base does.
		/// </summary>
		public override int CompareTo( object obj )
		{
			DeviceIdComputer other = obj as DeviceIdComputer;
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
