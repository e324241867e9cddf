using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of a BREW phone: the device id its core reads, as text.
	/// </summary>
	public class DeviceIdBREW : DeviceIdText
	{
		public DeviceIdBREW(string id) : base(id)
		{
		}

		public DeviceIdBREW(Serializer serializer) : base(serializer)
		{
		}
	}
}
