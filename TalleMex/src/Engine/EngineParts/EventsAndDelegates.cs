/*
 * Serves as the engine's central hub for callback events. For each kind of completion or status
 * notice it declares a delegate type, a private field holding the combined handler list, and a
 * public event whose add and remove accessors change that field. It also has a public method,
 * named with a leading underscore, that invokes the field. Subscribers attach through the events,
 * and code that finishes an operation calls the matching underscore method. That method does
 * nothing when no handler is attached and otherwise runs the handlers in order on the calling
 * thread. The only state is the delegate fields, and arguments are never inspected or changed on
 * the way through.
 */
using System;
using System.Collections;

using TalleMex.DeviceManager;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaDBs;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.MediaGroups;
using TalleMex.Engine.Notifications;
using TalleMex.Util;
using TalleMex.Media;

namespace TalleMex.Engine.EngineParts
{
	/// <summary>
	/// Has no constructor logic, so every delegate field starts out null, meaning no subscriber. An
	/// event gains an invocation list only once something subscribes to it.
	/// </summary>
	public class EventsAndDelegates
	{
		#region Delegate Declarations

		/// <summary>
		/// This is the only delegate here with no parameters, so its handlers get neither an error
		/// nor any context object when the close notice fires.
		/// </summary>
		public delegate void onCloseAppInstanceDelegate();

		/// <summary>
		/// The profile delegates from here down put the Exception first and any result objects
		/// after it. Nothing in this class ties the two together, so a handler cannot rely on a
		/// result being null when an error is given, or the reverse.
		/// </summary>
		public delegate void onRequestProfilesCompleteDelegate(Exception error, DeviceProfileCollection profileCollection);
		public delegate void onLoadProfileHeadersCompleteDelegate(Exception error);
		public delegate void onSaveProfilesCompleteDelegate(Exception error);
		public delegate void onLoadProfileCompleteDelegate(Exception error, DeviceProfile profile);
		/// <summary>
		/// Custom data is typed as IALTSerializable and arrives next to the DeviceProfile it was
		/// requested for. A handler subscribed once can therefore serve requests for several
		/// profiles.
		/// </summary>
		public delegate void onRequestProfileCustomDataCompleteDelegate(Exception error, DeviceProfile profile, IALTSerializable customData);
		public delegate void onSaveProfileCustomDataCompleteDelegate(Exception error, DeviceProfile profile);
		public delegate void onClearActiveProfileMediaGroupsCompleteDelegate(Exception error);
		/// <summary>
		/// The active-profile variants of the custom data request and save delegates leave out the
		/// DeviceProfile argument. A handler of these that needs the profile must get it from
		/// elsewhere.
		/// </summary>
		public delegate void onRequestActiveProfileCustomDataCompleteDelegate(Exception error, IALTSerializable customData);
		public delegate void onSaveActiveProfileCustomDataCompleteDelegate(Exception error);
		public delegate void onSaveProfileCompleteDelegate(Exception error, DeviceProfile profile);
		public delegate void onAddProfileCompleteDelegate(Exception error, DeviceProfile newProfile);
		public delegate void onRemoveProfileCompleteDelegate(Exception error, DeviceProfile profile);
		public delegate void onRenameProfileCompleteDelegate(Exception error, DeviceProfile profile);
		/// <summary>
		/// Carries both the DeviceProfile and a separate DeviceProfileData object, so a handler
		/// receives the profile and its data together in a single call.
		/// </summary>
		public delegate void onRequestProfileDataCompleteDelegate(Exception error, DeviceProfile profile, DeviceProfileData profileData);
		public delegate void onUnloadProfileCompleteDelegate(Exception error, DeviceProfile profile);
		public delegate void onSetActiveProfileCompleteDelegate(Exception error, DeviceProfile profile);
		public delegate void onSaveActiveProfileCompleteDelegate(Exception error);
		public delegate void onUpdateActiveProfilePrefsCompleteDelegate(Exception error);
		public delegate void onSetActiveProfilePrefsCompleteDelegate(Exception error);
		/// <summary>
		/// The only active-profile preference delegate with a result argument is this one, which
		/// hands back a PrefCollection; the update, set and add variants around it carry only the
		/// error.
		/// </summary>
		public delegate void onRequestActiveProfilePrefsCompleteDelegate(Exception error, PrefCollection prefCollection);
		public delegate void onAddActiveProfilePrefsCompleteDelegate(Exception error);
		public delegate void onGetActiveProfileSizeCompleteDelegate(Exception error);

		/// <summary>
		/// Each media group delegate returns the affected MediaGroup with the error, except the
		/// request case, which returns the whole MediaGroupCollection.
		/// </summary>
		public delegate void onCreateMediaGroupCompleteDelegate(Exception error, MediaGroup newGroup);
		public delegate void onRemoveMediaGroupCompleteDelegate(Exception error, MediaGroup group);
		public delegate void onUpdateMediaGroupCompleteDelegate(Exception error, MediaGroup group);
		public delegate void onRequestMediaGroupsCompleteDelegate(Exception error, MediaGroupCollection groupCollection);

