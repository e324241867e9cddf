using System;
using System.Collections;
using System.Windows.Forms;

using TalleMex.DeviceManager;
using TalleMex.Devices;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaDBs;
using TalleMex.Util;
using TalleMex.Util.Licensing;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.MediaGroups;

using TalleMex.Engine.EngineParts.Commands;

using IxvaRex;

namespace TalleMex.Engine.EngineParts {
	/// <summary>
	/// Contains the initialization portion of the API and other methods used internally by those methods.
	/// </summary>
	public class InitializationMembers {
		#region Fields

		private AppEngine engine;

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_engine">Engine.</param>
		public InitializationMembers(AppEngine _engine) {
			engine = _engine;
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~InitializationMembers() {
			// The finalizer runs on the finalizer thread, so deregistration here happens at an
			// unpredictable time; the error slot gets a fresh Exception only to satisfy the ref
			// parameter, and its contents are ignored.
			Exception error = new Exception();
			// Only the BREW notification is deregistered by this call; the other registrations
			// made in _registerDeviceEvents are left in place.
			_deregisterDeviceEvents(ref error, false);
		}
		
		/// <summary>
		/// Checks devices.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="deviceType">Device type.</param>
		/// <param name="connectedDevices">Connected devices.</param>
		/// <param name="disconnectedDevices">Disconnected devices.</param>
		public void _listDevices(ref Exception error, bool sendNotification, DeviceType deviceType, ref ArrayList connectedDevices, ref ArrayList disconnectedDevices) {
			// The two lists are passed by ref, so the device manager may replace them rather than
			// fill the caller's instances.
			DeviceManager.DeviceManager.Instance.ListDevices(deviceType, ref connectedDevices, ref disconnectedDevices);			
		}

		/// <summary>
		/// Initializes a specific device.
		/// </summary>
		/// <param name="devID">Device identifier.</param>
		/// <param name="loadLists">Load lists.</param>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Success.</returns>
		public bool _initializeDevice(DeviceIdGeneric devID, bool loadLists, ref Exception error, bool sendNotification){
			ExceptionList exceptionList = null;
			// The device manager reports failures as an ExceptionList, which is handed back
			// through error even when it stays null.
			bool success = DeviceManager.DeviceManager.Instance.InitializeDevice(devID, loadLists, ref exceptionList);
			error = exceptionList;
			return success;
		}

		/// <summary>
		/// Initializes the computer.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Success.</returns>
		public bool _initializeComputer(ref Exception error, bool sendNotification){
			// The error argument is never written here, so callers get back whatever they passed
			// in. The computer is listed first: nothing else lists it on the full GUI's start.
			DeviceManager.DeviceManager.Instance.ListComputerDevice();
			return DeviceManager.DeviceManager.Instance.InitializeComputer();
		}

		/// <summary>
		/// Uninitializes the devices.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>>Success.</returns>
		public bool _uninitializeDevices(ref Exception error, bool sendNotification) {
			ExceptionList exceptionList = null;
			DeviceManager.DeviceManager.Instance.UninitializeDevices();
			// This always writes null to error and always returns true, whatever the device
			// manager did.
			error = exceptionList;
			return true;
		}

		/// <summary>
		/// Updates the devices.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <param name="deviceType">Device type.</param>
		public void _updateDevices(ref Exception error, bool sendNotification, DeviceType deviceType) {
			DeviceManager.DeviceManager.Instance.UpdateDevices(deviceType);
		}

		/// <summary>
		/// Loads the Media lists.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		public void _loadMediaLists(ref Exception error, bool sendNotification) {
			ExceptionList exceptionList = null;
			
			// Media list failures come back as one ExceptionList, which becomes the caller's
			// error, possibly null.
			MediaDBsPool.Instance.LoadMediaLists(ref exceptionList);
			error = exceptionList;
		}

		/// <summary>
		/// Device notification.
		/// </summary>
		/// <param name="deviceType">Device type.</param>
		/// <param name="connectedDevices">Connected devices.</param>
		/// <param name="disconnectedDevices">Disconnected devices.</param>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		public void _deviceNotification(DeviceType deviceType, ref ArrayList connectedDevices, ref ArrayList disconnectedDevices, ref Exception error, bool sendNotification) {
			// Update devices
			DeviceManager.DeviceManager.Instance.ListDevices(deviceType, ref connectedDevices, ref disconnectedDevices);			
	
			// Determine if should generate removal notification for the active profile
			bool devicesChanged = false;
			// Read once into a local so that the null check and the lock both use the same profile
			// object, even if engine.activeProfile is swapped meanwhile.
			DeviceProfileContext singleProfile = engine.activeProfile;
			if (singleProfile != null) {
				// Look and see if the current active device profile's Synchronizer's MediaGroups contains devices
				//		that no longer exist.  If so, notify the controller.
				lock (singleProfile.critical_section) {
					// Don't do anything if there's no active Synchronizer
					if (engine.synchronizerMembers._isSynchronizing(singleProfile)) {
						// A group whose source or target database can no longer be resolved counts
						// as a removed device; one such group is enough, so the loop stops at the
						// first hit.
						foreach(MediaGroupContext mediaGroupContext in singleProfile.mediaGroups.MediaGroups.Values) {
							MediaDBId mediaDBId = null;
							// Check source(s)
							mediaDBId = mediaGroupContext.sourceDBId; 
							if(mediaDBId != null) {
								if(DeviceManager.DeviceManager.Instance.GetMediaDB(mediaDBId) == null) {
									// The device no longer exists, so say that we should generate a notification for active device removal
									devicesChanged = true;
									// This break leaves the whole foreach, so the target of this
									// group is never checked; that is harmless because the outcome
									// is already decided.
									break; // Break out of the foreach loop if need to notify
								}
							}
							// Check target(s)
							mediaDBId = mediaGroupContext.targetDBId; 
							if(mediaDBId != null) {
								if(DeviceManager.DeviceManager.Instance.GetMediaDB(mediaDBId) == null) {
									// The device no longer exists, so say that we should generate a notification for active device removal
									devicesChanged = true;
									break; // Break out of the foreach loop if need to notify
								}
							}
						}
						
						// If a device of the active profile is gone, then notify the controller
						if (devicesChanged) {
							// The event gets a new DeviceProfile built from the context, not the
							// locked context itself, and it is raised while the profile lock is
							// still held.
							engine.internal_sendActiveDeviceRemovedEventN(new DeviceProfile(singleProfile));
						}
					} // Otherwise, nothing to do
				} // unlock
			}
		}

