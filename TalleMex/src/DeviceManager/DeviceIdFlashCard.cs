using System;

using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of a flash drive: the serial number of its volume.
	/// </summary>
	public class DeviceIdFlashCard : DeviceIdGeneric
	{
		private uint m_ID;

		public DeviceIdFlashCard(uint id)
		{
			m_ID = id;
		}

		public DeviceIdFlashCard(Serializer serializer)
		{
			m_ID = serializer.reader.ReadUInt32();
		}

		public uint ID
		{
			get { return m_ID; }
		}

		/// <summary>
		/// Two ids of this kind compare by their serial number; ids of other kinds compare as the
		/// base does.
		/// </summary>
		public override int CompareTo( object obj )
		{
			DeviceIdFlashCard other = obj as DeviceIdFlashCard;
			if (other == null)
			{
				return base.CompareTo( obj );
			}
			return m_ID.CompareTo( other.m_ID );
		}

		public override void Serialize( Serializer serializer )
		{
			serializer.writer.Write( m_ID );
		}

		public override string ToString()
		{
			return m_ID.ToString();
		}
	}
}