		/// <summary>
		/// The media database and collection delegates mix typed results, such as MediaDBCollection
		/// and MediaDBDisplay, with untyped ArrayList and SortedList results. Several of them also
		/// hand back the database, id or parent collection alongside the list.
		/// </summary>
		public delegate void onListComputerMediaDBsCompleteDelegate(Exception error, MediaDBCollection mediaDBCollection);
		public delegate void onListMediaDBMediaCollectionsCompleteDelegate(Exception error, MediaDBGeneric mediaDB, ArrayList mediaCollections);
		/// <summary>
		/// Differs from the list delegate above it in passing a MediaDBId rather than a
		/// MediaDBGeneric object, so the handler gets the identifier and not the database instance.
		/// </summary>
		public delegate void onLoadMediaDBMediaCollectionsCompleteDelegate(Exception error, MediaDBId mediaDBId, ArrayList mediaCollections);
		public delegate void onListMediaCollectionsCompleteDelegate(Exception error, MediaCollection mediaCollection, ArrayList mediaCollections);
		/// <summary>
		/// Items arrive in a SortedList, which enumerates in the order of its keys' comparer rather
		/// than the order the raising code inserted them.
		/// </summary>
		public delegate void onListMediaItemsCompleteDelegate(Exception error, MediaCollection mediaCollection, SortedList mediaItems);
		/// <summary>
		/// Carries a MediaTypeFlags value as its last argument; the individual-database variant
		/// that follows has the same first three arguments but no media type.
		/// </summary>
		public delegate void onRequestMediaDBsCompleteDelegate(Exception error, DeviceIdGeneric deviceId, MediaDBDisplayCollection mediaDBCollection, MediaTypeFlags mediaType);
		public delegate void onRequestIndividualMediaDBsCompleteDelegate(Exception error, DeviceIdGeneric deviceId, MediaDBDisplayCollection mediaDBCollection);
		public delegate void onRequestMediaDBCompleteDelegate(Exception error, MediaDBDisplay mediaDB);
		public delegate void onCreateMediaDBFileSystemCustomCompleteDelegate(Exception error, MediaDBGeneric mediaDB);
		public delegate void onRequestMediaDBMediaCollectionsCompleteDelegate(Exception error, ArrayList items);
		public delegate void onRequestMediaCollectionCompleteDelegate(Exception error, MediaCollectionDisplay collection);
		/// <summary>
		/// Pairs the path string with a MediaCollectionItemDisplay, while the delegate below pairs
		/// the same kind of path with a Pair. Both keep the path as the second argument.
		/// </summary>
		public delegate void onAddNewIndividualItemCompleteDelegate(Exception error, string path, MediaCollectionItemDisplay individualItem);
		/// <summary>
		/// Pair comes from TalleMex.Util and is passed through unchanged with the path it
		/// belongs to.
		/// </summary>
		public delegate void onAddIndividualItemCompleteDelegate(Exception error, string path, Pair pair);

		/// <summary>
		/// In the device delegates, active devices come back in a SortedList. Listing and connect
		/// or disconnect notices split devices into two ArrayLists. Initialization, registration
		/// and uninitialization report only the error.
		/// </summary>
		public delegate void onEnumActiveDevicesCompleteDelegate(Exception error, SortedList devices);
		public delegate void onSetDeviceForProfileCompleteDelegate(Exception error);
		public delegate void onUploadDeviceClientCompleteDelegate(Exception error, DeviceIdGeneric devId);
		public delegate void onGetDeviceCompleteDelegate(Exception error, DeviceGeneric device);
		public delegate void onInitializeDevicesCompleteDelegate(Exception error);
		public delegate void onInitializeComputerCompleteDelegate(Exception error);
		public delegate void onUninitializeDevicesCompleteDelegate(Exception error);
		public delegate void onListDevicesCompleteDelegate(Exception error, ArrayList connectedDevices, ArrayList disconnectedDevices);
		public delegate void onRegisterDeviceEventsCompleteDelegate(Exception error);
		/// <summary>
		/// Has the same two device lists as the list-complete delegate above, plus a DeviceType
		/// between the error and the lists.
		/// </summary>
		public delegate void onDeviceConnectedOrDisconnectedDelegate(Exception error, DeviceType deviceType, ArrayList connectedDevices, ArrayList disconnectedDevices);
		public delegate void onUpdateDevicesCompleteDelegate(Exception error, DeviceType deviceType);

		public delegate void onLoadMediaListsCompleteDelegate(Exception error);

		/// <summary>
		/// The calculation and synchronization delegates reverse the usual order, putting the
		/// DeviceProfile first and the Exception second. The abort variants carry the profile
		/// alone.
		/// </summary>
		public delegate void onStartCalculationDelegate(DeviceProfile devProf, Exception error);
		public delegate void onAbortCalculationDelegate(DeviceProfile devProf);
		public delegate void onEndCalculationDelegate(DeviceProfile devProf, Exception error);
		public delegate void onErrorCalculationDelegate(DeviceProfile devProf, Exception error);

		public delegate void onStartSynchronizationDelegate(DeviceProfile devProf, Exception error);
		public delegate void onAbortSynchronizationDelegate(DeviceProfile devProf);
		public delegate void onEndSynchronizationDelegate(DeviceProfile devProf, Exception error);
		public delegate void onErrorSynchronizationDelegate(DeviceProfile devProf, Exception error);

		/// <summary>
		/// The progress delegate carries a NotificationGeneric object along with the profile. The
		/// delegate after it carries just the profile.
		/// </summary>
		public delegate void onProgressDelegate(DeviceProfile profile, NotificationGeneric notification);
		public delegate void onRemoveActiveDeviceDelegate(DeviceProfile profile);

		#endregion

		#region Event Declarations

		/// <summary>
		/// Each private field holds the combined invocation list for one event and stays null until
		/// a handler is added. Within this class, only the event accessors below write these fields
		/// and only the underscore methods read them.
		/// </summary>
		private onCloseAppInstanceDelegate	m_onCloseAppInstance;

		/// <summary>
		/// These are plain delegate fields rather than field-like events. Code inside this class
		/// could therefore assign or invoke them directly, bypassing the accessors and their lock.
		/// Outside code reaches them only through the events and the underscore methods.
		/// </summary>
		private onRequestProfilesCompleteDelegate m_onRequestProfilesComplete;
		private onLoadProfileHeadersCompleteDelegate m_onLoadProfileHeadersComplete;
		private onSaveProfilesCompleteDelegate m_onSaveProfilesComplete;
		private onLoadProfileCompleteDelegate m_onLoadProfileComplete;
		private onRequestProfileCustomDataCompleteDelegate m_onRequestProfileCustomDataComplete;
		private onSaveProfileCustomDataCompleteDelegate m_onSaveProfileCustomDataComplete;
		private onClearActiveProfileMediaGroupsCompleteDelegate m_onClearActiveProfileMediaGroupsComplete;
		private onRequestActiveProfileCustomDataCompleteDelegate m_onRequestActiveProfileCustomDataComplete;
		private onSaveActiveProfileCustomDataCompleteDelegate m_onSaveActiveProfileCustomDataComplete;
		private onSaveProfileCompleteDelegate m_onSaveProfileComplete;
		private onAddProfileCompleteDelegate m_onAddProfileComplete;
		private onRemoveProfileCompleteDelegate m_onRemoveProfileComplete;
		private onRenameProfileCompleteDelegate m_onRenameProfileComplete;
		private onRequestProfileDataCompleteDelegate m_onRequestProfileDataComplete;
		private onUnloadProfileCompleteDelegate m_onUnloadProfileComplete;
		private onSetActiveProfileCompleteDelegate m_onSetActiveProfileComplete;
		private onSaveActiveProfileCompleteDelegate m_onSaveActiveProfileComplete;
		private onUpdateActiveProfilePrefsCompleteDelegate m_onUpdateActiveProfilePrefsComplete;
		private onSetActiveProfilePrefsCompleteDelegate m_onSetActiveProfilePrefsComplete;
		private onRequestActiveProfilePrefsCompleteDelegate m_onRequestActiveProfilePrefsComplete;
		private onAddActiveProfilePrefsCompleteDelegate m_onAddActiveProfilePrefsComplete;
		private onGetActiveProfileSizeCompleteDelegate m_onGetActiveProfileSizeComplete;

