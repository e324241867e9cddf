/*
 * Gives the rest of the program one shared entry to the engine. A single instance holds the engine
 * parts and the EngineCore, and turns each public call into a command object handed to the core.
 * Blocking methods pass the command to Core.ExecuteCommand and cast its object result to the type
 * they return; queuing methods pass it to Core.appendCommand and return at once. createInstance
 * must run before any call, and closeInstance stops the core's thread once the commands queued
 * before it have run. activeProfile and profiles are read straight from the profile part, without
 * a command.
 */
using System;
using System.Collections;

using TalleMex.DeviceManager;
using TalleMex.Devices;
using TalleMex.Media;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaDBs;
using TalleMex.Util;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.EngineParts;
using TalleMex.Engine.EngineParts.Commands;
using TalleMex.Engine.MediaGroups;
using TalleMex.Engine.Notifications;

namespace TalleMex.Engine
{
	/// <summary>
	/// The engine's facade. A method x(..., ref error, sendNotification) runs its command on the
	/// engine thread and returns the command's result; a method xN(...) only queues the command,
	/// whose result arrives as the matching event.
	/// </summary>
	public class AppEngine : EventsAndDelegates
	{
		/// <summary>
		/// Null until createInstance and again after closeInstance; instance returns it as it is,
		/// so callers see null outside that span.
		/// </summary>
		private static AppEngine m_instance = null;

		/// <summary>
		/// Each part is constructed with this engine and kept for the engine's life; none of these
		/// fields is reassigned after the constructor.
		/// </summary>
		private ProfileMembers m_profileMembers;
		private MediaDBMembers m_mediaDBMembers;
		private MediaGroupMembers m_mediaGroupMembers;
		private InitializationMembers m_initializationMembers;
		private SynchronizerMembers m_synchronizerMembers;
		private EngineCore m_core;

		/// <summary>
		/// The engine core starts its thread in its constructor, so it is created last.
		/// </summary>
		private AppEngine()
		{
			m_profileMembers = new ProfileMembers(this);
			m_mediaDBMembers = new MediaDBMembers(this);
			m_mediaGroupMembers = new MediaGroupMembers(this);
			m_initializationMembers = new InitializationMembers(this);
			m_synchronizerMembers = new SynchronizerMembers(this);
			m_core = new EngineCore(this);
		}

		public static AppEngine instance
		{
			get { return m_instance; }
		}

		/// <summary>
		/// Each call builds a whole new engine and overwrites the static reference, so it must run
		/// before instance or closeInstance is used.
		/// </summary>
		public static void createInstance()
		{
			m_instance = new AppEngine();
		}

		/// <summary>
		/// Commands queued before this one still run; then the engine thread ends.
		/// </summary>
		public static void closeInstance()
		{
			// m_instance is dereferenced without a null check, so createInstance must have run
			// first.
			m_instance.Core.appendCommand(new CommandStopThread());
			// The static reference is cleared only after Join returns, so instance stays usable
			// while the queued commands finish.
			m_instance.Core.Join();
			m_instance = null;
		}

		#region Parts

		public EngineCore Core
		{
			get { return m_core; }
		}

		public ProfileMembers profileMembers
		{
			get { return m_profileMembers; }
		}

		public MediaDBMembers mediaDBMembers
		{
			get { return m_mediaDBMembers; }
		}

		public MediaGroupMembers mediaGroupMembers
		{
			get { return m_mediaGroupMembers; }
		}

		public InitializationMembers initializationMembers
		{
			get { return m_initializationMembers; }
		}

		public SynchronizerMembers synchronizerMembers
		{
			get { return m_synchronizerMembers; }
		}

		/// <summary>
		/// Read from the profile part on the caller's thread rather than through a command, so the
		/// value is not ordered with commands still waiting in the queue.
		/// </summary>
		public DeviceProfileContext activeProfile
		{
			get { return m_profileMembers.activeProfile; }
		}

