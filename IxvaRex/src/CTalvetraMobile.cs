/*
 * Coordinates per-platform device libraries through static flags and handles. Initialize acts as a
 * one-time runtime gate, and Uninitialize tears everything down. BREW devices are found by
 * querying a port list and initializing a CDeviceCoreBREW on each port. Cores kept for use go into
 * the shared active list, while probe-only cores are destroyed after reading their ids. Device ids
 * are resolved either by probing ports or by searching the active list.
 */
using System;
using System.Diagnostics;
using System.Collections;
using TalleMex.Devices;
using TalleMex.Util;

namespace IxvaRex
{
	unsafe public class __DriveInfo {
		public sbyte DriveLetter;
		public uint DriveId;
	}
	
	/// <summary>
	/// Summary description for CTalvetraMobile.
	/// </summary>
	public partial class CTalvetraMobile
	{
		#region PrivateVariables

		private static bool m_SymbianInitialized = false;
		private static bool m_RAPIInitialized = false;
		private static bool m_PELRINORInitialized = false;
		private static bool m_BREWInitialized = false;
		private static unsafe IRAPIDesktop *pIRapiDesktop = null;
		private static unsafe CONAPI_DEVICE *pSymbianDevices = null;
		private static uint dwSymbianDeviceCount = 0;
		private static unsafe void* hSymbianDMHandle = null;
		private static bool DotNetInitialized = false;
		private static bool m_BlackBerryInitialized = false;
		private static unsafe void* m_blackBerrySystem = null;
		private static ArrayList m_activeBREWDevices = new ArrayList();
		private static unsafe gd *m_spApplication = null;
		private static Process BTILServerProcess = null;

		#endregion

		#region Constructor

		public CTalvetraMobile()
		{
		}

		#endregion
		#region PublicMethods

		/// <summary>
		/// A successful call latches DotNetInitialized, so later calls return true at once. A zero
		/// result or an exception, which is logged, leaves the flag false so the next call retries.
		/// </summary>
		public static bool Initialize() 
		{

			if(DotNetInitialized)	
				return true;
			int result=1;
			try 
			{
				result = UnmanagedFunction.__crt_dll_initialize();}
			catch (Exception e)
			{
				Logger.Write(e);
				result = 0;
			}
			if(result != 0) {
				DotNetInitialized = true; 
			}

			return DotNetInitialized; }

		/// <summary>
		/// Each platform is released first. The runtime is then terminated only if Initialize had
		/// succeeded. Resetting the flag lets Initialize run again.
		/// </summary>
		public static void Uninitialize()
		{
			UninitializePELRINOR();
			UninitializeRAPI();
			UninitializeSymbian();
			UninitializeBREW();
			UninitializeBlackBerry();
			if(DotNetInitialized)
			{
				// Uninitialize Follows
				try 
				{
					UnmanagedFunction.__crt_dll_terminate();
				}
				catch (Exception e)
				{
					Logger.Write(e);
				}
				DotNetInitialized = false;
			}	
		}

		public static bool IsBREWInitialized()
		{
			return m_BREWInitialized;
		}

		/// <summary>
		/// The loop runs from 1 to count and reads index i - 1. Every core that initializes is
		/// added to both the active list and the caller's list. The method returns true whenever
		/// InitializeBREW succeeds, even if no core initialized.
		/// </summary>
		public static bool GetBREWCores(ArrayList aList)
		{
			int i, count;
			string name;
			CDeviceCoreBREW pCore;
			ArrayList PortList;
			bool result = false;

			if(InitializeBREW())
			{
				PortList = new ArrayList();
				count = UnmanagedFunction.GetBREWPortList(PortList);

				for (i = 1; i <= count; i++) 
				{
					name = PortList[i - 1] as string;
					pCore = new CDeviceCoreBREW();
					if (pCore.Initialize(name))
					{
						m_activeBREWDevices.Add(pCore);
						aList.Add(pCore);
					}
				}
				result = true;
			}

			return result;			
		}

