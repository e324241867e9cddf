using System;
using TalleMex.Util;
using TalleMex.DeviceManager;

namespace TalleMex.Media.IDS
{
	public partial class MediaDBId
	{
		/// <summary>
		/// A fixed id: the guid text names the kind of library, the device id where it lives.
		/// </summary>
		public MediaDBId(string guid, DeviceIdGeneric _deviceId)
		{
			m_guid = new System.Guid(guid);
			m_deviceId = _deviceId;
		}

		public void Deserialize(Serializer serializer)
		{
			m_guid = new System.Guid(serializer.reader.ReadString());
			m_deviceId = (DeviceIdGeneric)serializer.Deserialize();
		}
	}
}
