/*
 * Models each row of a synchronization plan as a SyncListItem, a Pair of left and right ids with
 * flags, sizes and a user choice, held in a SyncList built on MegaMultiMap. Setting UserChoice to
 * selectedToSync looks up both media databases through DeviceManager, works out the target media
 * properties and ItemSize, and may turn the choice back to unselected. ExecuteSyncAction then
 * dispatches by id type to a list copy or an item copy, and only the copyLeftToRight action does
 * any work. The item copy reads the TargetMediaProps stored by the setter, so the choice has to be
 * set before the copy runs. Both copy paths replace right with the id of what they created, and
 * most failures are merged into the ExceptionList passed by reference instead of being thrown.
 */
using System;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.FileManagers;
using TalleMex.Media.IDS;
using TalleMex.Engine.MegaMultiMaps;
using TalleMex.Engine.MediaItems;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.Notifications;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaDBs;

using TalleMex.Engine;
using TalleMex.DeviceManager;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine
{
    namespace MegaMultiMaps
    {
        /// <summary>
        /// One row of the sync plan: a left/right id pair, the chosen action, and the state needed
        /// to run that action.
        /// </summary>
        public class SyncListItem : Pair
        {
            /// <summary>
            /// Only copyLeftToRight leads to any work in the execute methods below; the value none
            /// makes needExecuteSyncAction return false.
            /// </summary>
            public SyncAction SyncAction = SyncAction.none;

            /// <summary>
            /// Used as a bit mask by the UserChoice setter: an item whose own media type shares no
            /// flag with this value is turned back to notSelectedToSync.
            /// </summary>
            public MediaTypeFlags MediaType = MediaTypeFlags.none;

            private ExceptionList m_exceptionList = null;
            /// <summary>
            /// Filled by the UserChoice setter, which adds to it through ExceptionList.Merge with
            /// the current list as the first argument.
            /// </summary>
            public ExceptionList exceptionList
            {
                get
                {
                    return m_exceptionList;
                }
                set
                {
                    m_exceptionList = value;
                }
            }
            /// <summary>
            /// Starts unselected, so ExecuteSyncAction returns false until the setter accepts
            /// selectedToSync.
            /// </summary>
            private UserChoice m_UserChoice = UserChoice.notSelectedToSync;
            public UserChoice UserChoice
            {
                get
                {
                    return m_UserChoice;
                }
                // Choosing to sync also works out the target format and size. If either database
                // cannot be found, the item does not convert, or its type does not match
                // MediaType, the choice is turned back to notSelectedToSync.
                set
                {
                    // The value is stored first and may be overwritten below; any value other than
                    // selectedToSync is stored with no checks at all.
                    m_UserChoice = value;

                    if (m_UserChoice == UserChoice.selectedToSync)
                    {
                        // List ids make these casts give null, so a list pair skips every check
                        // below and stays selected without TargetMediaProps or ItemSize being set.
                        CompleteMediaItemId sourceItemID = left as CompleteMediaItemId;
                        CompleteMediaItemId targetItemID = right as CompleteMediaItemId;

                        if (sourceItemID != null && sourceItemID.mediaItemId != null && targetItemID != null)
                        {
                            // Each lookup is skipped with a verbose log when its mediaListId is
                            // null, which leaves that database null and reverts the choice below.
                            MediaDBGeneric sourceMediaDB = null;
                            if (sourceItemID.mediaListId != null)
                            {
                                sourceMediaDB = DeviceManager.DeviceManager.Instance.GetMediaDB(sourceItemID.mediaListId.mediaDBId);
                            }
                            else
                            {
                                Logger.VerboseWrite("sourceItemID.mediaListId == null in SyncListItem.set_UserChoice");
                            }
                            MediaDBGeneric targetMediaDB = null;
                            if (targetItemID.mediaListId != null)
                            {
                                targetMediaDB = DeviceManager.DeviceManager.Instance.GetMediaDB(targetItemID.mediaListId.mediaDBId);
                            }
                            else
                            {
                                Logger.VerboseWrite("targetItemID.mediaListId == null in SyncListItem.set_UserChoice");
                            }
                            if (sourceMediaDB == null || targetMediaDB == null)
                            {
                                m_UserChoice = UserChoice.notSelectedToSync;
                                return;
                            }
                            MediaCollectionItem item;
                            // When findMediaItem returns null, the test below unselects the item
                            // and DisplayName keeps its previous value.
                            item = sourceMediaDB.findMediaItem(sourceItemID.mediaItemId);

                            // Calculate TargetMediaProps 
                            if ((item != null) && (item.MediaProps != null) && (item.MediaProps.MediaType & MediaType) != MediaTypeFlags.none)
                            {
                                // Items from the computer, and contacts, are converted to a format
                                // the target supports; anything else keeps a copy of its own
                                // properties.
                                if ((item.location.nativePath.deviceID is DeviceIdComputer) || (item.MediaProps is TalleMex.Media.MediaProps.MediaPropsContact))
                                {
                                    // The target database decides the converted format and size; a
                                    // null result means no supported format and is handled below.
                                    TargetMediaProps = targetMediaDB.calculateTargetMediaProps(item);
                                }
                                else
                                {
                                    // The clone keeps the source properties as the target ones, so
                                    // ItemSize becomes the source item's own size.
                                    TargetMediaProps = (TalleMex.Media.MediaProps.MediaPropsGeneric)item.MediaProps.Clone();
                                }


                                if (TargetMediaProps != null)
                                {
                                    // ItemSize is set only here; when conversion is impossible it
                                    // keeps whatever value it held before.
                                    ItemSize = TargetMediaProps.SizeInBytes;
                                }
                                else
                                {
                                    Logger.VerboseWrite("Cannot convert {0} ({1}) to any of available formats.", item.displayName, item.MediaProps.MediaFormat);
                                    // The failure is kept on the item so it can be reported, not
                                    // only logged.
                                    m_exceptionList = ExceptionList.Merge(m_exceptionList, new TalleMex.Engine.Exceptions.ConvertionException(Engine.Exceptions.ConvertionException.ExceptionType.NotConvertible, item.MediaProps.MediaFormat, item.displayName));
                                    // TargetMediaProps is null at this point, but the item is no
                                    // longer selected, so ExecuteSyncAction will not reach the
                                    // item copy that reads it.
                                    m_UserChoice = UserChoice.notSelectedToSync;
                                }
                            }
                            else
                            {
                                // Reached when the item is not found, has no props, or its type
                                // shares no flag with MediaType.
                                m_UserChoice = UserChoice.notSelectedToSync;
                            }
                            // The name is taken even when the choice has just been reverted, so
                            // ToString still shows the item.
                            if (item != null)
                            {
                                this.DisplayName = item.displayName;
                            }
                        }
                    }
                }
            }

            public Pair oldPair
            {
                get
                {
                    return m_oldPair;
                }
                set
                {
                    m_oldPair = value;
                }
            }
            private Pair m_oldPair;

            /// <summary>
            /// RightExists decides in CopyItemLeftToRight whether the existing right item is reused
            /// or a new item is created and given a unique file name.
            /// </summary>
            public bool LeftExists = false;
            public bool RightExists = false;
            public bool LeftSynced = false;
            public bool LeftModified = false;
            /// <summary>
            /// Expected size on the target after conversion, set by the UserChoice setter; the
            /// free-space check in CopyItemLeftToRight uses the created item's own size instead.
            /// </summary>
            public ulong ItemSize = 0;
            /// <summary>
            /// Returned by ToString; filled from the source item in the UserChoice setter and used
            /// as the name in a unique-name error.
            /// </summary>
            public string DisplayName = String.Empty;
            /// <summary>
            /// Set by the UserChoice setter and passed to createNewMediaCollectionItem only when
            /// the right item does not exist yet.
            /// </summary>
            private TalleMex.Media.MediaProps.MediaPropsGeneric TargetMediaProps;
            public int RightDepth = 0;
            public int LeftDepth = 0;
            /// <summary>
            /// RightParent picks the parent under which CopyListLeftToRight creates the new list;
            /// when it or its mediaListId is null, null is passed as the parent.
            /// </summary>
            public CompleteMediaListId LeftParent = null;
            public CompleteMediaListId RightParent = null;

            public SyncListItem()
                : base()
            {
            }

            /// <summary>
            /// Takes the pair's two ids; all flags and the choice keep their defaults, so the new
            /// item starts unselected.
            /// </summary>
            public SyncListItem(Pair pair)
                : this(pair.left, pair.right)
            {
            }

            public SyncListItem(IComparable left, IComparable right)
                : base(left, right)
            {
            }

            /// <summary>
            /// Returns String.Empty until a name is set by the UserChoice setter or by a caller.
            /// </summary>
            public override string ToString()
            {
                return DisplayName;
            }

            /// <summary>
            /// The copy runs only for selected items. A list id leads to a folder copy and an item
            /// id to a file copy; any other type returns false.
            /// </summary>
            public bool ExecuteSyncAction(ref ExceptionList errorList)
            {
                bool success = false;
                // Reads the property, so this is the value left after the setter's checks, not
                // necessarily the one last assigned.
                if (UserChoice == UserChoice.selectedToSync)
                {
                    // Falls back to right when left is null, but both copy paths still read the
                    // source from left.
                    IComparable whatToCopy = left != null ? left : right;

                    // When both ids are null, or the id is of another type, success stays false
                    // and nothing is logged or added to errorList.
                    if (whatToCopy != null)
                    {
                        if (whatToCopy is CompleteMediaListId)
                        {
                            success = ExecuteListSyncAction(ref errorList);
                        }
                        else if (whatToCopy is CompleteMediaItemId)
                        {
                            success = ExecuteItemSyncAction(ref errorList);
                        }
                    }

                }
                else
                {
                    // An unselected item returns false just like a failed copy, so the result
                    // alone does not tell the two apart.
                    success = false;
                }

                return success;
            }

            /// <summary>
            /// Reports only whether an action was planned; it ignores UserChoice, so an item can
            /// need an action and still be skipped by ExecuteSyncAction.
            /// </summary>
            public Boolean needExecuteSyncAction()
            {
                return SyncAction != SyncAction.none;
            }

            private bool ExecuteListSyncAction(ref ExceptionList errorList)
            {
                bool success = false;
                // Only copyLeftToRight is handled; every other action returns false without adding
                // to errorList.
                switch (SyncAction)
                {
                    case SyncAction.copyLeftToRight:

                        success = CopyListLeftToRight(ref errorList);

                        break;
                }
                return success;
            }

            private bool ExecuteItemSyncAction(ref ExceptionList errorList)
            {
                bool success = false;
                // Same dispatch as for lists: every action other than copyLeftToRight returns
                // false.
                switch (SyncAction)
                {
                    case SyncAction.copyLeftToRight:

                        success = CopyItemLeftToRight(ref errorList);

                        break;
                }
                return success;
            }

            /// <summary>
            /// Creates or reuses the target item, checks the free space, converts into a unique
            /// file name, flushes it to the device, and then records the new right id.
            /// </summary>
            private bool CopyItemLeftToRight(ref ExceptionList errorList)
            {
                // Each null check from here to the database lookups logs in red and returns false
                // without adding to errorList, so the caller sees only the false result.
                CompleteMediaItemId sourceItemID = left as CompleteMediaItemId;
                if (sourceItemID == null)
                {
                    Logger.Write("SyncList.CopyItemLeftToRight(...): sourceItemID is null! Unable to copy item left to right.", Logger.LogStyle.Red);
                    return false;
                }

                CompleteMediaItemId targetItemID = right as CompleteMediaItemId;
                if (targetItemID == null)
                {
                    Logger.Write("SyncList.CopyItemLeftToRight(...): targetItemID is null! Unable to copy item left to right.", Logger.LogStyle.Red);
                    return false;
                }
                if (sourceItemID.mediaListId == null)
                {
                    Logger.Write("SyncList.CopyItemLeftToRight(...): sourceItemID.mediaListId is null! Unable to copy item left to right.", Logger.LogStyle.Red);
                    return false;
                }
                if (sourceItemID.mediaListId.mediaDBId == null)
                {
                    Logger.Write("SyncList.CopyItemLeftToRight(...): sourceItemID.mediaListId.mediaDBId is null! Unable to copy item left to right.", Logger.LogStyle.Red);
                    return false;
                }
                // The source database is fetched before the target ids are checked, and both
                // databases are tested for null together below.
                MediaDBGeneric sourceMediaDB = DeviceManager.DeviceManager.Instance.GetMediaDB(sourceItemID.mediaListId.mediaDBId);

                if (targetItemID.mediaListId == null)
                {
                    Logger.Write("SyncList.CopyItemLeftToRight(...): targetItemID.mediaListId is null! Unable to copy item left to right.", Logger.LogStyle.Red);
                    return false;
                }
                if (targetItemID.mediaListId.mediaDBId == null)
                {
                    Logger.Write("SyncList.CopyItemLeftToRight(...): targetItemID.mediaListId.mediaDBId is null! Unable to copy item left to right.", Logger.LogStyle.Red);
                    return false;
                }
                MediaDBGeneric targetMediaDB = DeviceManager.DeviceManager.Instance.GetMediaDB(targetItemID.mediaListId.mediaDBId);

                if (sourceMediaDB == null || targetMediaDB == null)
                {
                    Logger.Write("SyncList.CopyItemLeftToRight(...): sourceMediaDB (or targetMediaDB) is null! Unable to copy item left to right.", Logger.LogStyle.Red);
                    return false;
                }

                MediaCollectionItem sourceItem = sourceMediaDB.findMediaItem(sourceItemID.mediaItemId);

                MediaCollection sourceList = sourceMediaDB.findMediaList(sourceItemID.mediaListId.mediaListId);
                // targetlistId is passed by reference to createNewMediaCollectionItem, so it may
                // be replaced there; the value it holds afterwards is used for the new right id
                // and the list lookup.
                MediaListId targetlistId = targetItemID.mediaListId.mediaListId;

                bool success = false;

                try
                {
                    MediaCollectionItem targetItem = null;

                    // An item already on the right is reused, so the conversion overwrites it
                    // instead of making a new name.
                    if (RightExists)
                    {

                        // The existing right item is resolved through DeviceManager rather than
                        // created, so TargetMediaProps is not used on this path.
                        targetItem = DeviceManager.DeviceManager.Instance.GetMediaCollectionItem(targetItemID);
                    }
                    else
                    {
                        targetItem = targetMediaDB.createNewMediaCollectionItem(
                            sourceMediaDB, sourceList, sourceItem, ref targetlistId, TargetMediaProps, ref errorList);
                    }

                    // A null target ends the copy with an error log only; nothing is added to
                    // errorList here.
                    if (targetItem == null)
                    {
                        string msg = String.Format("Failed to create item '{0}' in '{1}'", sourceItem.displayName, targetMediaDB.getDisplayName());
                        Logger.WriteError(msg);
                        return false;
                    }

                    ulong freeDeviceSpace = FileManagersPool.Instance.getDeviceFreeSpace(targetItem.location.nativePath);
                    // Free space is compared with >=, so a file that exactly fills the device
                    // passes: with 500 bytes free, a 500-byte item is copied and a 501-byte item
                    // fails with NotEnoughFreeSpaceException.
                    ulong itemSize = targetItem.MediaProps.SizeInBytes;

                    // The check uses the target item's size after conversion, not the source size.
                    if (freeDeviceSpace >= itemSize)
                    {
                        success = true;
                        if (!RightExists)
                        {
                            Logger.VerboseWrite("Creating unique file name...");
                            // Only newly created items get a fresh name; a reused item keeps its
                            // existing path. A null result records a unique_name_creation_error
                            // and stops the conversion below.
                            targetItem.location.nativePath = targetItem.location.createUniqueFileName();

                            if (targetItem.location.nativePath == null)
                            {
                                errorList = ExceptionList.Merge(errorList, new ConverterException(sourceItem.location, targetItem.location, ConverterException.Type.unique_name_creation_error, DisplayName));
                                success = false;
                            }
                        }

                        // Logged even after a naming failure, before success is checked again.
                        Logger.VerboseWrite("Syncing '{0}' from '{1}' to '{2}' ...", sourceItem.displayName, sourceItem.location, targetItem.location);

                        if (success)
                        {
                            // MediaManager.convert writes the converted content into the target
                            // item and adds its own errors to errorList.
                            success = targetItem != null &&
                                MediaManager.convert(sourceItem, targetItem, ref errorList);
                        }

                        if (success)
                        {
                            Logger.VerboseWrite("Done!!!");
                        }
                        else
                        {
                            Logger.VerboseWrite("FAILED", Logger.LogStyle.Red);
                        }
                    }
                    else
                    {
                        // Without enough space no conversion runs; with success false and
                        // metaDataDirty false, the cleanup below deletes the target file whenever
                        // its path is set.
                        errorList = ExceptionList.Merge(errorList, new NotEnoughFreeSpaceException( targetItem.location.nativePath.deviceID, sourceItem.displayName));
                        success = false;
                    }

                    // From this point the flush and the list bookkeeping are not interrupted by an
                    // abort.
                    ThreadDispatcher.getInstance().StartNonAbortSection();

                    // Stays false on every path that did not reach the flush, which makes the
                    // cleanup below delete without checking the file size.
                    bool metaDataDirty = false;
                    if (success)
                    {
                        // On a failed flush the error is both merged into errorList and sent as an
                        // error progress notification.
                        if (!targetItem.location.flush(ref errorList))
                        {
                            success = false;
                            Logger.Write("Failed to flush '{0}' to '{1}'", sourceItem.displayName, targetItem.location);
                            Logger.Write("Free space on the device: {0} bytes, converted {1}'s size is {2} bytes", freeDeviceSpace, sourceItem.displayName, targetItem.MediaProps.SizeInBytes);

                            errorList = ExceptionList.Merge(errorList, new CanNotUploadException(new MediaCollectionItemDisplay(sourceItemID.mediaListId, sourceItem)));
                            Exception err = null;
                            AppEngine.instance.internal_sendProgressNotification(null, new NotificationError(new CanNotUploadException(new MediaCollectionItemDisplay(sourceItemID.mediaListId, sourceItem))), ref err, false);
                        }
                        // Marked dirty even when the flush fails, so that cleanup below removes
                        // the file only if it ended up empty.
                        metaDataDirty = true;
                    }
                    if (success)
                    {
                        // The pair now points at the copied item, so later snapshot and sync steps
                        // see it.
                        right = new CompleteMediaItemId(targetMediaDB.ID, targetlistId, targetItem.ID);

                        // targetlistId holds the value left by createNewMediaCollectionItem, so
                        // the item joins the same list id that the new right id names.
                        MediaCollection targetList = targetMediaDB.findMediaList(targetlistId);
                        targetList.AddItem(targetItem);
                    }
                    else
                    {
                        //если синхронизация не удачна, либо файл существует и пуст - удаляем его.
                        if (targetItem.location.nativePath != null)
                        {
                            // A file that never reached the flush step is always removed; after a
                            // flush attempt, only an empty file is removed.
                            if (!metaDataDirty || FileManagersPool.Instance.getItemSize(targetItem.location.nativePath) == 0)
                            {
                                targetItem.location.deleteFile(int.MaxValue, ref errorList);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception inside the try, including one from the conversion or the
                    // flush, is logged, merged into errorList and turns the result into false.
                    success = false;
                    Logger.Write("Exception occurs in SyncList.CopyItemLeftToRight(...). \"{0}\"\n{1}", Logger.LogStyle.Red, ex, ex.StackTrace);
                    errorList = ExceptionList.Merge(errorList, ex);
                }
                return success;
            }

            /// <summary>
            /// Copy list source to target
            /// </summary>
            private bool CopyListLeftToRight(ref ExceptionList errorList)
            {
                CompleteMediaListId source = left as CompleteMediaListId;
                CompleteMediaListId target = right as CompleteMediaListId;
                CompleteMediaListId rightParent = this.RightParent;

                MediaDBGeneric sourceMediaDB = DeviceManager.DeviceManager.Instance.GetMediaDB(source.mediaDBId);
                MediaDBGeneric targetMediaDB = DeviceManager.DeviceManager.Instance.GetMediaDB(target.mediaDBId);

                // A database that cannot be found is reported as a removed device.
                if (sourceMediaDB == null || targetMediaDB == null)
                {
                    errorList = ExceptionList.Merge(errorList, new TalleMex.Engine.Exceptions.SynchonizerException(TalleMex.Engine.Exceptions.SynchonizerException.ExceptionType.DeviceRemoved));
                    return false;
                }

                // sourceList is the list to copy; targetParent stays null unless RightParent names
                // a list in the target database.
                MediaCollection sourceList = sourceMediaDB.findMediaList(source.mediaListId);
                MediaCollection targetParent = null;

                if (rightParent != null && rightParent.mediaListId != null)
                {
                    targetParent = targetMediaDB.findMediaList(rightParent.mediaListId);
                }

                // The list creation and its registration below run inside a non-abort section.
                ThreadDispatcher.getInstance().StartNonAbortSection();

                try
                {
                    Logger.VerboseWrite("Syncing list from '{0}'", source.mediaListId.location.nativePath);
                    // A null return is the failure signal; it is logged, but nothing is added to
                    // errorList on that path.
                    MediaCollection targetList = targetMediaDB.createNewMediaCollection(sourceList, targetParent, ref errorList);

                    if (targetList == null)
                    {
                        Logger.VerboseWrite("Failed to sync list '{0}'", Logger.LogStyle.Red, sourceList.displayName);
                        return false;
                    }

                    Logger.VerboseWrite("to '{0}'", targetList.location.nativePath);

                    // right is updated before addMediaCollection, even when the new list has no
                    // ID.
                    this.right = new CompleteMediaListId(targetMediaDB.ID, targetList.ID);
                    if (targetList.ID == null)
                    {
                        Logger.VerboseWrite("targetList.ID == null for '{0}'", Logger.LogStyle.Red, sourceList.displayName);
                    }
                    // Registers the new list with the target database after right already points
                    // to it.
                    targetMediaDB.addMediaCollection(targetList);
                }
                catch (Exception ex)
                {
                    Logger.Write("Exception occurs in SyncList.CopyListLeftToRight(...). \"{0}\"\n{1}", Logger.LogStyle.Red, ex, ex.StackTrace);
                    errorList = ExceptionList.Merge(errorList, ex);
                    return false;
                }

                // True means the list was created and registered; a missing ID is only logged and
                // still counts as success.
                return true;
            }
        }

        /// <summary>
        /// Adds no members to MegaMultiMap; only its name and the parameterless constructor set it
        /// apart.
        /// </summary>
        public class SyncList : MegaMultiMap
        {
            public SyncList()
                : base()
            {

            }
        }
    }
}