		/// <summary>
		/// The media group fields back the four media group events, which are raised with the group
		/// or group collection each operation produced.
		/// </summary>
		private onCreateMediaGroupCompleteDelegate m_onCreateMediaGroupComplete;
		private onRemoveMediaGroupCompleteDelegate m_onRemoveMediaGroupComplete;
		private onUpdateMediaGroupCompleteDelegate m_onUpdateMediaGroupComplete;
		private onRequestMediaGroupsCompleteDelegate m_onRequestMediaGroupsComplete;

		/// <summary>
		/// The media database and collection fields follow, including the two individual-item
		/// fields that end this group.
		/// </summary>
		private onListComputerMediaDBsCompleteDelegate m_onListComputerMediaDBsComplete;
		private onListMediaDBMediaCollectionsCompleteDelegate m_onListMediaDBMediaCollectionsComplete;
		private onLoadMediaDBMediaCollectionsCompleteDelegate m_onLoadMediaDBMediaCollectionsComplete;
		private onListMediaCollectionsCompleteDelegate m_onListMediaCollectionsComplete;
		private onListMediaItemsCompleteDelegate m_onListMediaItemsComplete;
		private onRequestMediaDBsCompleteDelegate m_onRequestMediaDBsComplete;
		private onRequestIndividualMediaDBsCompleteDelegate m_onRequestIndividualMediaDBsComplete;
		private onRequestMediaDBCompleteDelegate m_onRequestMediaDBComplete;
		private onCreateMediaDBFileSystemCustomCompleteDelegate m_onCreateMediaDBFileSystemCustomComplete;
		private onRequestMediaDBMediaCollectionsCompleteDelegate m_onRequestMediaDBMediaCollectionsComplete;
		private onRequestMediaCollectionCompleteDelegate m_onRequestMediaCollectionComplete;
		private onAddNewIndividualItemCompleteDelegate m_onAddNewIndividualItemComplete;
		private onAddIndividualItemCompleteDelegate	m_onAddIndividualItemComplete;

		/// <summary>
		/// The device fields back both operation completions and the unsolicited connect or
		/// disconnect notice.
		/// </summary>
		private onEnumActiveDevicesCompleteDelegate m_onEnumActiveDevicesComplete;
		private onSetDeviceForProfileCompleteDelegate m_onSetDeviceForProfileComplete;
		private onUploadDeviceClientCompleteDelegate m_onUploadDeviceClientComplete;
		private onGetDeviceCompleteDelegate m_onGetDeviceComplete;
		private onInitializeDevicesCompleteDelegate m_onInitializeDevicesComplete;
		private onInitializeComputerCompleteDelegate m_onInitializeComputerComplete;
		private onUninitializeDevicesCompleteDelegate m_onUninitializeDevicesComplete;
		private onListDevicesCompleteDelegate m_onListDevicesComplete;
		private onRegisterDeviceEventsCompleteDelegate m_onRegisterDeviceEventsComplete;
		private onDeviceConnectedOrDisconnectedDelegate m_onDeviceConnectedOrDisconnected;
		private onUpdateDevicesCompleteDelegate	m_onUpdateDevicesComplete;

		private onLoadMediaListsCompleteDelegate m_onLoadMediaListsComplete;

		/// <summary>
		/// The calculation and synchronization fields come in matching sets of four: start, abort,
		/// end and error.
		/// </summary>
		private onStartCalculationDelegate m_onStartCalculation;
		private onAbortCalculationDelegate m_onAbortCalculation;
		private onEndCalculationDelegate m_onEndCalculation;
		private onErrorCalculationDelegate m_onErrorCalculation;

		private onStartSynchronizationDelegate m_onStartSynchronization;
		private onAbortSynchronizationDelegate m_onAbortSynchronization;
		private onEndSynchronizationDelegate m_onEndSynchronization;
		private onErrorSynchronizationDelegate m_onErrorSynchronization;

		/// <summary>
		/// The progress field can be invoked many times during one operation, so every subscriber
		/// runs on each notification.
		/// </summary>
		private onProgressDelegate m_onProgress;
		private onRemoveActiveDeviceDelegate m_onRemoveActiveDevice;

