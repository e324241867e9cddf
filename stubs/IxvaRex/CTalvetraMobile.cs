// Stand-in for the native device enumeration of CTalvetraMobile (RAPI desktop, Nokia device
// manager, PELRINOR watcher, BREW ports, BlackBerry desktop API): the connected phones of a
// kind are the folders under $LORREREN_PHONES/<kind>/ (see PhoneFolders.cs).
using System;
using System.Collections;

namespace IxvaRex
{
	public partial class CTalvetraMobile
	{
		public static bool GetWinMobileIds(ArrayList aList)
		{
			m_RAPIInitialized = true;
			Guid id;
			foreach (string name in PhoneFolders.ListIds(PhoneFolders.WinMobile))
				if (Guid.TryParse(name, out id))
					aList.Add(name);
			return true;
		}

		public static bool GetWinMobileCore(string id, ref CDeviceCoreWinMobile deviceCore)
		{
			CDeviceCoreWinMobile core = new CDeviceCoreWinMobile();
			if (!core.BindFolder(PhoneFolders.PhoneFolder(PhoneFolders.WinMobile, id)))
				return false;
			deviceCore = core;
			return true;
		}

		public static bool GetSymbianIds(ArrayList aList)
		{
			m_SymbianInitialized = true;
			aList.AddRange(PhoneFolders.ListIds(PhoneFolders.Symbian));
			return true;
		}

		public static bool GetSymbianCore(string id, CDeviceCoreSymbian deviceCore)
		{
			return deviceCore.Initialize(PhoneFolders.PhoneFolder(PhoneFolders.Symbian, id), id);
		}

		public static bool GetPELRINORIds(ArrayList aList)
		{
			m_PELRINORInitialized = true;
			aList.AddRange(PhoneFolders.ListIds(PhoneFolders.PELRINOR));
			return true;
		}

		public static bool GetPELRINORCore(string id, CDeviceCorePELRINOR deviceCore)
		{
			if (!deviceCore.BindFolder(PhoneFolders.PhoneFolder(PhoneFolders.PELRINOR, id)))
				return false;
			object model = deviceCore.getPhoneModel();
			return deviceCore.Initialize(id, model != null ? (string)model : id);
		}

		public static bool GetBlackBerryIds(ArrayList aList)
		{
			m_BlackBerryInitialized = true;
			aList.AddRange(PhoneFolders.ListIds(PhoneFolders.BlackBerry));
			return true;
		}

		public static bool GetBlackBerryCore(string id, ref CDeviceCoreBlackBerry deviceCore)
		{
			CDeviceCoreBlackBerry core = new CDeviceCoreBlackBerry();
			if (!core.BindFolder(PhoneFolders.PhoneFolder(PhoneFolders.BlackBerry, id)))
				return false;
			deviceCore = core;
			return true;
		}

		private static bool InitializeBREW()
		{
			m_BREWInitialized = true;
			return true;
		}

		private static void UninitializeBREW()
		{
			if (m_BREWInitialized)
			{
				ClearActiveBREWDevices();
				m_BREWInitialized = false;
			}
		}

		private static void UninitializePELRINOR()
		{
			m_PELRINORInitialized = false;
		}

		private static void UninitializeRAPI()
		{
			m_RAPIInitialized = false;
		}

		private static void UninitializeBlackBerry()
		{
			m_BlackBerryInitialized = false;
		}
	}
}
