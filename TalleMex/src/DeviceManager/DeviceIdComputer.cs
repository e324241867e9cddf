using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	/// <summary>
	/// Id of the computer the program runs on: the local computer identifier.
	/// </summary>
	public class DeviceIdComputer : DeviceIdText
	{
		public DeviceIdComputer(string id) : base(id)
		{
		}

		public DeviceIdComputer(Serializer serializer) : base(serializer)
		{
		}

		/// <summary>
		/// The identifier as written to and read back from the folder library settings.
		/// </summary>
		public string systemId
		{
			get { return ID; }
		}
	}
}
