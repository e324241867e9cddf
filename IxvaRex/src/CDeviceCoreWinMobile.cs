/*
 * Defines a plain OS major/minor version pair. CDeviceCoreWinMobile keeps untyped session and
 * device pointers, and getIRapiSession reinterprets the session pointer as an IRAPISession
 * pointer.
 */
using TalleMex.Devices;
using TalleMex.Util;


namespace IxvaRex
{
	public class OSVersion 
	{
		public int MajorVersion;
		public int MinorVersion;

		public OSVersion (int majorVersion, int minorVersion)
		{
			MajorVersion = majorVersion;
			MinorVersion = minorVersion;
		}
	}


	/// <summary>
	/// Summary description for CDeviceCoreWinMobile.
	/// </summary>
	public partial class CDeviceCoreWinMobile : CDeviceCoreGeneric
	{
		private unsafe void* m_hFind;
		private unsafe void* pIRapiSession;
		private unsafe IRAPIDevice* pIRapiDevice;
		private object m_CS;


		unsafe private IRAPISession *getIRapiSession()
		{
			return ((IRAPISession *)pIRapiSession);
		}

	}
}
