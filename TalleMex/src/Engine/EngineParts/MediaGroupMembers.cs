using System;
using System.Windows.Forms;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.MediaGroups;

namespace TalleMex.Engine.EngineParts {
	/// <summary>
	/// Every change to a profile's groups happens under that profile's critical_section, so readers
	/// such as the removal check in _deviceNotification never see a half-updated group.
	/// </summary>
	public class MediaGroupMembers {
		#region Fields
		
		private AppEngine engine;
		
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_engine">Engine.</param>
		public MediaGroupMembers(AppEngine _engine) {
			engine = _engine;
		}
		
		/// <summary>
		/// Creates the media group.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Media group.</returns>
		public MediaGroup _createMediaGroup(ref Exception error, bool sendNotification) {
			// Require an active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					MediaGroup mediaGroup = null;
					
					// Instantiate a group with a unique id
					MediaGroupContext mediaGroupContext = new MediaGroupContext();
					// Each new MediaGroupId is taken to be unique; the group is registered in the
					// profile before the caller sees it.
					mediaGroupContext.groupId = new MediaGroupId();
					
					// Add back to the group context list
					activeProfile.mediaGroups.AddGroup(mediaGroupContext);
					
					// Instantiate a new mediaGroup object
					mediaGroup = new MediaGroup(mediaGroupContext);

					// The returned wrapper is built from the stored context; later edits only
					// reach the profile through _updateMediaGroup.
					return mediaGroup;
				}
			}
			return null;			
		}

		/// <summary>
		/// Removes the media group.
		/// </summary>
		/// <param name="group">Removing group</param>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Success.</returns>
		public bool _removeMediaGroup(MediaGroup group, ref Exception error, bool sendNotification) {
			// Require an active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					// Check for bad group
					if (group == null) {
						// A null group counts as success here, unlike _updateMediaGroup, which
						// reports it as MediaGroupIsNull.
						return true;
					}
					
					// Remove the mediaGroup from the context list
					if(!activeProfile.mediaGroups.RemoveGroup(group.groupId)) {
						// If the id is not in the profile, error is set to MediaGroupNotExists and
						// false is returned, so removing the same group twice fails the second
						// time.
						error = new MediaGroupException(MediaGroupException.ExceptionType.MediaGroupNotExists);
						return false;
					}
				}
				// Returning false without setting error only happens when checkActiveProfile
				// fails, and that call sets error itself.
				return true;
			}
			return false;	
		}

		/// <summary>
		/// Updates the media group.
		/// </summary>
		/// <param name="group">Group.</param>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Success.</returns>
		public bool _updateMediaGroup(MediaGroup group, ref Exception error, bool sendNotification) {
			// Require an active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					// Check for bad group
					if (!CheckGroup(group, ref error)) {
						return false;
					}
					
					// Retrieving mediaGroup
					MediaGroupContext mediaGroupContext = activeProfile.mediaGroups.GetGroup(group.groupId);					
					if(mediaGroupContext == null) {
						error = new MediaGroupException(MediaGroupException.ExceptionType.MediaGroupNotExists);
						return false;
					} else {
						// Update fields of media group
						mediaGroupContext.displayName = group.displayName;
						mediaGroupContext.mediaTypeFlags = group.mediaTypeFlags;
						mediaGroupContext.sourceDBId = group.sourceDBId;
						mediaGroupContext.targetDBId = group.targetDBId;
						mediaGroupContext.mediaGroupType = group.mediaGroupType;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Requests the media groups.
		/// </summary>
		/// <param name="error">Error.</param>
		/// <param name="sendNotification">Send notification.</param>
		/// <returns>Media groups.</returns>
		public MediaGroupCollection _requestMediaGroups(ref Exception error, bool sendNotification) {
			MediaGroupCollection mediaGroupCollection = null;
			
			// Require an active profile
			if (engine.profileMembers.checkActiveProfile(ref error)) {
				DeviceProfileContext activeProfile = engine.profileMembers.activeProfile;
				lock (activeProfile.critical_section) {
					// The caller gets a new collection built from the profile's groups, so the
					// caller cannot add or remove groups in the profile through it.
					mediaGroupCollection = new MediaGroupCollection(activeProfile.mediaGroups);
				}
				return mediaGroupCollection;
			}
			return null;		
		}

		/// <summary>
		/// Checks the group.
		/// </summary>
		/// <param name="group">Group.</param>
		/// <param name="error">Error.</param>
		/// <returns>Group status.</returns>
		public bool CheckGroup(MediaGroup group, ref Exception error) {
			if (group == null) {
				error = new MediaGroupException(MediaGroupException.ExceptionType.MediaGroupIsNull);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Checks the group.
		/// </summary>
		/// <param name="group">Group.</param>
		/// <param name="error">Error.</param>
		/// <returns>Group status.</returns>
		public bool CheckGroup(MediaGroupContext group, ref Exception error) {
			if (group == null) {
				error = new MediaGroupException(MediaGroupException.ExceptionType.MediaGroupIsNull);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Clonings the group.
		/// </summary>
		/// <param name="group">Group.</param>
		/// <returns>Cloned group.</returns>
		public MediaGroup CloneGroup(MediaGroup group) {
			if (group != null) {
				// Clone is declared to return object, so the result is cast back; a null group
				// clones to null.
				return (MediaGroup) group.Clone();
			}
			return null;
		}
	}
}
