using System;
using System.Collections;
using System.Runtime.InteropServices;
using TalleMex.Devices;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.FileManagers;

namespace TalleMex.DeviceManager
{
	/// <summary>
	/// A memory card: a removable drive, known by its volume serial number and reached through its
	/// drive letter. Music, pictures and videos go to their own folders on the drive.
	/// </summary>
	public class DeviceFlashDrive : DeviceGeneric
	{
		private char m_driveLetter;

		[DllImport("kernel32.dll", EntryPoint="GetDiskFreeSpaceEx", SetLastError=true, CharSet=CharSet.Auto)]
		public static extern bool GetDiskFreeSpaceEx(
			string lpDirectoryName,
			out ulong lpFreeBytesAvailable,
			out ulong lpTotalNumberOfBytes,
			out ulong lpTotalNumberOfFreeBytes);

		public DeviceFlashDrive(DeviceIdFlashCard id, char driveLetter) : base(id)
		{
			m_driveLetter = driveLetter;
		}

		public char getDriveLetter()
		{
			return m_driveLetter;
		}

		/// <summary>
		/// The whole drive is one external storage; its media DBs are the music, pictures and video
		/// folders, served by one FileManagerFlashDrive.
		/// </summary>
		public override bool initializeDevice()
		{
			bool bInit = base.initializeDevice();

			ulong freeBytes;
			ulong totalBytes;
			ulong totalFreeBytes;
			GetDiskFreeSpaceEx(m_driveLetter + @":\", out freeBytes, out totalBytes, out totalFreeBytes);
			m_deviceSpace = new DeviceSpace();
			m_deviceSpace.AddStorage(new DeviceStorage(@"\", totalBytes, freeBytes, false));

			fileManagers.Managers.Clear();
			fileManagers.AddFileManager(new FileManagerFlashDrive((DeviceIdFlashCard)ID, m_driveLetter));

			mediaDBs.MediaDBs.Clear();
			CreateMediaDBFileSystem("6C1E3B52-9A3D-4F0B-8E52-1A7F0D5C2B61", MediaTypeFlags.Audio, GetMusicFolderName());
			CreateMediaDBFileSystem("0F7B2C94-5D1A-4E3B-A6C8-2B9E4D1F7A35", MediaTypeFlags.Pictures, GetPicturesFolderName());
			CreateMediaDBFileSystem("B3D85E17-2C6F-4A90-9E1D-7C4A0F3B6E28", MediaTypeFlags.Video, GetVideoFolderName());

			return bInit;
		}

		private void CreateMediaDBFileSystem(string guid, MediaTypeFlags mediaTypeFlags, string folderName)
		{
			string folder = @"\" + folderName;
			ArrayList locations = new ArrayList();
			locations.Add(new UniversalLocation(new PathFileSystem(ID, folder)));
			MediaDBFileSystem mediaDB = new MediaDBFileSystem(folderName, guid, ID, mediaTypeFlags, MediaDBEnvironment.device, locations, folder);
			if (isLicensedMediaDB(mediaDB) && mediaDB.isSupported())
				mediaDBs.AddMediaDB(mediaDB);
		}

		public override DeviceType getDeviceType()
		{
			return DeviceType.FlashDrive;
		}

		public override string getDisplayName()
		{
			return m_driveLetter + ":";
		}

		public override ArrayList ConfigTags
		{
			get
			{
				if (m_configTags == null)
				{
					m_configTags = new ArrayList();
					m_configTags.Add(Tags.Drive);
				}
				return m_configTags;
			}
		}

		/// <summary>
		/// A memory card needs no client of its own.
		/// </summary>
		public override bool UploadDeviceClient(ref Exception errorList)
		{
			return true;
		}

		public override bool checkDeviceClient()
		{
			return true;
		}

		public override string correctDevicePath(string devPath)
		{
			// The root "\" stays as it is.
			if (devPath.Length > 1)
			{
				return devPath.TrimEnd('\\');
			}
			return devPath;
		}
	}
}
