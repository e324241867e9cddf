using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of a Symbian phone: its serial number.
	/// </summary>
	public class DeviceIdSymbian : DeviceIdText
	{
		public DeviceIdSymbian(string id) : base(id)
		{
		}

		public DeviceIdSymbian(Serializer serializer) : base(serializer)
		{
		}
	}
}