		/// <summary>
		/// Read on the caller's thread, like activeProfile.
		/// </summary>
		public DeviceProfileContextCollection profiles
		{
			get { return m_profileMembers.profiles; }
		}

		#endregion

		#region Devices

		/// <summary>
		/// Blocking form: the caller waits on ExecuteCommand, and error and sendNotification are
		/// handed to it as they are.
		/// </summary>
		public void listDevices(ref Exception error, bool sendNotification, DeviceType deviceType)
		{
			Core.ExecuteCommand(new CommandListDevices(deviceType), ref error, sendNotification);
		}

		/// <summary>
		/// Queued form of listDevices: the same command goes to appendCommand, and the call returns
		/// before it runs.
		/// </summary>
		public void listDevicesN(DeviceType deviceType)
		{
			Core.appendCommand(new CommandListDevices(deviceType));
		}

		/// <summary>
		/// This overload leaves loadLists to CommandInitializeDevice's one-argument constructor;
		/// the next overload passes it explicitly.
		/// </summary>
		public void initializeDevice(DeviceIdGeneric deviceId, ref Exception error, bool sendNotification)
		{
			Core.ExecuteCommand(new CommandInitializeDevice(deviceId), ref error, sendNotification);
		}

		public void initializeDevice(DeviceIdGeneric deviceId, bool loadLists, ref Exception error, bool sendNotification)
		{
			Core.ExecuteCommand(new CommandInitializeDevice(deviceId, loadLists), ref error, sendNotification);
		}

		/// <summary>
		/// The computer has only a queued form here; callers learn of the result through the
		/// matching event.
		/// </summary>
		public void initializeComputerN()
		{
			Core.appendCommand(new CommandInitializeComputer());
		}

		public void registerDeviceEvents(ref Exception error, bool sendNotification)
		{
			Core.ExecuteCommand(new CommandRegisterDeviceEvents(), ref error, sendNotification);
		}

		public void registerDeviceEventsN()
		{
			Core.appendCommand(new CommandRegisterDeviceEvents());
		}

		public void uninitializeDevices(ref Exception error, bool sendNotification)
		{
			Core.ExecuteCommand(new CommandUninitializeDevices(), ref error, sendNotification);
		}

		/// <summary>
		/// ExecuteCommand returns object, so the command must answer a SortedList; a result of any
		/// other type makes this cast throw InvalidCastException.
		/// </summary>
		public SortedList getActiveDevices(DeviceType deviceType, ref Exception error, bool sendNotification)
		{
			return (SortedList)Core.ExecuteCommand(new CommandEnumActiveDevices(deviceType), ref error, sendNotification);
		}

		public DeviceGeneric getDevice(DeviceIdGeneric deviceId, ref Exception error, bool sendNotification)
		{
			return (DeviceGeneric)Core.ExecuteCommand(new CommandGetDevice(deviceId), ref error, sendNotification);
		}

		/// <summary>
		/// The command answers an int 0 for an unknown device.
		/// </summary>
		public double getDeviceFreeSpaceMB(DeviceIdGeneric deviceId, ref Exception error, bool sendNotification)
		{
			return Convert.ToDouble(Core.ExecuteCommand(new CommandGetDeviceFreeSpaceMB(deviceId), ref error, sendNotification));
		}

		public bool checkDeviceClient(DeviceIdGeneric deviceId, ref Exception error, bool sendNotification)
		{
			// (bool) unboxes the result, so the command must answer a boxed bool; unlike the
			// reference casts, a null result cannot be unboxed. The other bool methods share this
			// rule.
			return (bool)Core.ExecuteCommand(new CommandCheckDeviceClient(deviceId), ref error, sendNotification);
		}

		public void uploadDeviceClientN(DeviceIdGeneric deviceId)
		{
			Core.appendCommand(new CommandUploadDeviceClient(deviceId));
		}

		/// <summary>
		/// The device id arrives as text here, while the other device methods take a
		/// DeviceIdGeneric.
		/// </summary>
		public void processDeviceEventPELRINOR(DeviceEventType eventType, string deviceId, ref Exception error, bool sendNotification)
		{
			Core.ExecuteCommand(new CommandDeviceEventPELRINOR(eventType, deviceId), ref error, sendNotification);
		}