		/// <summary>
		/// Custom add and remove accessors replace the compiler's default event storage. The
		/// handler list therefore lives in the private field above, and every change to it happens
		/// inside the accessor's lock.
		/// </summary>
		public event onCloseAppInstanceDelegate onCloseAppInstance
		{
			// MethodImplOptions.Synchronized makes the runtime lock this instance for the duration
			// of the accessor. Every accessor in the class carries it, so subscribing to one event
			// waits while another thread subscribes to any other event on the same object. Any
			// outside lock taken on this object contends with them too.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				// The += operator builds a new combined delegate and stores it, so a list already
				// read by a running raise is not affected. Adding null leaves the list unchanged,
				// and adding the same handler twice makes it run twice per raise.
				m_onCloseAppInstance += value;
			}
			// The remove accessor takes the same instance lock as add. An add and a remove
			// arriving on two threads are therefore applied one after the other, and neither
			// overwrites the other's result.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				// The -= operator removes the last matching occurrence, matched by target and
				// method. A fresh delegate built from the same method on the same object still
				// unsubscribes. Removing a handler that was never added changes nothing, and
				// removing the last one sets the field back to null.
				m_onCloseAppInstance -= value;
			}
		}
		/// <summary>
		/// C# lets only the declaring class invoke an event, so these public underscore methods are
		/// how other engine parts fire it. Because the method is public, any holder of this object
		/// can raise the event.
		/// </summary>
		public void _onCloseAppInstance()
		{
			// The null check turns a raise with no subscribers into a no-op instead of a
			// NullReferenceException. Handlers run synchronously in subscription order. An
			// exception thrown by one propagates to the caller and the handlers after it do not
			// run.
			if (m_onCloseAppInstance != null) m_onCloseAppInstance();
		}

		/// <summary>
		/// Subscribing here attaches a handler that receives each profile collection result the
		/// engine reports through the raise method below.
		/// </summary>
		public event onRequestProfilesCompleteDelegate onRequestProfilesComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				// Suppose handler A is added, then B, then A again. A raise calls A, B, A. A
				// single -= of A then removes the later A, so the next raise calls A, B.
				m_onRequestProfilesComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestProfilesComplete -= value;
			}
		}
		/// <summary>
		/// Arguments go to handlers in the delegate's declared order: the error first, then the
		/// collection.
		/// </summary>
		public void _onRequestProfilesComplete(Exception error, DeviceProfileCollection profileCollection)
		{
			// Every handler receives the same DeviceProfileCollection reference. Changes one
			// handler makes to it are visible to the handlers after it and to the caller once the
			// raise returns.
			if (m_onRequestProfilesComplete != null) m_onRequestProfilesComplete(error, profileCollection);
		}

		public event onLoadProfileHeadersCompleteDelegate onLoadProfileHeadersComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onLoadProfileHeadersComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onLoadProfileHeadersComplete -= value;
			}
		}
		public void _onLoadProfileHeadersComplete(Exception error)
		{
			// Forwards only the error. A null error reaches handlers as null, because this class
			// never tests, wraps or replaces it.
			if (m_onLoadProfileHeadersComplete != null) m_onLoadProfileHeadersComplete(error);
		}

		public event onSaveProfilesCompleteDelegate onSaveProfilesComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onSaveProfilesComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onSaveProfilesComplete -= value;
			}
		}
		public void _onSaveProfilesComplete(Exception error)
		{
			// Handlers share one Exception object when an error is reported, so state one handler
			// sets on it, such as entries in its Data dictionary, is seen by the rest.
			if (m_onSaveProfilesComplete != null) m_onSaveProfilesComplete(error);
		}
	
		public event onLoadProfileCompleteDelegate onLoadProfileComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onLoadProfileComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onLoadProfileComplete -= value;
			}
		}
		/// <summary>
		/// Neither argument is checked. A call with a null profile reaches handlers exactly as a
		/// call with a real one would.
		/// </summary>
		public void _onLoadProfileComplete(Exception error, DeviceProfile profile)
		{
			if (m_onLoadProfileComplete != null) m_onLoadProfileComplete(error, profile);
		}
		public event onRequestProfileCustomDataCompleteDelegate onRequestProfileCustomDataComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestProfileCustomDataComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestProfileCustomDataComplete -= value;
			}
		}
		public void _onRequestProfileCustomDataComplete(Exception error, DeviceProfile profile, IALTSerializable customData)
		{
			// Forwards three arguments in the order error, profile, customData, matching the
			// parameters of the IALTSerializable-carrying delegate.
			if (m_onRequestProfileCustomDataComplete != null) m_onRequestProfileCustomDataComplete (error, profile, customData);
		}
		public event onSaveProfileCustomDataCompleteDelegate onSaveProfileCustomDataComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onSaveProfileCustomDataComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onSaveProfileCustomDataComplete -= value;
			}
		}
		public void _onSaveProfileCustomDataComplete(Exception error, DeviceProfile profile)
		{
			// Handlers get the profile whose custom data was saved, together with the error,
			// unchanged from what the caller passed.
			if (m_onSaveProfileCustomDataComplete != null) m_onSaveProfileCustomDataComplete(error, profile);
		}
		public event onClearActiveProfileMediaGroupsCompleteDelegate onClearActiveProfileMediaGroupsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onClearActiveProfileMediaGroupsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onClearActiveProfileMediaGroupsComplete -= value;
			}
		}
		public void _onClearActiveProfileMediaGroupsComplete(Exception error)
		{
			// Carries no result object, so a handler can only learn the outcome from whether the
			// error is null and from state it reads elsewhere.
			if (m_onClearActiveProfileMediaGroupsComplete != null) m_onClearActiveProfileMediaGroupsComplete(error);
		}
		public event onRequestActiveProfileCustomDataCompleteDelegate onRequestActiveProfileCustomDataComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestActiveProfileCustomDataComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestActiveProfileCustomDataComplete -= value;
			}
		}
		public void _onRequestActiveProfileCustomDataComplete(Exception error, IALTSerializable customData)
		{
			// The custom data reference is passed as given. With no subscribers, the object the
			// caller built is simply dropped by this method.
			if (m_onRequestActiveProfileCustomDataComplete != null) m_onRequestActiveProfileCustomDataComplete(error, customData);
		}
		public event onSaveActiveProfileCustomDataCompleteDelegate onSaveActiveProfileCustomDataComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onSaveActiveProfileCustomDataComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onSaveActiveProfileCustomDataComplete -= value;
			}
		}
		public void _onSaveActiveProfileCustomDataComplete(Exception error)
		{
			// Reads the field twice, once for the test and once for the call, just like the other
			// raise methods; the missing space after if has no effect.
			if(m_onSaveActiveProfileCustomDataComplete != null) m_onSaveActiveProfileCustomDataComplete(error);
		}
		public event onSaveProfileCompleteDelegate onSaveProfileComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onSaveProfileComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onSaveProfileComplete -= value;
			}
		}
		public void _onSaveProfileComplete(Exception error, DeviceProfile profile)
		{
			// The profile argument is the same object the caller passed, so handlers that keep a
			// reference to it hold the live profile, not a snapshot.
			if (m_onSaveProfileComplete != null) m_onSaveProfileComplete(error, profile);
		}
		public event onAddProfileCompleteDelegate onAddProfileComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onAddProfileComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onAddProfileComplete -= value;
			}
		}
		public void _onAddProfileComplete(Exception error, DeviceProfile newProfile)
		{
			// Passes the newly added profile under the parameter name newProfile; the value and
			// order are unchanged from the call.
			if (m_onAddProfileComplete != null) m_onAddProfileComplete(error, newProfile);
		}
		public event onRemoveProfileCompleteDelegate onRemoveProfileComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRemoveProfileComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRemoveProfileComplete -= value;
			}
		}
		public void _onRemoveProfileComplete(Exception error, DeviceProfile profile)
		{
			// The removed profile is still handed to handlers as an object reference. Whatever
			// state it holds at raise time is what they see.
			if (m_onRemoveProfileComplete != null) m_onRemoveProfileComplete(error, profile);
		}
		public event onRenameProfileCompleteDelegate onRenameProfileComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRenameProfileComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRenameProfileComplete -= value;
			}
		}
		public void _onRenameProfileComplete(Exception error, DeviceProfile profile)
		{
			// Does not look at the profile's name or any other member; renaming details reach
			// handlers only through the profile object itself.
			if (m_onRenameProfileComplete != null) m_onRenameProfileComplete(error, profile);
		}
		public event onRequestProfileDataCompleteDelegate onRequestProfileDataComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestProfileDataComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestProfileDataComplete -= value;
			}
		}
		public void _onRequestProfileDataComplete(Exception error, DeviceProfile profile, DeviceProfileData profileData)
		{
			// Both the profile and its DeviceProfileData go to every handler in one call, so no
			// handler sees one without the other.
			if (m_onRequestProfileDataComplete != null) m_onRequestProfileDataComplete(error, profile, profileData);
		}
		public event onUnloadProfileCompleteDelegate onUnloadProfileComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onUnloadProfileComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onUnloadProfileComplete -= value;
			}
		}
		public void _onUnloadProfileComplete(Exception error, DeviceProfile profile)
		{
			// Raised with the unloaded profile and the error. Each subscriber runs before this
			// method returns to the code that unloaded it.
			if (m_onUnloadProfileComplete != null) m_onUnloadProfileComplete(error, profile);
		}
		public event onSetActiveProfileCompleteDelegate onSetActiveProfileComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onSetActiveProfileComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onSetActiveProfileComplete -= value;
			}
		}
		public void _onSetActiveProfileComplete(Exception error, DeviceProfile profile)
		{
			// A handler that subscribes or unsubscribes to this event while it is being raised
			// changes only later raises. The list already fetched for the current call is
			// immutable.
			if (m_onSetActiveProfileComplete != null) m_onSetActiveProfileComplete(error, profile);
		}
		public event onSaveActiveProfileCompleteDelegate onSaveActiveProfileComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onSaveActiveProfileComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onSaveActiveProfileComplete -= value;
			}
		}
		public void _onSaveActiveProfileComplete(Exception error)
		{
			// Only the error is forwarded, since the save-active delegate has no profile
			// parameter.
			if (m_onSaveActiveProfileComplete != null) m_onSaveActiveProfileComplete(error);
		}
		public event onUpdateActiveProfilePrefsCompleteDelegate onUpdateActiveProfilePrefsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onUpdateActiveProfilePrefsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onUpdateActiveProfilePrefsComplete -= value;
			}
		}
		public void _onUpdateActiveProfilePrefsComplete(Exception error)
		{
			// One of three error-only preference notices. Subscribers to one do not receive the
			// others, because each has its own field and delegate type.
			if (m_onUpdateActiveProfilePrefsComplete != null) m_onUpdateActiveProfilePrefsComplete(error);
		}
		
		public event onSetActiveProfilePrefsCompleteDelegate onSetActiveProfilePrefsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onSetActiveProfilePrefsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onSetActiveProfilePrefsComplete -= value;
			}
		}
		public void _onSetActiveProfilePrefsComplete(Exception error)
		{
			// The error passes straight to the set-preferences subscribers.
			if (m_onSetActiveProfilePrefsComplete != null) m_onSetActiveProfilePrefsComplete(error);
		}
		public event onRequestActiveProfilePrefsCompleteDelegate onRequestActiveProfilePrefsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestActiveProfilePrefsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				// The missing space before -= does not change anything; removal behaves exactly as
				// in the other remove accessors.
				m_onRequestActiveProfilePrefsComplete-= value;
			}
		}
		public void _onRequestActiveProfilePrefsComplete(Exception error, PrefCollection prefCollection)
		{
			// The PrefCollection is passed by reference, so handlers that change it alter the
			// collection the caller still holds.
			if (m_onRequestActiveProfilePrefsComplete != null) m_onRequestActiveProfilePrefsComplete(error, prefCollection);
		}
		public event onAddActiveProfilePrefsCompleteDelegate onAddActiveProfilePrefsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onAddActiveProfilePrefsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onAddActiveProfilePrefsComplete -= value;
			}
		}
		public void _onAddActiveProfilePrefsComplete(Exception error)
		{
			// Error-only, like the update and set preference notices above.
			if (m_onAddActiveProfilePrefsComplete != null) m_onAddActiveProfilePrefsComplete(error);
		}

		public event onGetActiveProfileSizeCompleteDelegate onGetActiveProfileSizeComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onGetActiveProfileSizeComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onGetActiveProfileSizeComplete -= value;
			}
		}
		public void _onGetActiveProfileSizeComplete(Exception error)
		{
			// The only argument forwarded is the error, because the delegate has no other
			// parameter.
			if (m_onGetActiveProfileSizeComplete != null) m_onGetActiveProfileSizeComplete(error);
		}

		public event onCreateMediaGroupCompleteDelegate onCreateMediaGroupComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onCreateMediaGroupComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onCreateMediaGroupComplete -= value;
			}
		}
		public void _onCreateMediaGroupComplete(Exception error, MediaGroup newGroup)
		{
			// Forwards the newly created MediaGroup. A null group is passed through if the caller
			// supplies one.
			if (m_onCreateMediaGroupComplete != null) m_onCreateMediaGroupComplete(error, newGroup);
		}
		public event onRemoveMediaGroupCompleteDelegate onRemoveMediaGroupComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRemoveMediaGroupComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRemoveMediaGroupComplete -= value;
			}
		}
		public void _onRemoveMediaGroupComplete(Exception error, MediaGroup group)
		{
			// The removed MediaGroup reaches handlers as the same instance the caller passed.
			if (m_onRemoveMediaGroupComplete != null) m_onRemoveMediaGroupComplete(error, group);
		}
		public event onUpdateMediaGroupCompleteDelegate onUpdateMediaGroupComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onUpdateMediaGroupComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onUpdateMediaGroupComplete -= value;
			}
		}
		public void _onUpdateMediaGroupComplete(Exception error, MediaGroup group)
		{
			// Handlers receive the updated group object itself, not a copy, since MediaGroup is
			// passed as a reference.
			if (m_onUpdateMediaGroupComplete != null) m_onUpdateMediaGroupComplete(error, group);
		}
		public event onRequestMediaGroupsCompleteDelegate onRequestMediaGroupsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestMediaGroupsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestMediaGroupsComplete -= value;
			}
		}
		public void _onRequestMediaGroupsComplete(Exception error, MediaGroupCollection groupCollection)
		{
			// The whole MediaGroupCollection goes to each handler in one call, with no per-group
			// raise.
			if (m_onRequestMediaGroupsComplete != null) m_onRequestMediaGroupsComplete(error, groupCollection);
		}

		public event onListComputerMediaDBsCompleteDelegate onListComputerMediaDBsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onListComputerMediaDBsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onListComputerMediaDBsComplete -= value;
			}
		}
		public void _onListComputerMediaDBsComplete(Exception error, MediaDBCollection mediaDBCollection)
		{
			// Passes the MediaDBCollection reference through. The trailing whitespace after the
			// statement has no effect.
			if (m_onListComputerMediaDBsComplete != null) m_onListComputerMediaDBsComplete(error, mediaDBCollection); 
		}
		public event onListMediaDBMediaCollectionsCompleteDelegate onListMediaDBMediaCollectionsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onListMediaDBMediaCollectionsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onListMediaDBMediaCollectionsComplete -= value;
			}
		}
		public void _onListMediaDBMediaCollectionsComplete(Exception error, MediaDBGeneric mediaDB, ArrayList mediaCollections)
		{
			// Handlers receive the database and its collections list together. The ArrayList
			// elements are objects and must be cast before use.
			if (m_onListMediaDBMediaCollectionsComplete != null) m_onListMediaDBMediaCollectionsComplete(error, mediaDB, mediaCollections); 
		}
		public event onLoadMediaDBMediaCollectionsCompleteDelegate	onLoadMediaDBMediaCollectionsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onLoadMediaDBMediaCollectionsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onLoadMediaDBMediaCollectionsComplete -= value;
			}
		}
		public void _onLoadMediaDBMediaCollectionsComplete(Exception error, MediaDBId mediaDBId, ArrayList mediaCollections)
		{
			// Differs from the list notice above only in passing a MediaDBId where that one passes
			// the MediaDBGeneric database.
			if (m_onLoadMediaDBMediaCollectionsComplete != null) m_onLoadMediaDBMediaCollectionsComplete(error, mediaDBId, mediaCollections); 
		}
		public event onListMediaCollectionsCompleteDelegate onListMediaCollectionsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onListMediaCollectionsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onListMediaCollectionsComplete -= value;
			}
		}
		public void _onListMediaCollectionsComplete(Exception error, MediaCollection mediaCollection, ArrayList mediaCollections)
		{
			// The parent MediaCollection comes first and its child collections second, so a
			// handler receives the source and the results of one listing together.
			if (m_onListMediaCollectionsComplete != null) m_onListMediaCollectionsComplete(error, mediaCollection, mediaCollections); 
		}
		public event onListMediaItemsCompleteDelegate onListMediaItemsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onListMediaItemsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onListMediaItemsComplete -= value;
			}
		}
		public void _onListMediaItemsComplete(Exception error, MediaCollection mediaCollection, SortedList mediaItems)
		{
			// The SortedList of items is passed as one reference. Enumerating it in a handler
			// follows key order, whatever order the caller filled it in.
			if (m_onListMediaItemsComplete != null) m_onListMediaItemsComplete(error, mediaCollection, mediaItems); 
		}
		public event onRequestMediaDBsCompleteDelegate onRequestMediaDBsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestMediaDBsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestMediaDBsComplete -= value;
			}
		}
		/// <summary>
		/// This is the only media raise with four parameters. The order is error, deviceId,
		/// mediaDBCollection, mediaType, and the MediaTypeFlags value is passed without change.
		/// </summary>
		public void _onRequestMediaDBsComplete(Exception error, DeviceIdGeneric deviceId, MediaDBDisplayCollection mediaDBCollection, MediaTypeFlags mediaType)
		{
			if (m_onRequestMediaDBsComplete != null) m_onRequestMediaDBsComplete(error, deviceId, mediaDBCollection, mediaType); 
		}
		public event onRequestIndividualMediaDBsCompleteDelegate onRequestIndividualMediaDBsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestIndividualMediaDBsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestIndividualMediaDBsComplete -= value;
			}
		}
		public void _onRequestIndividualMediaDBsComplete(Exception error, DeviceIdGeneric deviceId, MediaDBDisplayCollection mediaDBCollection)
		{
			// Same as the four-argument request above minus the MediaTypeFlags, so handlers for it
			// cannot tell which media type was requested from this call alone.
			if (m_onRequestIndividualMediaDBsComplete != null) m_onRequestIndividualMediaDBsComplete(error, deviceId, mediaDBCollection); 
		}
		public event onRequestMediaDBCompleteDelegate	onRequestMediaDBComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestMediaDBComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestMediaDBComplete -= value;
			}
		}
		public void _onRequestMediaDBComplete(Exception error, MediaDBDisplay mediaDB)
		{
			// A single MediaDBDisplay goes to each handler with the error.
			if (m_onRequestMediaDBComplete != null) m_onRequestMediaDBComplete(error, mediaDB);
		}
		public event onCreateMediaDBFileSystemCustomCompleteDelegate onCreateMediaDBFileSystemCustomComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onCreateMediaDBFileSystemCustomComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onCreateMediaDBFileSystemCustomComplete -= value;
			}
		}
		public void _onCreateMediaDBFileSystemCustomComplete(Exception error, MediaDBGeneric mediaDB)
		{
			// Forwards the MediaDBGeneric the file-system custom creation produced, or null if
			// that is what the caller passed.
			if (m_onCreateMediaDBFileSystemCustomComplete != null) m_onCreateMediaDBFileSystemCustomComplete(error, mediaDB);
		}
		public event onRequestMediaDBMediaCollectionsCompleteDelegate onRequestMediaDBMediaCollectionsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestMediaDBMediaCollectionsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestMediaDBMediaCollectionsComplete -= value;
			}
		}
		public void _onRequestMediaDBMediaCollectionsComplete(Exception error, ArrayList items)
		{
			// Carries only an untyped ArrayList with no owning database or collection, so the
			// handler gets the items without their source.
			if (m_onRequestMediaDBMediaCollectionsComplete != null) m_onRequestMediaDBMediaCollectionsComplete(error, items);
		}
		public event onRequestMediaCollectionCompleteDelegate	onRequestMediaCollectionComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRequestMediaCollectionComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRequestMediaCollectionComplete -= value;
			}
		}
		public void _onRequestMediaCollectionComplete(Exception error, MediaCollectionDisplay collection)
		{
			// The single MediaCollectionDisplay is passed straight through to each subscriber.
			if (m_onRequestMediaCollectionComplete != null) m_onRequestMediaCollectionComplete(error, collection);
		}
		public event onAddNewIndividualItemCompleteDelegate	onAddNewIndividualItemComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onAddNewIndividualItemComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onAddNewIndividualItemComplete -= value;
			}
		}
		public void _onAddNewIndividualItemComplete(Exception error, string path, MediaCollectionItemDisplay individualItem)
		{
			// Handlers get the path as the caller wrote it; no normalization or existence check
			// happens here.
			if (m_onAddNewIndividualItemComplete != null) m_onAddNewIndividualItemComplete(error, path, individualItem);
		}
		public event onAddIndividualItemCompleteDelegate onAddIndividualItemComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onAddIndividualItemComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onAddIndividualItemComplete -= value;
			}
		}
		public void _onAddIndividualItemComplete(Exception error, string path, Pair pair)
		{
			// Matches the new-item raise above in argument order, but the third argument is a
			// Pair.
			if(m_onAddIndividualItemComplete !=null)m_onAddIndividualItemComplete(error, path, pair);
		}

		public event onEnumActiveDevicesCompleteDelegate onEnumActiveDevicesComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onEnumActiveDevicesComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onEnumActiveDevicesComplete -= value;
			}
		}
		public void _onEnumActiveDevicesComplete(Exception error, SortedList devices)
		{
			// The SortedList of active devices is shared by reference with every handler, so all
			// of them see the same entries in key order.
			if (m_onEnumActiveDevicesComplete != null) m_onEnumActiveDevicesComplete(error, devices); 
		}
		public event onSetDeviceForProfileCompleteDelegate onSetDeviceForProfileComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onSetDeviceForProfileComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onSetDeviceForProfileComplete -= value;
			}
		}
		public void _onSetDeviceForProfileComplete(Exception error)
		{
			// Carries only the error, so the device and profile involved are not passed to
			// handlers.
			if (m_onSetDeviceForProfileComplete != null) m_onSetDeviceForProfileComplete(error);
		}
		public event onUploadDeviceClientCompleteDelegate onUploadDeviceClientComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onUploadDeviceClientComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onUploadDeviceClientComplete -= value;
			}
		}
		public void _onUploadDeviceClientComplete(Exception error, DeviceIdGeneric devId)
		{
			// The DeviceIdGeneric is forwarded with the error, so handlers receive the id of the
			// device the upload concerned.
			if (m_onUploadDeviceClientComplete != null) m_onUploadDeviceClientComplete(error, devId);
		}
		public event onGetDeviceCompleteDelegate onGetDeviceComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onGetDeviceComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onGetDeviceComplete -= value;
			}
		}
		public void _onGetDeviceComplete(Exception error, DeviceGeneric device)
		{
			// Forwards the DeviceGeneric object as given. A null device reaches handlers
			// unchanged.
			if (m_onGetDeviceComplete != null) m_onGetDeviceComplete(error, device);
		}
		public event onInitializeDevicesCompleteDelegate onInitializeDevicesComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onInitializeDevicesComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onInitializeDevicesComplete -= value;
			}
		}
		public void _onInitializeDevicesComplete(Exception error)
		{
			// Error-only. Subscribers are told that device initialization finished but get no
			// device list from this call.
			if (m_onInitializeDevicesComplete != null) m_onInitializeDevicesComplete(error);
		}
		public event onInitializeComputerCompleteDelegate onInitializeComputerComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onInitializeComputerComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onInitializeComputerComplete -= value;
			}
		}
		public void _onInitializeComputerComplete(Exception error)
		{
			// The computer initialization notice is error-only as well and is kept apart from the
			// device one by having its own field.
			if (m_onInitializeComputerComplete != null) m_onInitializeComputerComplete(error);
		}
		public event onUninitializeDevicesCompleteDelegate onUninitializeDevicesComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onUninitializeDevicesComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onUninitializeDevicesComplete -= value;
			}
		}
		public void _onUninitializeDevicesComplete(Exception error)
		{
			// The error is passed to uninitialization subscribers with nothing else.
			if (m_onUninitializeDevicesComplete != null) m_onUninitializeDevicesComplete(error);
		}
		public event onListDevicesCompleteDelegate onListDevicesComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onListDevicesComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onListDevicesComplete -= value;
			}
		}
		public void _onListDevicesComplete(Exception error, ArrayList connectedDevices, ArrayList disconnectedDevices)
		{
			// The connected and disconnected lists are forwarded separately. For example, with two
			// connected devices and none disconnected, handlers get a two-element list and
			// whatever second list the caller passes, empty or null.
			if (m_onListDevicesComplete != null) m_onListDevicesComplete(error, connectedDevices, disconnectedDevices);
		}
		public event onRegisterDeviceEventsCompleteDelegate onRegisterDeviceEventsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRegisterDeviceEventsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRegisterDeviceEventsComplete -= value;
			}
		}
		public void _onRegisterDeviceEventsComplete(Exception error)
		{
			// The this. qualifier reads the same field as an unqualified name would, so this
			// behaves exactly like the other raise methods.
			if (this.m_onRegisterDeviceEventsComplete != null) this.m_onRegisterDeviceEventsComplete(error);
		}
		public event onDeviceConnectedOrDisconnectedDelegate onDeviceConnectedOrDisconnected
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onDeviceConnectedOrDisconnected += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onDeviceConnectedOrDisconnected -= value;
			}
		}
		public void _onDeviceConnectedOrDisconnected(Exception error, DeviceType deviceType, ArrayList connectedDevices, ArrayList disconnectedDevices)
		{
			// Forwards the DeviceType ahead of the two lists, in the order the delegate declares.
			if (m_onDeviceConnectedOrDisconnected != null) m_onDeviceConnectedOrDisconnected(error, deviceType, connectedDevices, disconnectedDevices);
		}
		public event onUpdateDevicesCompleteDelegate onUpdateDevicesComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onUpdateDevicesComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onUpdateDevicesComplete -= value;
			}
		}
		public void _onUpdateDevicesComplete(Exception error, DeviceType deviceType)
		{
			// Handlers receive the DeviceType the caller passed along with the error.
			if (this.m_onUpdateDevicesComplete != null) this.m_onUpdateDevicesComplete(error, deviceType);
		}

		public event onLoadMediaListsCompleteDelegate onLoadMediaListsComplete
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onLoadMediaListsComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onLoadMediaListsComplete -= value;
			}
		}
		public void _onLoadMediaListsComplete(Exception error)
		{
			// Error-only. The loaded lists themselves are not passed through this event.
			if (m_onLoadMediaListsComplete != null) m_onLoadMediaListsComplete(error);
		}

		public event onStartCalculationDelegate	onStartCalculation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onStartCalculation += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onStartCalculation -= value;
			}
		}
		public void _onStartCalculation(DeviceProfile devProf, Exception error)
		{
			// The profile comes before the error here, matching the reversed parameter order of
			// the calculation delegates.
			if (m_onStartCalculation != null) m_onStartCalculation(devProf, error);
		}
		public event onAbortCalculationDelegate onAbortCalculation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onAbortCalculation += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onAbortCalculation -= value;
			}
		}
		public void _onAbortCalculation(DeviceProfile devProf)
		{
			// Abort passes only the profile. Handlers cannot receive an Exception from this event.
			if (m_onAbortCalculation != null) m_onAbortCalculation(devProf);
		}
		public event onEndCalculationDelegate onEndCalculation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onEndCalculation += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onEndCalculation -= value;
			}
		}
		public void _onEndCalculation(DeviceProfile devProf, Exception error)
		{
			// End of calculation carries an error slot as well, so a handler sees the same shape
			// of call as the start and error notices.
			if (m_onEndCalculation != null) m_onEndCalculation(devProf, error);
		}
		public event onErrorCalculationDelegate onErrorCalculation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onErrorCalculation += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onErrorCalculation -= value;
			}
		}
		public void _onErrorCalculation(DeviceProfile devProf, Exception error)
		{
			// Calculation error notices have their own subscriber list, separate from end notices,
			// though both share the same arguments.
			if (m_onErrorCalculation != null) m_onErrorCalculation(devProf, error);
		}
		public event onStartSynchronizationDelegate onStartSynchronization
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onStartSynchronization += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onStartSynchronization -= value;
			}
		}
		public void _onStartSynchronization(DeviceProfile devProf, Exception error)
		{
			// Synchronization start uses the profile-then-error order of the calculation set.
			if (m_onStartSynchronization != null) m_onStartSynchronization(devProf, error);
		}
		public event onAbortSynchronizationDelegate onAbortSynchronization
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onAbortSynchronization += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onAbortSynchronization -= value;
			}
		}
		public void _onAbortSynchronization(DeviceProfile devProf)
		{
			// Like calculation abort, this passes only the profile.
			if (m_onAbortSynchronization != null) m_onAbortSynchronization(devProf);
		}
		public event onEndSynchronizationDelegate onEndSynchronization
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onEndSynchronization += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onEndSynchronization -= value;
			}
		}
		public void _onEndSynchronization(DeviceProfile devProf, Exception error)
		{
			// End of synchronization forwards profile and error to each handler in subscription
			// order.
			if (m_onEndSynchronization != null) m_onEndSynchronization(devProf, error);
		}
		public event onErrorSynchronizationDelegate onErrorSynchronization
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onErrorSynchronization += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onErrorSynchronization -= value;
			}
		}
		public void _onErrorSynchronization(DeviceProfile devProf, Exception error)
		{
			// A handler that throws here stops the later error handlers from running and
			// propagates to whatever code reported the synchronization error.
			if (m_onErrorSynchronization != null) m_onErrorSynchronization(devProf, error);
		}
		

		public event onProgressDelegate onProgress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onProgress += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onProgress -= value;
			}
		}
		/// <summary>
		/// Progress may be raised often. Each raise runs every handler synchronously on the
		/// caller's thread, so a slow handler delays the caller each time.
		/// </summary>
		public void _onProgress(DeviceProfile profile, NotificationGeneric notification)
		{
			// The NotificationGeneric object is passed by reference; handlers see exactly the
			// notification instance the caller built.
			if (this.m_onProgress != null) this.m_onProgress(profile, notification);
		}
		public event onRemoveActiveDeviceDelegate onRemoveActiveDevice
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_onRemoveActiveDevice += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_onRemoveActiveDevice -= value;
			}
		}
		/// <summary>
		/// Passes just the profile, with no device object or error.
		/// </summary>
		public void _onRemoveActiveDevice(DeviceProfile profile)
		{
			// Uses the this. qualifier like the progress raise above, with the same effect as an
			// unqualified field read.
			if (this.m_onRemoveActiveDevice != null) this.m_onRemoveActiveDevice(profile);
		}
		#endregion
	}
}
