// Stand-in for the licence service that LicensingManager (TalleMex.Util.Licensing) asks for this
// machine's licence. The real service cannot be had, so this stand-in refuses every request:
// a started program is unlicensed.
namespace LicenseService
{
	public static class LicenseServer
	{
		/// <summary>Status of a refused request (the trial is over).</summary>
		public const int Refused = 4;

		/// <summary>
		/// Asks for the licence of machineId. Granted (0) fills the licensed feature flags and
		/// device kinds; this stand-in refuses and grants nothing.
		/// </summary>
		public static int RequestLicense(string machineId, out int features, out int deviceKinds)
		{
			features = 0;
			deviceKinds = 0;
			return Refused;
		}

		/// <summary>Registers the licensed machineId; this stand-in registers nothing.</summary>
		public static bool Register(string machineId)
		{
			return false;
		}
	}
}
