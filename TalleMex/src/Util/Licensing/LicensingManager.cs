using System;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using LicenseService;

namespace TalleMex.Util.Licensing
{
	/// <summary>
	/// Answers every licence check from the licence that the licence service grants this machine:
	/// a set of features and a set of device kinds. Static, so it answers before the engine exists.
	/// </summary>
	public class LicensingManager
	{
		private static FeatureFlag features;
		private static DeviceType deviceKinds;

		static LicensingManager()
		{
			ActivateLicense();
		}

		private LicensingManager()
		{
		}

		/// <summary>
		/// Asks the licence service for this machine's licence and keeps what it grants. Returns the
		/// service's status: 0 when granted, 4 when refused (the trial is over).
		/// </summary>
		public static int ActivateLicense()
		{
			int grantedFeatures;
			int grantedKinds;
			int status = LicenseServer.RequestLicense(LocalComputerIdentifier.Value, out grantedFeatures, out grantedKinds);
			features = (FeatureFlag)grantedFeatures;
			deviceKinds = (DeviceType)grantedKinds;
			return status;
		}

		/// <summary>
		/// Registers this machine with the licence service; an unlicensed machine registers nothing.
		/// </summary>
		public static void Registration()
		{
			if (features != 0)
			{
				LicenseServer.Register(LocalComputerIdentifier.Value);
			}
		}

		public static bool isFullGui()
		{
			return (features & FeatureFlag.FULL_GUI) != 0;
		}

		public static bool isAudioFeaturesEnabled()
		{
			return (features & FeatureFlag.AUDIO) != 0;
		}

		public static bool isVideoFeaturesEnabled()
		{
			return (features & FeatureFlag.VIDEO) != 0;
		}

		public static bool isPicturesFeaturesEnabled()
		{
			return (features & FeatureFlag.PICTURES) != 0;
		}

		public static bool isContactsFeaturesEnabled()
		{
			return (features & FeatureFlag.CONTACTS) != 0;
		}

		public static bool isWindowsMobileLicensed()
		{
			return (deviceKinds & DeviceType.WinMobile) != 0;
		}

		public static bool isSymbianLicensed()
		{
			return (deviceKinds & DeviceType.Symbian) != 0;
		}

		public static bool isPELRINORLicensed()
		{
			return (deviceKinds & DeviceType.PELRINOR) != 0;
		}

		public static bool isBREWLicensed()
		{
			return (deviceKinds & DeviceType.BREW) != 0;
		}

		public static bool isBlackBerryLicensed()
		{
			return (deviceKinds & DeviceType.BlackBerry) != 0;
		}

		/// <summary>
		/// The media types of the licensed features.
		/// </summary>
		public static MediaTypeFlags getSupportedMediaTypes()
		{
			MediaTypeFlags types = MediaTypeFlags.none;
			if (isAudioFeaturesEnabled())
				types |= MediaTypeFlags.Audio;
			if (isVideoFeaturesEnabled())
				types |= MediaTypeFlags.Video;
			if (isPicturesFeaturesEnabled())
				types |= MediaTypeFlags.Pictures;
			if (isContactsFeaturesEnabled())
				types |= MediaTypeFlags.Contacts;
			return types;
		}

		public static bool isLicensed(DeviceGeneric device)
		{
			return (device.getDeviceType() & deviceKinds) != 0;
		}

		public static bool isLicensed(MediaDBGeneric mediaDB)
		{
			return (mediaDB.getSupportedMediaTypes() & getSupportedMediaTypes()) != 0;
		}

		public static bool isLicensed(DeviceGeneric device, MediaDBGeneric mediaDB)
		{
			return isLicensed(device) && isLicensed(mediaDB);
		}
	}
}
