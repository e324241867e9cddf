namespace TalleMex.Util.VolumeManagement
{
	using System;
	using System.Collections;
	using System.Text;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A drive of this computer: its type and its volume.
	/// </summary>
	public sealed class DriveInfo
	{
		private const int MaxDriveStringsLength = 512;

		private VolumeInfo volumeInfo;
		private DriveType driveType;

		#region DllImports

		[DllImport("kernel32.dll", EntryPoint="GetLogicalDriveStrings", SetLastError=true, CharSet=CharSet.Auto)]
		private static extern int GetLogicalDriveStrings(int bufferLength, [Out] char[] buffer);

		[DllImport("kernel32.dll", EntryPoint="GetDriveType", SetLastError=true, CharSet=CharSet.Auto)]
		private static extern DriveType GetDriveType(string rootPathName);

		#endregion // DllImports

		public VolumeInfo VolumeInfo
		{
			get { return volumeInfo; }
		}

		public DriveType DriveType
		{
			get { return driveType; }
		}

		private DriveInfo(VolumeInfo volumeInfo, DriveType driveType)
		{
			this.volumeInfo = volumeInfo;
			this.driveType = driveType;
		}

		/// <summary>
		/// Every drive whose volume can be read; a drive without a medium is left out.
		/// </summary>
		private static ArrayList GetDrives()
		{
			ArrayList drives = new ArrayList();
			char[] buffer = new char[MaxDriveStringsLength];
			int length = GetLogicalDriveStrings(buffer.Length, buffer);
			// The buffer holds the roots ("C:\") each ended by a NUL.
			foreach (string rootPathName in new string(buffer, 0, Math.Min(length, buffer.Length)).Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
			{
				VolumeInfo volume = VolumeInfo.GetVolumeInfo(rootPathName);
				if (volume != null)
				{
					drives.Add(new DriveInfo(volume, GetDriveType(rootPathName)));
				}
			}
			return drives;
		}

		public static ArrayList GetRemovableDrives()
		{
			ArrayList drives = new ArrayList();
			foreach (DriveInfo drive in GetDrives())
			{
				if (drive.DriveType == DriveType.Removable)
				{
					drives.Add(drive);
				}
			}
			return drives;
		}

		/// <summary>
		/// The drives whose volume has this serial number.
		/// </summary>
		public static ArrayList GetDrives(uint serialNumber)
		{
			ArrayList drives = new ArrayList();
			foreach (DriveInfo drive in GetDrives())
			{
				if (drive.VolumeInfo.SerialNumber == serialNumber)
				{
					drives.Add(drive);
				}
			}
			return drives;
		}

		/// <summary>
		/// Null when the drive's volume cannot be read.
		/// </summary>
		public static DriveInfo GetDriveInfo(char driveLetter)
		{
			VolumeInfo volume = VolumeInfo.GetVolumeInfo(driveLetter);
			if (volume == null)
			{
				return null;
			}
			return new DriveInfo(volume, GetDriveType(volume.RootPathName));
		}
	}
}