		#endregion

		#region Profiles

		public DeviceProfileCollection requestProfiles(ref Exception error, bool sendNotification)
		{
			// Blocking form of requestProfilesN below; this one hands the collection back to the
			// caller directly.
			return (DeviceProfileCollection)Core.ExecuteCommand(new CommandRequestProfiles(), ref error, sendNotification);
		}

		public void requestProfilesN()
		{
			Core.appendCommand(new CommandRequestProfiles());
		}

		public bool loadProfileHeaders(ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandLoadProfileHeaders(), ref error, sendNotification);
		}

		public DeviceProfile addProfile(string profileName, ref Exception error, bool sendNotification)
		{
			return (DeviceProfile)Core.ExecuteCommand(new CommandAddProfile(profileName), ref error, sendNotification);
		}

		public bool renameProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandRenameProfile(profile), ref error, sendNotification);
		}

		public bool removeProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandRemoveProfile(profile), ref error, sendNotification);
		}

		/// <summary>
		/// A null profile leaves no profile active.
		/// </summary>
		public bool setActiveProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandSetActiveProfile(profile), ref error, sendNotification);
		}

		public bool loadProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandLoadProfile(profile), ref error, sendNotification);
		}

		public bool saveProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandSaveProfile(profile), ref error, sendNotification);
		}

		public bool unloadProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandUnloadProfile(profile), ref error, sendNotification);
		}

		public bool saveActiveProfile(ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandSaveActiveProfile(), ref error, sendNotification);
		}

		public bool saveActiveProfileCustomData(IALTSerializable customData, ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandSaveActiveProfileCustomData(customData), ref error, sendNotification);
		}

		public IALTSerializable requestActiveProfileCustomData(ref Exception error, bool sendNotification)
		{
			return (IALTSerializable)Core.ExecuteCommand(new CommandRequestActiveProfileCustomData(), ref error, sendNotification);
		}

		public bool clearActiveProfileMediaGroups(ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandClearActiveProfileMediaGroups(), ref error, sendNotification);
		}

		/// <summary>
		/// The argument comes last, after error and sendNotification, as in the other preference
		/// and media-DB methods, not first as in the profile methods.
		/// </summary>
		public void setActiveProfilePreferences(ref Exception error, bool sendNotification, PrefCollection prefCollection)
		{
			Core.ExecuteCommand(new CommandSetActiveProfilePreferences(prefCollection), ref error, sendNotification);
		}

		public PrefCollection requestActiveProfilePreferences(ref Exception error, bool sendNotification)
		{
			return (PrefCollection)Core.ExecuteCommand(new CommandRequestActiveProfilePreferences(), ref error, sendNotification);
		}

		public void updateActiveProfilePrefs(ref Exception error, bool sendNotification, ArrayList mediaCollectionsDisplay)
		{
			Core.ExecuteCommand(new CommandUpdateActiveProfilePrefs(mediaCollectionsDisplay), ref error, sendNotification);
		}

		public ProfileSize getActiveProfileSize(ref Exception error, bool sendNotification, MediaTypeFlags mediaType)
		{
			return (ProfileSize)Core.ExecuteCommand(new CommandGetActiveProfileSize(mediaType), ref error, sendNotification);
		}

		#endregion

		#region Media DBs

		public MediaDBCollection listComputerMediaDBs(ref Exception error, bool sendNotification)
		{
			return (MediaDBCollection)Core.ExecuteCommand(new CommandListComputerMediaDBs(), ref error, sendNotification);
		}

		public ArrayList listMediaCollections(ref Exception error, bool sendNotification, MediaCollection mediaCollection)
		{
			return (ArrayList)Core.ExecuteCommand(new CommandListMediaCollections(mediaCollection), ref error, sendNotification);
		}

		/// <summary>
		/// Same name as the overload above but a different command, chosen at compile time by
		/// whether a MediaCollection or a MediaDBGeneric is passed; a bare null argument matches
		/// both overloads and does not compile.
		/// </summary>
		public ArrayList listMediaCollections(ref Exception error, bool sendNotification, MediaDBGeneric mediaDB)
		{
			return (ArrayList)Core.ExecuteCommand(new CommandListMediaDBMediaCollections(mediaDB), ref error, sendNotification);
		}

		public SortedList listMediaItems(ref Exception error, bool sendNotification, MediaCollection mediaCollection)
		{
			return (SortedList)Core.ExecuteCommand(new CommandListMediaItems(mediaCollection), ref error, sendNotification);
		}

		public void loadMediaCollections(ref Exception error, bool sendNotification, MediaDBId mediaDBId, bool recursive)
		{
			Core.ExecuteCommand(new CommandLoadMediaDBMediaCollections(mediaDBId, recursive), ref error, sendNotification);
		}

		public void markMediaDBToBeSavedInSnapshot(ref Exception error, bool sendNotification, MediaDBId mediaDBId, bool toBeSaved)
		{
			Core.ExecuteCommand(new CommandMarkMediaDBToBeSavedInSnapshot(mediaDBId, toBeSaved), ref error, sendNotification);
		}

		public MediaDBDisplayCollection requestMediaDBs(ref Exception error, bool sendNotification, DeviceIdGeneric deviceId)
		{
			// Requests every media type by passing MediaTypeFlags.All to the four-argument
			// overload.
			return requestMediaDBs(ref error, sendNotification, deviceId, MediaTypeFlags.All);
		}

		public MediaDBDisplayCollection requestMediaDBs(ref Exception error, bool sendNotification, DeviceIdGeneric deviceId, MediaTypeFlags mediaType)
		{
			return (MediaDBDisplayCollection)Core.ExecuteCommand(new CommandRequestMediaDBs(deviceId, mediaType), ref error, sendNotification);
		}

		public MediaDBDisplayCollection requestIndividualMediaDBs(ref Exception error, bool sendNotification)
		{
			return (MediaDBDisplayCollection)Core.ExecuteCommand(new CommandRequestIndividualMediaDBs(), ref error, sendNotification);
		}

		public ArrayList requestMediaDBMediaCollections(ref Exception error, bool sendNotification, MediaDBDisplay mediaDBDisplay)
		{
			// mediaDBDisplay is dereferenced on the caller's thread, so a null display throws
			// before any command is built; only its mediaDBId reaches the command.
			return (ArrayList)Core.ExecuteCommand(new CommandRequestMediaDBMediaCollections(mediaDBDisplay.mediaDBId), ref error, sendNotification);
		}

		public MediaDBGeneric createMediaDBFileSystemCustom(ref Exception error, bool sendNotification, MediaTypeFlags mediaTypeFlags, ArrayList locations)
		{
			return (MediaDBGeneric)Core.ExecuteCommand(new CommandCreateMediaDBFileSystemCustom(mediaTypeFlags, locations), ref error, sendNotification);
		}

		public MediaCollectionItemDisplay addNewIndividualItem(ref Exception error, bool sendNotification, string path)
		{
			return (MediaCollectionItemDisplay)Core.ExecuteCommand(new CommandAddNewIndividualItem(path), ref error, sendNotification);
		}

		public Pair addIndividualItem(ref Exception error, bool sendNotification, string path)
		{
			// The command must answer a Pair; the cast fails for any other type.
			return (Pair)Core.ExecuteCommand(new CommandAddIndividualItem(path), ref error, sendNotification);
		}

		#endregion

		#region Media groups

		public MediaGroup createMediaGroup(ref Exception error, bool sendNotification)
		{
			return (MediaGroup)Core.ExecuteCommand(new CommandCreateMediaGroup(), ref error, sendNotification);
		}

		public bool updateMediaGroup(MediaGroup group, ref Exception error, bool sendNotification)
		{
			return (bool)Core.ExecuteCommand(new CommandUpdateMediaGroup(group), ref error, sendNotification);
		}

		public MediaGroupCollection requestMediaGroups(ref Exception error, bool sendNotification)
		{
			return (MediaGroupCollection)Core.ExecuteCommand(new CommandRequestMediaGroups(), ref error, sendNotification);
		}

		#endregion

		#region Synchronization

		/// <summary>
		/// Returns when the calculation has ended, with the number of planned items (0 when it
		/// could not start or failed).
		/// </summary>
		public int calculateForActiveProfile(ref Exception error, bool sendNotification)
		{
			// Convert.ToInt32 turns the boxed result into an int whatever numeric type the command
			// answers, and a null result into 0. Null is passed as the profile, as in every
			// ForActiveProfile method of this class.
			return Convert.ToInt32(Core.ExecuteCommand(new CommandStartCalculating(null), ref error, sendNotification));
		}

		public void startCalculatingForActiveProfileN()
		{
			Core.appendCommand(new CommandStartCalculating(null));
		}

		public void startSynchronizationForActiveProfileN()
		{
			// Queued; the call returns before synchronization starts, and its outcome arrives as
			// events.
			Core.appendCommand(new CommandStartSynchronizing(null));
		}

		public void abortSynchronizingForActiveProfile()
		{
			// Queued only, so it returns at once; abortSynchronizingAndWaitForActiveProfile below
			// sends the same command but blocks until it has run.
			Core.appendCommand(new CommandAbortSynchronizing(null));
		}

		/// <summary>
		/// Returns when the synchronization task has ended.
		/// </summary>
		public void abortSynchronizingAndWaitForActiveProfile()
		{
			// The error is collected in a local that is dropped on return, and sendNotification is
			// false, so the caller gets no failure and no notification from this call.
			Exception error = null;
			Core.ExecuteCommand(new CommandAbortSynchronizing(null), ref error, false);
		}

		public void suspendSynchronizingAndWaitForActiveProfile()
		{
			Exception error = null;
			// Same blocking pattern as the abort above, with the suspend command and a null
			// profile.
			Core.ExecuteCommand(new CommandSuspendSynchronizing(null), ref error, false);
		}

		public void resumeSynchronizingAndWaitForActiveProfile()
		{
			Exception error = null;
			// Same blocking pattern, with the resume command; it waits until the command has run
			// on the engine thread.
			Core.ExecuteCommand(new CommandResumeSynchronizing(null), ref error, false);
		}

		public void abortSynchronizing(DeviceProfile profile)
		{
			Exception error = null;
			// Unlike the ForActiveProfile methods, this hands the given profile to the command
			// instead of null.
			Core.ExecuteCommand(new CommandAbortSynchronizing(profile), ref error, false);
		}

		#endregion

		#region Notifications from the engine's own tasks

		public void internal_sendProgressNotification(DeviceProfile profile, NotificationGeneric notification, ref Exception error, bool sendNotification)
		{
			// The blocking and queued forms build the same command, carrying the profile together
			// with the notification.
			Core.ExecuteCommand(new CommandProgressNotification(profile, notification), ref error, sendNotification);
		}

		public void internal_sendProgressNotificationN(DeviceProfile profile, NotificationGeneric notification)
		{
			Core.appendCommand(new CommandProgressNotification(profile, notification));
		}

		public void internal_sendSynchronizerNotificationN(DeviceProfile profile, Exception error, CommandSendSynchronizerNotification.NotificationType type)
		{
			// Queued only; the error travels inside the command as data rather than through a ref
			// error of a blocking call.
			Core.appendCommand(new CommandSendSynchronizerNotification(profile, error, type));
		}

		public void internal_sendActiveDeviceRemovedEventN(DeviceProfile profile)
		{
			// Queued, so the caller returns before the removal event is handled on the engine
			// thread.
			Core.appendCommand(new internal_CommandActiveDeviceRemovedEvent(profile));
		}

		#endregion
	}
}
