/*
 * Reads volume details and free space through the Win32 kernel32 functions GetVolumeInformation
 * and GetDiskFreeSpaceEx. Only the static GetVolumeInfo factories create instances. They fill the
 * private fields through the P/Invoke out parameters and return null when the call fails, and the
 * properties only expose those fields. The char overloads build a root path from a drive letter
 * before calling the API.
 */
namespace TalleMex.Util.VolumeManagement
{
	using System;
	using System.Text;
    using System.Runtime.InteropServices;
    
    public sealed class VolumeInfo
	{
		/// <summary>
		/// Capacity of each StringBuilder passed to GetVolumeInformation; the capacity is also
		/// passed as the buffer size.
		/// </summary>
		private const int MaxStringBuilderCapacity = 256;
		
		private string rootPathName;
		private string volumeLabel;
		private uint serialNumber;
		private uint maximumComponentLength;
		private FileSystemFlags fileSystemFlags;
		private string fileSystemName;
		
		#region DllImports

		/// <summary>
		/// CharSet.Auto binds to the Unicode entry point on NT-based Windows, and SetLastError lets
		/// Marshal.GetLastWin32Error read the failure code after a false return.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="GetVolumeInformation", SetLastError=true, CharSet=CharSet.Auto)]
		private static extern bool GetVolumeInformation(
            string rootPathName,
            StringBuilder volumeNameBuffer,
            int volumeNameSize,
            out uint volumeSerialNumber,
            out uint maximumComponentLength,
            out FileSystemFlags fileSystemFlags,
            StringBuilder fileSystemNameBuffer,
            int fileSystemNameSize);

        [DllImport("kernel32.dll", EntryPoint="GetDiskFreeSpaceEx", SetLastError=true, CharSet=CharSet.Auto)]
        private static extern bool GetDiskFreeSpaceEx(
            string lpDirectoryName,
            out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes,
            out ulong lpTotalNumberOfFreeBytes);

		#endregion // DllImports
		

		public string RootPathName
		{
			get { return rootPathName; }
		}

		public string VolumeLabel
		{
			get { return volumeLabel; }
		}
		
		public uint SerialNumber
		{
			get { return serialNumber; }
		}

		public uint MaximumComponentLength
		{
			get { return maximumComponentLength; }
		}

		public FileSystemFlags FileSystemFlags
		{
			get { return fileSystemFlags; }
		}
		
		public string FileSystemName
		{
			get { return fileSystemName; }
		}
		
		private VolumeInfo() {}
		
		public static VolumeInfo GetVolumeInfo(string rootPathName)
		{
			VolumeInfo vi = new VolumeInfo();
			
			vi.rootPathName = rootPathName;
			
			StringBuilder lpVolumeNameBuffer = new StringBuilder(MaxStringBuilderCapacity);
			StringBuilder lpFileSystemNameBuffer = new StringBuilder(MaxStringBuilderCapacity);
			
			// The out arguments write straight into the new instance's fields, so a successful
			// call needs no copying apart from the two string buffers.
			if (!GetVolumeInformation(
				rootPathName,
				lpVolumeNameBuffer, lpVolumeNameBuffer.Capacity,
				out vi.serialNumber,
				out vi.maximumComponentLength,
				out vi.fileSystemFlags,
				lpFileSystemNameBuffer, lpFileSystemNameBuffer.Capacity))
			{
				// Failure gives null rather than an exception, so callers must check the result.
				return null;
			}
			
			vi.volumeLabel = lpVolumeNameBuffer.ToString();
			vi.fileSystemName = lpFileSystemNameBuffer.ToString();
			
			return vi;
		}

		public static VolumeInfo GetVolumeInfo(char driveLetter)
		{
			// For example, 'D' yields "D:\"; the API expects the trailing backslash on a root
			// path.
			string rootPathName = driveLetter + ":" + "\\";
			return GetVolumeInfo(rootPathName);
		}

        public static UInt64 GetVolumeFreeSpaceSize(char driveLetter)
        {
            string rootPathName = driveLetter + ":" + "\\";

            UInt64 FreeBytesAvailable = 0;
            UInt64 TotalNumberOfBytes;
            UInt64 TotalNumberOfFreeBytes;

            // The call's bool result is not checked here.
            GetDiskFreeSpaceEx(rootPathName, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes);
            // Returns the bytes available to the calling user, which can be smaller than
            // TotalNumberOfFreeBytes when disk quotas apply.
            return FreeBytesAvailable;
        }
	}
}
