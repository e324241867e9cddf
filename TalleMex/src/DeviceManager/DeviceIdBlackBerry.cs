using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of a BlackBerry phone, as its device core reports it.
	/// </summary>
	public class DeviceIdBlackBerry : DeviceIdText
	{
		public DeviceIdBlackBerry(string id) : base(id)
		{
		}

		public DeviceIdBlackBerry(Serializer serializer) : base(serializer)
		{
		}
	}
}
