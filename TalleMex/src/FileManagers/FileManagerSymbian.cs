namespace TalleMex.FileManagers {
	using IxvaRex;
	using TalleMex.Media;
	using TalleMex.Media.Exceptions;
	using TalleMex.Media.MediaDBs;
	using TalleMex.Media.Pathes;
	using TalleMex.Util;

	/// <summary>
	/// Create FileManagerSymbian to manage symbian files on device
	/// </summary>
	public class FileManagerSymbian : FileManagerMobile {
		/// <summary>
		///constructor of the file manager
		/// </summary>
		/// <param name="device">the device core that this file manager sits on top of</param>
		public FileManagerSymbian(CDeviceCoreGeneric device) : base(device) {
			// The cast throws if the core is not a Symbian core, so this manager must only be
			// built over one.
			CDeviceCoreSymbian core = (CDeviceCoreSymbian)device;
			string serialNumber = core.getSerialNumber();
			// The device ID comes from the serial number, so the deviceID comparisons in copy and
			// move depend on it.
			m_DeviceId = new TalleMex.DeviceManager.DeviceIdSymbian(serialNumber);
		}

		/**
		 * copy from nativePath to toNativePath between this device,
		 * the PC and another symbian device.
		 * return true, if copy is successful.  false otherwise.
		 */
		protected override bool doCopy(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList) {
			PathFileSystem from = fromG as PathFileSystem;
			PathFileSystem to = toG as PathFileSystem;
			
			if(to != null && from != null)
			{
				// Each branch requires this device at one end; a copy between two other devices,
				// or both ends on the PC, falls through to false.
				if(from.deviceID == deviceID && to.deviceID as TalleMex.DeviceManager.DeviceIdComputer != null)
				{
					return deviceCore.copyDeviceFileToPC(from.devicePath, to.devicePath);
				}
				else if(to.deviceID == deviceID && from.deviceID as TalleMex.DeviceManager.DeviceIdComputer != null)
				{
					return deviceCore.copyPCFileToDevice(from.devicePath, to.devicePath);
				}
				else if(to.deviceID == deviceID && from.deviceID as TalleMex.DeviceManager.DeviceIdSymbian != null 
					|| from.deviceID == deviceID && to.deviceID as TalleMex.DeviceManager.DeviceIdSymbian != null)
				{
					return deviceCore.copyDeviceFileToDevice(from.devicePath, to.devicePath);
				}
			}

			return false;
		}

		/**
		 * move from nativePath to toNativePath on this device.
		 * return true, if move is successful.  false otherwise.
		 */							
		protected override bool doMove(PathGeneric fromG, PathGeneric toG, ref ExceptionList errorList) {
			PathFileSystem from = fromG as PathFileSystem;
			PathFileSystem to = toG as PathFileSystem;

			// Moves are only within this device; any PC or other-device end returns false without
			// copying.
			if(to != null && from != null && from.deviceID == deviceID && to.deviceID == deviceID)
			{
				//move file means copy and delete
				bool retVal = deviceCore.copyDeviceFileToDevice(from.devicePath, to.devicePath);
				// The delete runs only when the copy succeeded, and its result is combined with &=,
				// so true means both steps succeeded.
				if(retVal)
				retVal &= deviceCore.deleteFileOnDevice(from.devicePath);				

				return retVal; 
			}
			return false;
		}

		/** 
		 * no data is read, return null
		 */
		protected override string _getDataString(PathGeneric nativePath){
			return null;
		}		
	}
}
