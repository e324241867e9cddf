using System;

using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of a Windows Mobile phone: the Guid its device core reports.
	/// </summary>
	public class DeviceIdWinMobile : DeviceIdGeneric
	{
		private Guid m_ID;

		public DeviceIdWinMobile(Guid id)
		{
			m_ID = id;
		}

		public DeviceIdWinMobile(string id)
		{
			m_ID = new Guid(id);
		}

		public DeviceIdWinMobile(Serializer serializer)
		{
			m_ID = new Guid(serializer.reader.ReadString());
		}

		public Guid ID
		{
			get { return m_ID; }
		}

		/// <summary>
		/// Two ids of this kind compare by their Guid; ids of other kinds compare as the base does.
		/// </summary>
		public override int CompareTo( object obj )
		{
			DeviceIdWinMobile other = obj as DeviceIdWinMobile;
			if (other == null)
			{
				return base.CompareTo( obj );
			}
			return m_ID.CompareTo( other.m_ID );
		}

		public override void Serialize( Serializer serializer )
		{
			serializer.writer.Write( m_ID.ToString() );
		}

		public override string ToString()
		{
			return m_ID.ToString();
		}
	}
}
