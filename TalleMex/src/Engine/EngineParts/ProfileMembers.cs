/*
 * Keeps the engine's in-memory list of device profiles and the currently active one, and carries
 * out the profile operations behind the engine. These cover loading the headers from XML, adding,
 * removing, renaming, loading, unloading and saving profiles, and reading or replacing the active
 * profile's custom data, preferences and media groups. Most methods follow one pattern: check the
 * argument, look up the DeviceProfileContext by id in m_profiles, lock that context's
 * critical_section, call its method, and turn an XmlSyncException or an unknown id into the ref
 * error with a false or null result. _loadProfileHeaders has to run before any lookup by id,
 * because m_profiles stays null until then. Switching the active profile goes back through the
 * engine's save, unload and load calls.
 */
using System;
using System.Collections;

using TalleMex.Util;
using TalleMex.Util.Xml;
using TalleMex.Engine;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.IDS;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.Notifications;
using TalleMex.Engine.MediaGroups;
using TalleMex.Engine.DeviceProfiles.Preferences;

namespace TalleMex.Engine.EngineParts
{
    public class ProfileMembers
    {
        /// <summary>
        /// The owning engine; _saveProfiles and _setActiveProfile call back into it to save, unload
        /// and load profiles.
        /// </summary>
        AppEngine engine;
        /// <summary>
        /// Stays null until _loadProfileHeaders succeeds; the methods that look profiles up by id
        /// expect it to be set.
        /// </summary>
        public DeviceProfileContextCollection m_profiles = null;
        /// <summary>
        /// The active profile context, or null when none is active; besides the public setters,
        /// _setActiveProfile is the method that assigns it.
        /// </summary>
        public DeviceProfileContext m_activeProfile = null;

        public DeviceProfileContext activeProfile
        {
            get { return m_activeProfile; }
            set { m_activeProfile = value; }
        }
        public DeviceProfileContextCollection profiles
        {
            get { return m_profiles; }
            set { m_profiles = value; }
        }


        public ProfileMembers(AppEngine _engine)
        {
            engine = _engine;
        }




