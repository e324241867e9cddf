/*
 * Identifies a database entry by a new random GUID paired with a device id. It serialises both and
 * orders ids by GUID first, then by device id.
 */
using System;
using TalleMex.Util;
using TalleMex.DeviceManager;

namespace TalleMex.Media.IDS
{
	public partial class MediaDBId : TalleMex.Util.IALTSerializable, System.IComparable
	{
		private Guid m_guid;
		private DeviceIdGeneric m_deviceId;


		public System.Guid guid {
			get { return m_guid; }
		}

		public DeviceIdGeneric deviceId {
			get { return m_deviceId; }
		}

		public MediaDBId(DeviceIdGeneric _deviceId)
		{
			m_guid = System.Guid.NewGuid();
			m_deviceId = _deviceId;
		}


		public MediaDBId(Serializer serializer)
		{
			Deserialize(serializer);
		}


		public void Serialize(Serializer serializer)
		{
			// The GUID is written as its string form before the device id, and reading must follow
			// the same order.
			serializer.writer.Write(m_guid.ToString());
			serializer.Serialize(m_deviceId);
		}

		public int CompareTo(object obj)
		{
			// Anything that is not a MediaDBId, null included, yields 1, so this id sorts after
			// it.
			int res = 1;

			MediaDBId mdbId = obj as MediaDBId;
			if (mdbId != null)
			{
				res = m_guid.CompareTo(mdbId.m_guid);
				if (res == 0)
					res = m_deviceId.CompareTo(mdbId.m_deviceId);
			}
			return res;
		}

	}

}
