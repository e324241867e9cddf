using System;
using System.Collections;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using TalleMex.Media;

using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.MediaGroups;
using TalleMex.DeviceManager;
using TalleMex.Util;
using TalleMex.Engine.Exceptions;
using TalleMex.Media.Pathes;
using TalleMex.Util.Xml;
using TalleMex.Engine.Notifications;
using TalleMex.FileManagers;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.EngineParts.Commands
{
	/// <summary>
	/// Base class for commands, providing support for AppEngine services
	/// </summary>
	public abstract class CommandGeneric
	{
		/// <summary>
		/// True by default. Can be set to true or false within command body
		/// </summary>
		private bool					m_sendNotification;

		/// <summary>
		/// Manual-reset event signalled by Pulse when the command finishes and reset by Wait.
		/// </summary>
		ManualResetEvent				m_cmdEvent = null;

		/// <summary>
		/// Holds error information
		/// </summary>
		protected Exception				m_error = null;

		/// <summary>
		/// Holds command's result
		/// </summary>
		private object					m_result;

		/// <summary>
		/// Accessor for m_error
		/// </summary>
		public Exception				error
		{
			get{return m_error;}
		}


		/// <summary>
		/// Constructs CommandGeneric object
		/// </summary>
		public CommandGeneric()
		{
			this.m_sendNotification = true;
			this.m_cmdEvent = new ManualResetEvent(false);
		}

		/// <summary>
		/// Accessor for m_sendNotification
		/// </summary>
		public bool sendNotification
		{
			get{return m_sendNotification;}
			set{m_sendNotification = value;}
		}

		/// <summary>
		/// Accessor for m_result
		/// </summary>
		public object result
		{
			get{return m_result;}
			set{m_result = value;}
		}

		/// <summary>
		/// Blocks untill command will be executed
		/// </summary>
		public virtual void Wait()
		{
			// Reset right after the wait, so the next Wait blocks until the next Pulse; a second
			// waiter arriving after the reset would block.
			this.m_cmdEvent.WaitOne();
			this.m_cmdEvent.Reset();
		}

		/// <summary>
		/// Pulses, e.i, notifies that command was executed
		/// </summary>
		public virtual void Pulse()
		{
			this.m_cmdEvent.Set();
		}

		/// <summary>
		/// Executes command
		/// </summary>
		/// <param name="engine">Reference to commands executing engine</param>
		/// <returns>Returns true on success</returns>
		public abstract bool doAction(AppEngine engine);
	}



	/// <summary>
	/// Sends notification command
	/// </summary>
	public class CommandProgressNotification : CommandGeneric
	{
		/// <summary>
		/// profile, which notification is referenced to
		/// </summary>
		private DeviceProfile m_profile;
		/// <summary>
		/// notification object
		/// </summary>
		private NotificationGeneric m_notification;
		/// <summary>
		/// constructs command to send notification 
		/// </summary>
		/// <param name="profile">profile, which notification is referenced to</param>
		/// <param name="notification">notification object</param>
		public CommandProgressNotification(DeviceProfile profile, NotificationGeneric notification)
		{
			this.m_notification = notification;
			this.m_profile = profile;
		}
		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			// Error notifications are written to the log with their stack trace before they are
			// passed on like any other progress notification.
			if ((this.m_notification != null) && 
				(this.m_notification is NotificationError))
			{
				Logger.Write("------------------ERROR OCCURED------------------", Logger.LogStyle.none);
				Logger.Write("{0}", Logger.LogStyle.Red, ((NotificationError)this.m_notification).error.ToString());
				Logger.Write("------------------ Stack Trace ------------------", Logger.LogStyle.none);
				Logger.Write("{0}", Logger.LogStyle.Red, ((NotificationError)this.m_notification).error.StackTrace);
				Logger.Write("-----------------END ERROR BLOCK-----------------", Logger.LogStyle.none);
			}
			engine._onProgress(this.m_profile, this.m_notification);
			return true;
		}

	}
	/// <summary>
	/// Uploads the client application to the device
	/// </summary>
	public class CommandUploadDeviceClient : CommandGeneric
	{
		/// <summary>
		/// Device ID
		/// </summary>
		private DeviceIdGeneric deviceId = null;

		/// <summary>
		/// Constructs command to upload the client to described device
		/// </summary>
		/// <param name="_deviceId">Device Id</param>
		public CommandUploadDeviceClient(DeviceIdGeneric _deviceId)
		{
			this.deviceId = _deviceId;
		}
		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			// Result starts as false so the bool cast at the end still works when the id is null
			// or the device is not found.
			this.result = false;
			if (this.deviceId != null)
			{
				DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice(this.deviceId);
				if (device != null)
				{
					// The device fills m_error directly, so error holds the upload failure when
					// the completion is sent.
					this.result = device.UploadDeviceClient(ref this.m_error);
					// The id is replaced with the one held by the device object, so the
					// notification carries the device's own id.
					this.deviceId = device.ID;
					if (this.sendNotification)
					{
						engine._onUploadDeviceClientComplete(this.error, this.deviceId);
					}
				}
			}
			return (bool)this.result;
		}
	}


	/// <summary>
	/// Checks if the device has the most current OTA device client
	/// </summary>
	public class CommandCheckDeviceClient : CommandGeneric
	{
		/// <summary>
		/// Device ID
		/// </summary>
		private DeviceIdGeneric deviceId = null;

		/// <summary>
		/// Constructs command to check the client on described device
		/// </summary>
		/// <param name="_deviceId">Device Id</param>
		public CommandCheckDeviceClient(DeviceIdGeneric _deviceId)
		{
			this.deviceId = _deviceId;
		}
		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			this.result = false;
			if (this.deviceId != null)
			{
				DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice(this.deviceId);
				if (device != null)
				{
					this.result = device.checkDeviceClient();
				}
			}
			// Returns false, without an error, when the id is null or no device is found.
			return (bool)this.result;
		}
	}


	/// <summary>
	/// Reports the free space of a device across all its storage types.
	/// </summary>
	public class CommandGetDeviceFreeSpaceMB : CommandGeneric
	{
		private DeviceIdGeneric deviceId = null;

		public CommandGetDeviceFreeSpaceMB(DeviceIdGeneric _deviceId)
		{
			this.deviceId = _deviceId;
		}

		public override bool doAction(AppEngine engine)
		{
			// Result stays 0 when the id is null or the device is not found; the method returns
			// true either way, so callers must read result to tell.
			this.result = 0;
			if (this.deviceId != null)
			{
				DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice(this.deviceId);
				if (device != null)
				{
					this.result = device.getDeviceFreeSpaceMB(TalleMex.DeviceManager.DeviceStorage.StorageType.All);
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Requests thread to stop
	/// </summary>
	public class CommandStopThread: CommandGeneric
	{
		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			// Only sets the exit flag; the executing loop stops after it next checks the flag.
			engine.Core.exitFlag = true;
			this.result = null;
			return true;
		}
	}


	/// <summary>
	/// Command allows to get list of devices
	/// </summary>
	public class CommandEnumActiveDevices: CommandGeneric
	{
		/// <summary>
		/// type of device to enumurate. Default - all
		/// </summary>
		private TalleMex.DeviceManager.DeviceType m_devType;

		/// <summary>
		/// constructs command with specified type of device
		/// </summary>
		/// <param name="devType">type of device to enumurate. Default - all</param>
		/// <remarks>only PELRINOR device type is supported</remarks>
		public CommandEnumActiveDevices(DeviceType devType)
		{
			this.m_devType = devType;
		}
		/// <summary>
		/// Executes command
		/// </summary>
		/// <param name="engine">Reference to commands executing engine</param>
		/// <returns>Returns true on success</returns>
		public override bool doAction(AppEngine engine)
		{
			SortedList list = DeviceManager.DeviceManager.Instance.GetActiveDevices(this.m_devType);

			this.result = list;

			if (this.sendNotification)
			{
				engine._onEnumActiveDevicesComplete(this.error, list);
			}
			return true;
		}
	}

	/// <summary>
	/// Enumurates device lists and sends device notification
	/// </summary>
	public class CommandDeviceNotification: CommandGeneric
	{
		/// <summary>
		/// type of device to send notification about
		/// </summary>
		private TalleMex.DeviceManager.DeviceType m_devType;

		/// <summary>
		/// constructs command for specified type of device
		/// </summary>
		/// <param name="devType">type of device to send notification about</param>
		/// <remarks>only PELRINOR</remarks>
		public CommandDeviceNotification(DeviceType devType)
		{
			this.m_devType = devType;
		}
		/// <summary>
		/// Executes command
		/// </summary>
		/// <param name="engine">Reference to commands executing engine</param>
		/// <returns>Returns true on success</returns>
		public override bool doAction(AppEngine engine)
		{
			ArrayList detected = new ArrayList();
			ArrayList disconnected = new ArrayList();

			// The two lists are passed by ref and filled by the device listing.
			engine.initializationMembers._deviceNotification(this.m_devType, ref detected, ref disconnected, ref m_error, this.sendNotification);

			if (this.sendNotification)
			{
				engine._onDeviceConnectedOrDisconnected(this.error, this.m_devType, detected, disconnected);
			}
			return true;
		}
	}

    /// <summary>
    /// Device event notifications for PELRINOR devices
    /// </summary>
    public class CommandDeviceEventPELRINOR : CommandGeneric
    {
        /// <summary>
        /// Type of device event - add/initialize/startBackup/remove
        /// </summary>
        private TalleMex.Devices.DeviceEventType m_eventType;
        /// <summary>
        /// device ID
        /// </summary>
        private string m_deviceID;

        /// <summary>
        /// constructs command for specified type of device
        /// </summary>
        /// <param name="eventType">eventType</param>
        /// <param name="deviceID">deviceID</param>
        /// <remarks>only PELRINOR</remarks>
        public CommandDeviceEventPELRINOR(TalleMex.Devices.DeviceEventType eventType,
            string deviceID)
        {
            this.m_eventType = eventType;
            this.m_deviceID = deviceID;
        }
        /// <summary>
        /// Executes command
        /// </summary>
        /// <param name="engine">Reference to commands executing engine</param>
        /// <returns>Returns true on success</returns>
        public override bool doAction(AppEngine engine)
        {
            ArrayList detected = new ArrayList();
            ArrayList disconnected = new ArrayList();

            // The event type and device id stored in the constructor are not used; every event
            // rescans all PELRINOR devices.
            TalleMex.DeviceManager.DeviceManager.Instance.ListDevices(TalleMex.DeviceManager.DeviceType.PELRINOR,
                ref detected, ref disconnected);

            // This always notifies, with no error, regardless of sendNotification.
            engine._onDeviceConnectedOrDisconnected(null, TalleMex.DeviceManager.DeviceType.PELRINOR, detected, disconnected);

            return true;
        }
    }

	/// <summary>
	/// Command to retrieve object referencing the device 
	/// with specified ID, once it will be connected
	/// </summary>
	public class CommandGetDevice: CommandGeneric
	{
		/// <summary>
		/// Device ID
		/// </summary>
		private DeviceIdGeneric deviceID;

		/// <summary>
		/// Constructs command to get device object 
		/// </summary>
		/// <param name="deviceID">Device ID</param>
		public CommandGetDevice(DeviceIdGeneric deviceID)
		{
			this.deviceID = deviceID;
		}

		/// <summary>
		/// Executes command
		/// </summary>
		/// <param name="engine">Reference to commands executing engine</param>
		/// <returns>Returns true on success</returns>
		public override bool doAction(AppEngine engine)
		{
			DeviceGeneric device = DeviceManager.DeviceManager.Instance.GetDevice(this.deviceID);

			// Result is null when no device with this id is known.
			this.result = device;

			if (this.sendNotification)
			{
				engine._onGetDeviceComplete(this.error, device);
			}
			return true;
		}
	}

	/// <summary>
	/// Base class for file manager commands to minimize impact on refactoring
	/// </summary>
	public abstract class FileManagerCommandGeneric: CommandGeneric
	{
		/// <summary>
		/// A reference to external object managing sync-files.
		/// See corresponding device class comments for details.
		/// </summary>
		private FileManagerGeneric m_fileManager;

		/// <summary>
		/// Accessor for m_fileManager
		/// </summary>
		public FileManagerGeneric fileManager
		{
			get{return this.m_fileManager;}
		}

		/// <summary>
		/// Constructs FileManagerCommandGeneric object with specified filemanager to use
		/// </summary>
		/// <param name="_fileManager">file manager to use</param>
		public FileManagerCommandGeneric(FileManagerGeneric _fileManager)
		{
			this.m_fileManager = _fileManager;
		}
	}

	/// <summary>
	/// Command to get file info
	/// </summary>
	class CommandGetFileInfo: FileManagerCommandGeneric
	{
		/// <summary>
		/// Path to file
		/// </summary>
		PathGeneric			nativePath = null;

		/// <summary>
		/// Constructs CommandGetFileInfo object with specified file manager and path to file
		/// </summary>
		/// <param name="_fileManager">FileMamager to use</param>
		/// <param name="_nativePath">path to file to get info on</param>
		public CommandGetFileInfo(FileManagerGeneric _fileManager, PathGeneric _nativePath): base(_fileManager)
		{
			this.nativePath = _nativePath;
		}

		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			// The command always returns true; the outcome of the file manager call is only in
			// result.
			this.result = this.fileManager.t_getFileInfo(this.nativePath);
			return true;
		}
	}



	/// <summary>
	/// Command to enumurate files and folders
	/// </summary>
	class CommandListFilesAndFolders: FileManagerCommandGeneric
	{
		/// <summary>
		/// Path to enumurate
		/// </summary>
		PathGeneric			nativePath = null;
		/// <summary>
		/// flag to recursively navigate under nativePath
		/// </summary>
		bool				recursive = false;
		/// <summary>
		/// list to store finded object info
		/// </summary>
		ArrayList list = null;

		/// <summary>
		/// Constructs command with specified file manager, path, recursion flag and result list
		/// </summary>
		public CommandListFilesAndFolders(FileManagerGeneric _fileManager,
			PathGeneric _nativePath,
			bool _recursive, ArrayList _list): base(_fileManager)
		{
			this.nativePath = _nativePath;
			this.recursive = _recursive;
			this.list = _list;
		}

		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			// The found entries are added to the caller's list passed in the constructor; result
			// holds what the file manager call returns.
			this.result = this.fileManager.t_listFilesAndFolders(this.nativePath, this.recursive, this.list);

			return true;
		}
	}



	/// <summary>
	/// Command to enumurate files
	/// </summary>
	class CommandListFiles: FileManagerCommandGeneric
	{
		/// <summary>
		/// Path to enumurate
		/// </summary>
		PathGeneric			nativePath = null;
		/// <summary>
		/// flag to recursively navigate under nativePath
		/// </summary>
		bool				recursive = false;
		/// <summary>
		/// list to store finded object info
		/// </summary>
		ArrayList list = null;

		/// <summary>
		/// Constructs command with specified file manager, path, recursion flag and result list
		/// </summary>
		public CommandListFiles(FileManagerGeneric _fileManager,
			PathGeneric _nativePath,
			bool _recursive, ArrayList _list): base(_fileManager)
		{
			this.nativePath = _nativePath;
			this.recursive = _recursive;
			this.list = _list;
		}

		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			this.result = this.fileManager.t_listFiles(this.nativePath, this.recursive, this.list);

			return true;
		}
	}
	

	/// <summary>
	/// Command to enumurate folders
	/// </summary>
	class CommandListFolders: FileManagerCommandGeneric
	{
		/// <summary>
		/// Path to enumurate
		/// </summary>
		PathGeneric			nativePath = null;
		/// <summary>
		/// flag to recursively navigate under nativePath
		/// </summary>
		bool				recursive = false;
		/// <summary>
		/// list to store finded object info
		/// </summary>
		ArrayList list = null;

		/// <summary>
		/// Constructs command with specified file manager, path, recursion flag and result list
		/// </summary>
		public CommandListFolders(FileManagerGeneric _fileManager,
			PathGeneric _nativePath,
			bool _recursive, ArrayList _list): base(_fileManager)
		{
			this.nativePath = _nativePath;
			this.recursive = _recursive;
			this.list = _list;
		}

		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			this.result = this.fileManager.t_listFolders(this.nativePath, this.recursive, this.list);

			return true;
		}
	}


	/// <summary>
	/// Command to create unique file
	/// </summary>
	class CommandCreateUniqueFileName: FileManagerCommandGeneric
	{
		/// <summary>
		/// path to file to create
		/// </summary>
		PathGeneric			nativePath = null;

		/// <summary>
		/// Constructs object with specified path
		/// </summary>
		/// <param name="_nativePath">path to file</param>
		public CommandCreateUniqueFileName(FileManagerGeneric _fileManager, PathGeneric _nativePath): base(_fileManager)
		{
			this.nativePath = _nativePath;
		}

		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			this.result = this.fileManager.t_createUniqueFileName(this.nativePath);

			return true;
		}
	}


	/// <summary>
	/// Command to check whether specified path exists or not
	/// </summary>
	class CommandExists: FileManagerCommandGeneric
	{
		/// <summary>
		/// Path in question
		/// </summary>
		PathGeneric			nativePath = null;

		/// <summary>
		/// Constructs CommandExists object with specified path
		/// </summary>
		/// <param name="_nativePath"></param>
		public CommandExists(FileManagerGeneric _fileManager, PathGeneric _nativePath): base(_fileManager)
		{
			this.nativePath = _nativePath;
		}

		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			this.result = this.fileManager.t_Exists(this.nativePath);

			return true;
		}
	}



	/// <summary>
	/// Command to get device storage free space
	/// </summary>
	class CommandGetDeviceFreeSpace: FileManagerCommandGeneric
	{
		/// <summary>
		/// Path to device storage to the root
		/// </summary>
		PathGeneric			nativePath = null;

		/// <summary>
		/// Constructs CommandGetDeviceFreeSpace object with specified path
		/// </summary>
		/// <param name="_nativePath">path to device storage to the root</param>
		public CommandGetDeviceFreeSpace(FileManagerGeneric _fileManager, PathGeneric _nativePath): base(_fileManager)
		{
			this.nativePath = _nativePath;
		}

		/// <summary>
		/// Performs processing of command
		/// </summary>
		/// <param name="engine">command's executor</param>
		/// <returns>true - success</returns>
		public override bool doAction(AppEngine engine)
		{
			this.result = this.fileManager.t_getDeviceFreeSpace(this.nativePath);

			return true;
		}
	}


}
