/*
 * Drive kinds as uint values 0 to 6, matching the Windows GetDriveType codes.
 */
namespace TalleMex.Util.VolumeManagement
{
	/// <summary>
	/// Drive type.
	/// </summary>
	public enum DriveType : uint
	{
		Unknown			= 0,
		NoRootDirectory	= 1,
		Removable		= 2,
		Fixed			= 3,
		Network			= 4,
		CDRom			= 5,
		Ram				= 6,
	}
}