		#region Events subscribed to

		/// <summary>
		/// "Flash drive change" event occurs.
		/// </summary>
		/// <param name="eventType">event type</param>
		/// <param name="deviceID">device id</param>
		private void devEvents_onDeviceEventFlash(DeviceEventType eventType, String deviceID) {
			// Plug events are not handled on the notifying thread; they are queued as a command so
			// the engine core processes them in order.
			engine.Core.appendCommand(new CommandDeviceNotification(DeviceType.FlashDrive));
		}

		/// <summary>
		/// "Windows Mobile change" event occurs.
		/// </summary>
		/// <param name="eventType">event type</param>
		/// <param name="deviceID">device id</param>
		private void devEvents_onDeviceEventWinMobile(DeviceEventType eventType, Guid deviceID) {
			// The device Guid and event type are dropped; the queued command rescans every
			// WinMobile device.
			engine.Core.appendCommand(new CommandDeviceNotification(DeviceType.WinMobile));
		}

		/// <summary>
		/// "Symbian change" event occurs.
		/// </summary>
		/// <param name="eventType">event type</param>
		/// <param name="deviceID">device id</param>
		private void devEvents_onDeviceEventSymbian(DeviceEventType eventType, String deviceID) {
			engine.Core.appendCommand(new CommandDeviceNotification(DeviceType.Symbian));
		}

		/// <summary>
		/// "PELRINOR change" event occurs.
		/// </summary>
		/// <param name="eventType">event type</param>
		/// <param name="deviceID">device id</param>
		private void devEvents_onDeviceEventPELRINOR(DeviceEventType eventType, String deviceID) {
			// Unlike the other handlers, PELRINOR events are processed at once through the static
			// AppEngine.instance rather than queued, and any error returned is discarded.
			Exception ex = null;
			AppEngine.instance.processDeviceEventPELRINOR(eventType, deviceID, ref ex, false);
		}

		/// <summary>
		/// "BREW change" event occurs.
		/// </summary>
		/// <param name="eventType">event type</param>
		/// <param name="deviceID">device id</param>
		private void devEvents_onDeviceEventBREW(DeviceEventType eventType, String deviceID) {
			engine.Core.appendCommand(new CommandDeviceNotification(DeviceType.BREW));
		}
		#endregion //Events subscribed to

		/// <summary>
		/// Registers the device events.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		public void _registerDeviceEvents(ref Exception error, bool sendNotification) {
			// Flash drive notification is always registered, whatever the licence; the phone types
			// below need the full GUI and their own licence.
			DeviceNotificationFlash.flashDelegate = new Devices.DeviceEvents.onDeviceEventFlashDelegate(devEvents_onDeviceEventFlash);
			DeviceNotificationFlash.RegDeviceNotification();
			if (LicensingManager.isFullGui()) {
				if (LicensingManager.isWindowsMobileLicensed()) {
					DeviceNotificationWinMobile.winMobileDelegate = new Devices.DeviceEvents.onDeviceEventWinMobileDelegate(devEvents_onDeviceEventWinMobile);
					DeviceNotificationWinMobile.RegDeviceNotification();
				} 
				if (LicensingManager.isSymbianLicensed()) {
					DeviceNotificationSymbian.symbianDelegate = new Devices.DeviceEvents.onDeviceEventSymbianDelegate(devEvents_onDeviceEventSymbian);
					DeviceNotificationSymbian.RegDeviceNotification();
				} 
				if (LicensingManager.isPELRINORLicensed()) {
					DeviceNotificationPELRINOR.pelrinorDelegate = new Devices.DeviceEvents.onDeviceEventPELRINORDelegate(devEvents_onDeviceEventPELRINOR);
					DeviceNotificationPELRINOR.RegDeviceNotification();
				} 
				if (LicensingManager.isBREWLicensed()) {
					DeviceNotificationBREW.brewDelegate = new Devices.DeviceEvents.onDeviceEventBREWDelegate(devEvents_onDeviceEventBREW);
					DeviceNotificationBREW.RegDeviceNotification();
				}
			}
		}

		/// <summary>
		/// Deregisters the device events.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		public void _deregisterDeviceEvents(ref Exception error, bool sendNotification) { 
			// This only undoes the BREW registration, and only while BREW is still licensed at the
			// time of the call.
			if (LicensingManager.isBREWLicensed()) {
				DeviceNotificationBREW.DeRegDeviceNotification();
			}
		}
		
		
	}
}
