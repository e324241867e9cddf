using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of a PELRINOR phone, as its device core reports it.
	/// </summary>
	public class DeviceIdPELRINOR : DeviceIdText
	{
		public DeviceIdPELRINOR(string id) : base(id)
		{
		}

		public DeviceIdPELRINOR(Serializer serializer) : base(serializer)
		{
		}
	}
}