		/// <summary>
		/// Each probe core is destroyed after its id is read, so no core stays active.
		/// </summary>
		unsafe public static bool GetBREWIds(ArrayList aList)
		{
			CDeviceCoreBREW pCore;
			string name;
			int count;
			ArrayList PortList;
			bool result = false;

			if(InitializeBREW())
			{
				PortList = new ArrayList();
				count = UnmanagedFunction.GetBREWPortList(PortList);

				for (int i = 1; i <= count; i++) 
				{
					name = PortList[i - 1] as string;
					pCore = new CDeviceCoreBREW();
					if (pCore.Initialize(name)) 
					{
						string deviceId = pCore.getDeviceId();
						aList.Add(deviceId);
					}
					pCore.__dtor();
				}

				result = true;
			}
			return result;			
		}

		/// <summary>
		/// Ports are scanned in order, and the first core whose id matches is kept. That core is
		/// registered as active and handed to the caller without being destroyed. Every other core
		/// is destroyed. If nothing matches, deviceCore is left unchanged.
		/// </summary>
		public static bool GetBREWCore(string id, ref CDeviceCoreBREW deviceCore) 
		{
			CDeviceCoreBREW pCore;
			int i, count;
			ArrayList PortList;
			bool result = false;

			if(InitializeBREW())
			{
				PortList = new ArrayList();
				count = UnmanagedFunction.GetBREWPortList(PortList);

				for (i = 0; i < count; i++) 
				{
					string name = PortList[i] as string;

					pCore = new CDeviceCoreBREW();

					if (pCore.Initialize(name)) 
					{
						// compare deviceId			
						if (pCore.getDeviceId().Equals(id)) 
						{
							deviceCore = pCore;
							AddActiveBREWCore(pCore);
							result = true;
							break;
						}
						pCore.__dtor();
					}
					else 
					{
						pCore.__dtor();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Searches only cores already registered, without querying ports. Non-BREW entries are
		/// skipped.
		/// </summary>
		public static bool GetActiveBREWCore(string id, ref CDeviceCoreBREW deviceCore)
		{
			CDeviceCoreBREW pCore;

			bool result = false;

			for (int i = 0; i < m_activeBREWDevices.Count; i++) 
			{
				pCore = m_activeBREWDevices[i] as CDeviceCoreBREW;
				if (pCore != null) 
				{
					if (id.Equals(pCore.getDeviceId()))
					{
						deviceCore = pCore;
						result = true;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Membership is checked with ArrayList.IndexOf, which compares by Equals. The method
		/// returns false when the core is already present.
		/// </summary>
		public static bool AddActiveBREWCore(CDeviceCoreBREW pCore)
		{
			bool result = false;
			// if already in collection, do not add it
			if (m_activeBREWDevices.IndexOf(pCore) < 0)
			{
				m_activeBREWDevices.Add(pCore);
				result = true;
			}

			return result;
		}

		unsafe public static gd* GetISCApplication()
		{
			return m_spApplication;
		}
		#endregion

		#region PrivateMethods
		/// <summary>
		/// The DM handle is closed before the three APIs are terminated. This runs only while the
		/// Symbian flag is set.
		/// </summary>
		unsafe private static void UninitializeSymbian()
		{
			if(m_SymbianInitialized) 
			{
				UnmanagedFunction.CONACloseDM(hSymbianDMHandle);
				UnmanagedFunction.CAAPI_Terminate(0);
				UnmanagedFunction.FSAPI_Terminate(0);
				UnmanagedFunction.DMAPI_Terminate(0);
				m_SymbianInitialized = false;
			}
		}

		public static ArrayList GetActiveBREWDevices()
		{
			return m_activeBREWDevices;
		}

		/// <summary>
		/// Each BREW core has its transactions aborted, with true passed, before the list is
		/// emptied.
		/// </summary>
		private static void ClearActiveBREWDevices()
		{
			CDeviceCoreBREW pCore;
			for (int i = 0; i < m_activeBREWDevices.Count; i++) 
			{
				pCore = m_activeBREWDevices[i] as CDeviceCoreBREW;
				if (pCore != null) 
				{
					pCore.AbortDeviceTransactions(true);
				}
			}
			m_activeBREWDevices.Clear();
		}
		#endregion
	}
}
