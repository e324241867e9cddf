using System;

using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Base of the device ids that are a text (phones of most kinds, the computer): it keeps,
	/// compares, writes and prints the text.
	/// </summary>
	public abstract class DeviceIdText : DeviceIdGeneric
	{
		private string m_ID;

		protected DeviceIdText(string id)
		{
			m_ID = id;
		}

		protected DeviceIdText(Serializer serializer)
		{
			m_ID = serializer.reader.ReadString();
		}

		public string ID
		{
			get { return m_ID; }
		}

		/// <summary>
		/// Two ids of one kind compare by their text; ids of other kinds compare as the base does.
		/// </summary>
		public override int CompareTo( object obj )
		{
			if (obj == null || obj.GetType() != GetType())
			{
				return base.CompareTo( obj );
			}
			return String.CompareOrdinal( m_ID, ((DeviceIdText)obj).m_ID );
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