        // profiles internals
        public bool _loadProfileHeaders(ref Exception error, bool sendNotification)
        {
            // Headers are loaded only once: when m_profiles is already set, later calls return
            // true without rereading the XML.
            if (m_profiles == null)
            {
                try
                {
                    m_profiles = XmlSync.GetProfiles();
                    // A null result from the XML store becomes an empty collection, so later
                    // lookups find no profiles instead of meeting a null list.
                    if (m_profiles == null)
                        m_profiles = new DeviceProfileContextCollection();
                }
                catch (XmlSyncException xmlSyncException)
                {
                    // On failure m_profiles stays null, the exception is handed back through
                    // error, and false is returned.
                    error = xmlSyncException;
                    Logger.Write("Exception occurs in ProfileMembers._loadProfileHeaders(...). \"{0}\"\n{1}",
                        Logger.LogStyle.none, xmlSyncException, xmlSyncException.StackTrace);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves every profile context that is currently loaded by wrapping it in a DeviceProfile
        /// and passing it to engine.saveProfile; contexts that are not loaded are skipped. The
        /// collection's SyncRoot is held for the whole loop, and each context's critical_section is
        /// held around its own save. The first failure stops the loop, copies its exception into
        /// error and returns false, so profiles later in the list are not saved. When m_profiles is
        /// still null nothing happens and the result is true.
        /// </summary>
        public bool _saveProfiles(ref Exception error, bool sendNotification)
        {
            bool result = true;
            if (m_profiles != null)
            {
                lock (m_profiles.profiles.SyncRoot)
                {
                    foreach (DeviceProfileContext profile in m_profiles.profiles.Values)
                    {
                        lock (profile.critical_section)
                        {
                            if (profile.isLoaded())
                            {
                                Exception _error = null;
                                if (!engine.saveProfile(new DeviceProfile(profile), ref _error, sendNotification))
                                {
                                    error = _error;
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads one profile's full data by id. A null profile gives ProfileIsNull and an id absent
        /// from m_profiles gives ProfileNotExists. Otherwise the result of the context's load() is
        /// returned; an XmlSyncException from it is logged, stored in error and turned into false.
        /// </summary>
        public bool _loadProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
        {
            if (!checkProfile(profile, ref error))
                return false;

            DeviceProfileContext profileCtx = m_profiles.GetProfile(profile.profileId);
            if (profileCtx != null)
            {
                lock (profileCtx.critical_section)
                {
                    try
                    {
                        return profileCtx.load();
                    }
                    catch (XmlSyncException xmlSyncException)
                    {
                        error = xmlSyncException;
                        Logger.Write("Exception occurs in ProfileMembers._loadProfile(...). \"{0}\"\n{1}",
                            Logger.LogStyle.none, xmlSyncException, xmlSyncException.StackTrace);
                    }
                }
            }
            else
            {
                error = new ProfileException(ProfileException.ExceptionType.ProfileNotExists);
            }
            return false;
        }

        /// <summary>
        /// Saves one profile by id: first the custom media DB file-system data held for the context
        /// through DeviceManager's Computer object, then the context itself. A null profile counts
        /// as nothing to save and returns true, while an unknown id sets ProfileNotExists. If the
        /// file-system step throws XmlSyncException, the context save is never reached and false is
        /// returned.
        /// </summary>
        public bool _saveProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
        {
            if (profile == null)
                return true;

            DeviceProfileContext profileCtx = m_profiles.GetProfile(profile.profileId);
            if (profileCtx != null)
            {
                lock (profileCtx.critical_section)
                {
                    try
                    {
                        DeviceManager.DeviceManager.Instance.Computer.saveMediaDBsFileSystemCustom(profileCtx);
                        return profileCtx.save();
                    }
                    catch (XmlSyncException xmlSyncException)
                    {
                        error = xmlSyncException;
                        Logger.Write("Exception occurs in ProfileMembers._saveProfile(...). \"{0}\"\n{1}",
                            Logger.LogStyle.none, xmlSyncException, xmlSyncException.StackTrace);
                    }
                }
            }
            else
            {
                error = new ProfileException(ProfileException.ExceptionType.ProfileNotExists);
            }
            return false;
        }


        /// <summary>
        /// Creates a profile with a fresh DeviceProfileId and the given display name. It is written
        /// to the XML store first and added to m_profiles only if that write succeeds, so a failed
        /// write leaves the list unchanged and returns null with error set. After it is added, the
        /// computer's individual media DB file system is created for it, and the caller gets a new
        /// DeviceProfile built from the context.
        /// </summary>
        public DeviceProfile _addProfile(String newProfileName, ref Exception error, bool sendNotification)
        {
            DeviceProfileContext newProfile = new DeviceProfileContext(true);
            newProfile.displayName = newProfileName;
            newProfile.profileId = new DeviceProfileId();
    
            try { XmlSync.AddProfile(newProfile, null); }
            catch (XmlSyncException xmlSyncException)
            {
                error = xmlSyncException;
                Logger.Write("Exception occurs in ProfileMembers._addProfile(...). \"{0}\"\n{1}",
                    Logger.LogStyle.none, xmlSyncException, xmlSyncException.StackTrace);
                return null;
            }

            m_profiles.addProfile(newProfile);

            DeviceManager.DeviceManager.Instance.Computer.createMediaDBsFileSystemIndividual(newProfile);
            return new DeviceProfile(newProfile);
        }

        /// <summary>
        /// Deletes a profile in three steps: its custom media DB file system, then its stored data
        /// through remove(), then its entry in m_profiles under the collection lock. The active
        /// profile cannot be removed and gives ProfileIsActive, found by comparing ids with
        /// CompareTo. A null profile returns true and an unknown id gives ProfileNotExists. If an
        /// XmlSyncException is thrown before the last step, the entry stays in m_profiles and the
        /// result is false.
        /// </summary>
        public bool _removeProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
        {
            if (profile == null)
                return true;

            if (m_activeProfile != null)
            {
                if (m_activeProfile.profileId.CompareTo(profile.profileId) == 0)
                {
                    error = new ProfileException(ProfileException.ExceptionType.ProfileIsActive);
                    return false;
                }
            }

            DeviceProfileContext profileCtx = m_profiles.GetProfile(profile.profileId);
            if (profileCtx != null)
            {
                lock (profileCtx.critical_section)
                {
                    try
                    {
                        DeviceManager.DeviceManager.Instance.Computer.removeMediaDBsFileSystemCustom(profileCtx);
                        profileCtx.remove();

                        lock (m_profiles.profiles.SyncRoot)
                        {
                            return m_profiles.RemoveProfile(profile.profileId);
                        }
                    }
                    catch (XmlSyncException xmlSyncException)
                    {
                        error = xmlSyncException;
                        Logger.Write("Exception occurs in ProfileMembers._removeProfile(...). \"{0}\"\n{1}",
                            Logger.LogStyle.none, xmlSyncException, xmlSyncException.StackTrace);
                    }
                }
            }
            else
            {
                error = new ProfileException(ProfileException.ExceptionType.ProfileNotExists);
            }
            return false;
        }

        /// <summary>
        /// Renames the stored profile whose id matches. The new name is read from
        /// profile.displayName, so the caller passes a DeviceProfile that already carries it, and
        /// the result of the context's rename is returned.
        /// </summary>
        public bool _renameProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
        {
            if (!checkProfile(profile, ref error))
                return false;

            DeviceProfileContext profileCtx = m_profiles.GetProfile(profile.profileId);
            if (profileCtx != null)
            {
                lock (profileCtx.critical_section)
                {
                    try
                    {
                        return profileCtx.rename(profile.displayName);
                    }
                    catch (XmlSyncException xmlSyncException)
                    {
                        error = xmlSyncException;
                        Logger.Write("Exception occurs in ProfileMembers._renameProfile(...). \"{0}\"\n{1}",
                            Logger.LogStyle.none, xmlSyncException, xmlSyncException.StackTrace);
                    }
                }
            }
            else
            {
                error = new ProfileException(ProfileException.ExceptionType.ProfileNotExists);
            }
            return false;
        }

        /// <summary>
        /// Returns null when the profile is null or its id is missing from the list.
        /// </summary>
        public IALTSerializable _requestProfileCustomData(DeviceProfile profile, ref Exception error, bool sendNotification)
        {
            IALTSerializable result = null;
            // The lookup runs only after checkProfile passes, so error is ProfileIsNull or
            // ProfileNotExists in the two null cases; the data is returned without checking
            // whether the profile is loaded.
            if (checkProfile(profile, ref error))
            {
                DeviceProfileContext profileCtx = m_profiles.GetProfile(profile.profileId);
                if (profileCtx != null)
                    result = profileCtx.customData;
                else
                    error = new ProfileException(ProfileException.ExceptionType.ProfileNotExists);
            }
            return result;
        }

        /// <summary>
        /// Returns the active profile's custom data, or null with error set when there is no active
        /// profile or it is not loaded.
        /// </summary>
        public IALTSerializable _requestActiveProfileCustomData(ref Exception error, bool sendNotification)
        {
            IALTSerializable result = null;
            if (checkActiveProfile(ref error))
                result = m_activeProfile.customData;
            return result;
        }

        /// <summary>
        /// Empties the active profile's media group list under its lock. Only the in-memory list
        /// changes and nothing is saved here; false comes back with error set when
        /// checkActiveProfile fails.
        /// </summary>
        public bool _clearActiveProfileMediaGroups(ref Exception error, bool sendNotification)
        {
            bool result = false;
            if (checkActiveProfile(ref error))
            {
                lock (activeProfile.critical_section)
                {
                    activeProfile.mediaGroups.MediaGroups.Clear();
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Replaces the in-memory custom data of the profile with the matching id; nothing is saved
        /// here. Unlike the active-profile variant, the target does not need to be loaded.
        /// </summary>
        public bool _saveProfileCustomData(DeviceProfile profile, IALTSerializable customData, ref Exception error, bool sendNotification)
        {
            bool result = false;
            if (checkProfile(profile, ref error))
            {
                DeviceProfileContext profileCtx = m_profiles.GetProfile(profile.profileId);
                if (profileCtx != null)
                {
                    profileCtx.customData = customData;
                    result = true;
                }
                else
                    error = new ProfileException(ProfileException.ExceptionType.ProfileNotExists);
            }
            return result;
        }

        /// <summary>
        /// Makes the same replacement for the active profile, which must exist and be loaded.
        /// </summary>
        public bool _saveActiveProfileCustomData(IALTSerializable customData, ref Exception error, bool sendNotification)
        {
            bool result = false;
            if (checkActiveProfile(ref error))
            {
                m_activeProfile.customData = customData;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Makes the given profile the active one, and returns true at once when its id matches the
        /// current active profile. Otherwise the current profile, if any, is saved and then
        /// unloaded through the engine under its lock, and the target is loaded only if both steps
        /// succeed. Example: with A active and B requested, the calls run save A, unload A, load B,
        /// and m_activeProfile becomes B. A null profile or an id missing from m_profiles leaves
        /// activeProfileCtx null, so A is saved and unloaded and the active profile becomes null.
        /// </summary>
        public bool _setActiveProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
        {
            DeviceProfileContext activeProfileCtx = null;
            if (profile != null)
            {
                if (m_activeProfile != null)
                {
                    if (m_activeProfile.profileId.CompareTo(profile.profileId) == 0)
                        return true;
                }                
                activeProfileCtx = m_profiles.GetProfile(profile.profileId);
            }

            bool result = true;
            if (m_activeProfile != null)
            {
                lock (m_activeProfile.critical_section)
                {
                    DeviceProfile act_profile = new DeviceProfile(m_activeProfile);
                    // Each step is chained with &= and the next one runs only while result is
                    // still true, so error holds the exception from the first step that failed.
                    result &= engine.saveProfile(act_profile, ref error, sendNotification);
                    if (result)
                        result &= engine.unloadProfile(act_profile, ref error, sendNotification);
                }
            }

            // If loading the target fails, m_activeProfile keeps pointing at the previous context,
            // which has already been unloaded.
            if (result && (activeProfileCtx != null))            
                result &= engine.loadProfile(profile, ref error, sendNotification);
            
            if (result)
                m_activeProfile = activeProfileCtx;

            return result;
        }

        /// <summary>
        /// Unloads the profile with the matching id by calling its context's unload() under its
        /// lock. Unlike the other operations here, every exception type is caught, logged and
        /// returned through error, not only XmlSyncException.
        /// </summary>
        public bool _unloadProfile(DeviceProfile profile, ref Exception error, bool sendNotification)
        {
            if (!checkProfile(profile, ref error))
                return false;

            DeviceProfileContext profileCtx = m_profiles.GetProfile(profile.profileId);
            if (profileCtx != null)
            {
                lock (profileCtx.critical_section)
                {
                    try
                    {
                        return profileCtx.unload();
                    }
                    catch (Exception generalException)
                    {
                        error = generalException;
                        Logger.Write("Exception occurs in ProfileMembers._unloadProfile(...). \"{0}\"\n{1}",
                            Logger.LogStyle.none, generalException, generalException.StackTrace);
                    }
                }
            }
            else
            {
                error = new ProfileException(ProfileException.ExceptionType.ProfileNotExists);
            }
            return false;
        }

        /// <summary>
        /// Succeeds at once when no profile is active, because || skips the save; otherwise the
        /// active context is wrapped and saved through the engine.
        /// </summary>
        public bool _saveActiveProfile(ref Exception error, bool sendNotification)
        {   
            bool result = (m_activeProfile == null) || 
                (engine.saveProfile(new DeviceProfile(m_activeProfile), ref error, sendNotification));
            return result;
        }

        /// <summary>
        /// This method and the preference methods below act only when checkActiveProfile passes.
        /// Most return nothing, so a caller learns of a missing or unloaded active profile only
        /// from error.
        /// </summary>
        public void _updateActiveProfilePrefs(ref Exception error, bool sendNotification, ArrayList mediaCollectionsDisplay)
        {
            if (checkActiveProfile(ref error))
            {
                activeProfile.updatePrefs(mediaCollectionsDisplay);
            }
        }

        public void _updateActiveProfilePreferences(ref Exception error, bool sendNotification,
            ArrayList itemPreferences, ArrayList listPreferences, ArrayList dbPreferences)
        {
            if (checkActiveProfile(ref error))
            {
                activeProfile.updatePreferences(itemPreferences, listPreferences, dbPreferences);
            }
        }

        /// <summary>
        /// Replaces the active profile's preference collection with the reference passed in.
        /// </summary>
        public void _setActiveProfilePreferences(ref Exception error, bool sendNotification, PrefCollection prefCollection)
        {
            if (checkActiveProfile(ref error))
            {
                activeProfile.prefCollection = prefCollection;
            }
        }

        /// <summary>
        /// Returns null with error set when there is no loaded active profile.
        /// </summary>
        public PrefCollection _requestActiveProfilePreferences(ref Exception error, bool sendNotification)
        {
            PrefCollection result = null;
            if (checkActiveProfile(ref error))
            {
                result = activeProfile.requestPreferences();
            }
            return result;
        }

        public void _addActiveProfilePrefs(ref Exception error, bool sendNotification, ArrayList mediaCollectionsDisplay)
        {
            if (checkActiveProfile(ref error))
            {
                activeProfile.addPrefs(mediaCollectionsDisplay);
            }
        }

        /// <summary>
        /// When the check fails, a freshly constructed ProfileSize is returned instead of null,
        /// together with the error.
        /// </summary>
        public ProfileSize _getActiveProfileSize(ref Exception error, bool sendNotification, MediaTypeFlags mediaType)
        {
            ProfileSize result = new ProfileSize();
            if (checkActiveProfile(ref error))
                result = activeProfile.getMediaSize(mediaType);
            return result;
        }

        /// <summary>
        /// Requires an active profile that is also loaded. The null case is tested first, so an
        /// absent profile reports ProfileIsNull rather than ProfileNotLoaded.
        /// </summary>
        public bool checkActiveProfile(ref Exception error)
        {
            if (m_activeProfile == null)
            {
                error = new ProfileException(ProfileException.ExceptionType.ProfileIsNull);
                return false;
            }
            if (!m_activeProfile.isLoaded())
            {
                error = new ProfileException(ProfileException.ExceptionType.ProfileNotLoaded);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tests only for null; the callers check separately whether the id exists in m_profiles.
        /// </summary>
        public bool checkProfile(DeviceProfile profile, ref Exception error)
        {
            if (profile == null)
            {
                error = new ProfileException(ProfileException.ExceptionType.ProfileIsNull);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same null test on a context; SynchronizerMembers calls it before reading
        /// synchronizer state.
        /// </summary>
        public bool checkProfile(DeviceProfileContext profile, ref Exception error)
        {
            if (profile == null)
            {
                error = new ProfileException(ProfileException.ExceptionType.ProfileIsNull);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the copy made by the profile's Clone, or null for a null profile.
        /// </summary>
        public DeviceProfile CloneProfile(DeviceProfile profile)
        {
            if (profile != null)
            {
                return (DeviceProfile)profile.Clone();
            }
            return null;
        }
    }
}
