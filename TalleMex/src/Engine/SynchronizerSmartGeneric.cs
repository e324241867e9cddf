/*
 * Computes and then runs a two-way synchronization for one device profile between the computer's
 * media databases and a mobile device. buildMap first seeds the sync lists from the profile's
 * stored list and item mappings. It then adds a pair for each source list and item of every media
 * group, applies saved user choices, derives an action per pair and settles pairs that would copy
 * in both directions. It returns the planned number of copies from the device. Synchronize must
 * run after it: list actions run parent-first, item targets are pointed at the lists just created,
 * item copies run as tasks, and everything is flushed and saved. Each completed action replaces
 * its old pair in the profile's mega maps, and item actions also record a snapshot that later runs
 * compare against.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TalleMex.Util;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaDBs;
using TalleMex.FileManagers;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.MediaGroups;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.MediaItems;
using TalleMex.Engine.MegaMultiMaps;
using Pair = TalleMex.Engine.MegaMultiMaps.Pair;
using TalleMex.Engine.Notifications;

namespace TalleMex.Engine
{
    /// <summary>
    /// Holds the plan made by buildMap until Synchronize runs it, so both must be called on the
    /// same instance with the same profile context.
    /// </summary>
    public abstract class SynchronizerSmartGeneric : SynchronizerGeneric
    {
        /// <summary>
        /// Progress steps each media group adds to the calculation: the three NextStep
        /// notifications in buildMapForMediaGroup, or a single notification carrying 3 when a group
        /// is skipped.
        /// </summary>
        private const Int32 BULD_MAP_OPERATIONS_COUNT = 3;

        /// <summary>
        /// Set by buildMap and read by every later step, including the locks in Synchronize, so
        /// buildMap has to run first on this instance.
        /// </summary>
        private DeviceProfileContext m_deviceProfileContext = null;
        protected DeviceProfileContext DeviceProfileContext
        {
            get { return m_deviceProfileContext; }
        }

        private SyncList m_ListsToSync = null;
        /// <summary>
        /// Pairs of list ids to create or update. The list is created on first access and emptied
        /// and refilled by constructInitialSyncList. It is then replaced by the filtered list that
        /// generateActions returns through its ref parameter.
        /// </summary>
        public SyncList ListsToSync
        {
            get
            {
                if (m_ListsToSync == null)
                {
                    m_ListsToSync = new SyncList();
                }
                return m_ListsToSync;
            }
        }

        private SyncList m_ItemsToSync = null;
        /// <summary>
        /// Item counterpart of ListsToSync, with the same lifetime: seeded by
        /// constructInitialSyncList, extended per group, then replaced by generateActions.
        /// </summary>
        public SyncList ItemsToSync
        {
            get
            {
                if (m_ItemsToSync == null)
                {
                    m_ItemsToSync = new SyncList();
                }
                return m_ItemsToSync;
            }
        }

        /// <summary>
        /// Set by onExecuteSyncActionComplete the first time a failed action's device is no longer
        /// known to DeviceManager; while it stays true, the removal event is not sent again.
        /// </summary>
        public bool device_removed = false;

        /// <summary>
        /// Success counters raised in onExecuteSyncActionComplete and reported in
        /// NotificationItemsSyncronizationResult. Item copies whose left side is on the computer
        /// count as to-device; all others count as from-device.
        /// </summary>
        int m_lists_synced = 0;
        int m_items_synced = 0;
        int m_items_synced_to_device = 0;
        int m_items_synced_from_device = 0;
        /// <summary>
        /// Recomputed on every buildMap: the pending item pairs whose source lies on a non-computer
        /// device. buildMap returns this value.
        /// </summary>
        int m_items_synced_from_device_planned = 0;

        /// <summary>
        /// Per-group working sets keyed by complete ids, with null values so that each SortedList
        /// acts as a sorted set. prepareListsItems fills them, updateSyncListFromMediaDBs reads
        /// them, and they are cleared when the group is finished.
        /// </summary>
        SortedList m_SourceLists = null;
        SortedList m_TargetLists = null;
        SortedList m_SourceItems = null;
        SortedList m_TargetItems = null;

        /// <summary>
        /// Reset to null at the start of buildMap, then built from every pair's exceptionList by
        /// ConcatExceptions once the actions are generated.
        /// </summary>
        private ExceptionList m_calculationExceptions;
        public ExceptionList calculationExceptions
        {
            get { return m_calculationExceptions; }
        }
        /// <summary>
        /// Uses the first group that has both database ids and returns the device of the side that
        /// is not the computer. That is the target when the source is a DeviceIdComputer and the
        /// source otherwise. Returns null when no group has both ids.
        /// </summary>
        private DeviceIdGeneric getMobileDeviceId()
        {
            foreach (MediaGroupContext mediaGroup in DeviceProfileContext.mediaGroups.MediaGroups.Values)
            {
                if (mediaGroup.sourceDBId != null && mediaGroup.targetDBId != null)
                {
                    return (mediaGroup.sourceDBId.deviceId is DeviceIdComputer) ? mediaGroup.targetDBId.deviceId : mediaGroup.sourceDBId.deviceId;
                }
            }
            return null;
        }

        public override int buildMap(DeviceProfileContext profCtx)
        {
            // Synchronize takes the same lock around filtering and saving, so on one profile a
            // calculation never overlaps those parts of a run.
            lock (profCtx.critical_section)
            {
                // Resetting these makes a repeated buildMap report only its own calculation.
                m_items_synced_from_device_planned = 0;
                m_calculationExceptions = null;
                m_deviceProfileContext = profCtx;

                // Total steps are 5 fixed notifications (this one and the four after the loop)
                // plus 3 per group. With 2 groups the progress bar expects 5 + 2 × 3 = 11 steps.
                SendNotification(new NotificationInitCalculation(5 + DeviceProfileContext.mediaGroups.MediaGroups.Count * BULD_MAP_OPERATIONS_COUNT));
                SendNotification(new NotificationNextStepCalculation());

                // Seeds both sync lists with the stored mappings that touch the mobile device, so
                // pairs from earlier runs are found before any new pair is added.
                constructInitialSyncList(getMobileDeviceId());
                // Union of the media types of groups whose source is on a device; generateActions
                // forces selection for device-sourced pairs of these types. E.g. group A (device
                // to computer) and group B (computer to device) yield only A's flags.
                MediaTypeFlags flagsToSyncFlags = MediaTypeFlags.none;
                foreach (MediaGroupContext mediaGroup in DeviceProfileContext.mediaGroups.MediaGroups.Values)
                {
                    if (mediaGroup.sourceDBId != null && mediaGroup.targetDBId != null)
                    {
                        if (!(mediaGroup.sourceDBId.deviceId is DeviceIdComputer))
                        {
                            flagsToSyncFlags = flagsToSyncFlags | mediaGroup.mediaTypeFlags;
                        }
                        buildMapForMediaGroup(mediaGroup);
                    }
                    else
                    {
                        // A group missing either database still reports its three steps in one
                        // notification, so the step total announced above is reached.
                        SendNotification(new NotificationNextStepCalculation(BULD_MAP_OPERATIONS_COUNT));
                    }
                }

                SendNotification(new NotificationNextStepCalculation());
                // Preferences are applied before actions are generated, so each pair carries its
                // saved choice when generateActions runs.
                updateListsFromUserChoice();
                SendNotification(new NotificationNextStepCalculation());
                updateItemsFromUserChoice();

                SendNotification(new NotificationNextStepCalculation());
                // Passes the backing field by ref so it can be replaced by the filtered list. It
                // is non-null here because constructInitialSyncList created it through
                // ListsToSync.
                generateActions(ref m_ListsToSync, flagsToSyncFlags);

                SendNotification(new NotificationNextStepCalculation());
                generateActions(ref m_ItemsToSync, flagsToSyncFlags);

                // Lists go first, then items; each pair's exceptions move into
                // calculationExceptions and are cleared on the pair.
                ConcatExceptions(ListsToSync);
                ConcatExceptions(ItemsToSync);

                // Counts planned device-to-computer item copies: pending pairs whose left is an
                // item id in a database on a non-computer device.
                foreach (SyncListItem syncItem in m_ItemsToSync)
                {
                    if (syncItem.needExecuteSyncAction() && syncItem.left is CompleteMediaItemId &&
                        !(((CompleteMediaItemId)syncItem.left).mediaListId.mediaDBId.deviceId is DeviceIdComputer))
                    {
                        m_items_synced_from_device_planned++;
                    }
                }
            }
            return m_items_synced_from_device_planned;
        }

        /// <summary>
        /// Fills the working sets for one group and adds the missing pairs for its source lists and
        /// items. Returns without sending its steps when either database cannot be obtained from
        /// DeviceManager.
        /// </summary>
        private void buildMapForMediaGroup(MediaGroupContext mediaGroup)
        {
            MediaDBGeneric sourceMediaDB = DeviceManager.DeviceManager.Instance.GetMediaDB(mediaGroup.sourceDBId);
            MediaDBGeneric targetMediaDB = DeviceManager.DeviceManager.Instance.GetMediaDB(mediaGroup.targetDBId);
            if (sourceMediaDB == null || targetMediaDB == null)
            {
                return;
            }
            Logger.Write("Start calculation ({0})({1}-> {2})\n\tsource device - {3}{4}\n\ttarget device -{5}{6}",
                mediaGroup.mediaTypeFlags,
                sourceMediaDB.GetType().Name, targetMediaDB.GetType().Name,
                DeviceManager.DeviceManager.Instance.GetDevice(sourceMediaDB.deviceId).getDisplayName(),
                DeviceManager.DeviceManager.Instance.GetDevice(sourceMediaDB.deviceId).getModelName(),
                DeviceManager.DeviceManager.Instance.GetDevice(targetMediaDB.deviceId).getDisplayName(),
                DeviceManager.DeviceManager.Instance.GetDevice(targetMediaDB.deviceId).getModelName());

            SendNotification(new NotificationNextStepCalculation());
            prepareListsItems(sourceMediaDB, out m_SourceLists, out m_SourceItems, mediaGroup.mediaTypeFlags);
            SendNotification(new NotificationNextStepCalculation());
            prepareListsItems(targetMediaDB, out m_TargetLists, out m_TargetItems, mediaGroup.mediaTypeFlags);
            SendNotification(new NotificationNextStepCalculation());
            updateSyncListFromMediaDBs(sourceMediaDB, targetMediaDB, mediaGroup.mediaTypeFlags);

            // prepareListsItems creates new sets for every group; clearing here drops this group's
            // entries as soon as it is done.
            m_SourceItems.Clear();
            m_TargetItems.Clear();
            m_SourceLists.Clear();
            m_TargetLists.Clear();
        }

        /// <summary>
        /// Folds each pair's exceptionList into m_calculationExceptions with ExceptionList.Merge
        /// and then nulls it on the pair, so a second call does not add the same exceptions again.
        /// </summary>
        private void ConcatExceptions(SyncList list)
        {
            foreach (SyncListItem pair in list)
            {
                m_calculationExceptions = ExceptionList.Merge(m_calculationExceptions, pair.exceptionList);
                pair.exceptionList = null;
            }
        }
        
        /// <summary>
        /// Builds sorted sets of the complete list and item ids in mediaDB whose media type
        /// overlaps mediaType. An item is taken only when both its collection and its own type
        /// overlap, so a matching item inside a non-matching collection is left out.
        /// </summary>
        private void prepareListsItems(MediaDBGeneric mediaDB, out SortedList lists, out SortedList items, MediaTypeFlags mediaType)
        {
            lists = new SortedList();
            items = new SortedList();
            CompleteMediaListId tempListID;
            CompleteMediaItemId tempItemID;
            foreach (MediaCollection mediaCollection in mediaDB.mediaLists.Values)
            {
                if ((mediaCollection.mediaType & mediaType) != 0)
                {
                    tempListID = new CompleteMediaListId(mediaDB.ID, mediaCollection.ID);
                    // SortedList.Add throws on a duplicate key, so each id is checked first; the
                    // null value makes the SortedList act as a set.
                    if (!lists.Contains(tempListID))
                    {
                        lists.Add(tempListID, null);
                    }
                    foreach (MediaCollectionItem mediaItem in mediaCollection.mediaCollectionItems.Values)
                    {
                        if ((mediaItem.MediaProps.MediaType & mediaType) != 0)
                        {
                            tempItemID = new CompleteMediaItemId(tempListID, mediaItem.ID);
                            if (!items.Contains(tempItemID))
                            {
                                items.Add(tempItemID, null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds both sync lists from the profile's stored pairs, keeping only those where
        /// either side's database belongs to activeDeviceId. Each kept pair goes through
        /// AddListToCopy or AddItemToCopy with no media type, which fills its existence, depth,
        /// parent and modification state. updateSyncListFromMediaDBs later sets the type on pairs
        /// whose source is still present.
        /// </summary>
        private void constructInitialSyncList(DeviceIdGeneric activeDeviceId)
        {
            ListsToSync.Clear();

            CompleteMediaListId leftListId, rightListId;
            foreach (Pair currentMapping in DeviceProfileContext.listsMegaMap)
            {
                leftListId = (CompleteMediaListId)currentMapping.left;
                rightListId = (CompleteMediaListId)currentMapping.right;
                if (leftListId.mediaDBId.deviceId.CompareTo(activeDeviceId) == 0 ||
                    rightListId.mediaDBId.deviceId.CompareTo(activeDeviceId) == 0)
                {
                    AddListToCopy(new SyncListItem(currentMapping), MediaTypeFlags.none);
                }
            }

            ItemsToSync.Clear();

            CompleteMediaItemId leftItemId, rightItemId;
            foreach (Pair currentMapping in DeviceProfileContext.itemsMegaMap)
            {
                leftItemId = (CompleteMediaItemId)currentMapping.left;
                rightItemId = (CompleteMediaItemId)currentMapping.right;
                if (leftItemId.mediaListId.mediaDBId.deviceId.CompareTo(activeDeviceId) == 0 ||
                    rightItemId.mediaListId.mediaDBId.deviceId.CompareTo(activeDeviceId) == 0)
                {
                    AddItemToCopy(new SyncListItem(currentMapping), MediaTypeFlags.none);
                }
            }
        }

        /// <summary>
        /// For each source list and item of the current group, the pair that already maps it into
        /// the target database is reused and only tagged with the group's media type. When no such
        /// pair exists, a new pair is added.
        /// </summary>
        private void updateSyncListFromMediaDBs(MediaDBGeneric sourceMediaDB, MediaDBGeneric targetMediaDB, MediaTypeFlags mediaType)
        {    
            foreach (DictionaryEntry mediaListKV in m_SourceLists)
            {
                CompleteMediaListId l1 = ((CompleteMediaListId)mediaListKV.Key);
                SyncListItem p1 = findPairByLeftForTargetDB(this.ListsToSync, l1, targetMediaDB.ID);

                // A new list pair's right side names only the target database. UpdateItemsToSync
                // later reads the right side of this pair, after the list actions have run, to
                // place items in the created list.
                if (p1 != null)
                {
                    p1.MediaType = mediaType;
                }
                else
                {
                    // copy media list without any data
                    // will be updated later
                    AddListToCopy(l1, new CompleteMediaListId(targetMediaDB.ID, null), mediaType);
                }
            }

            // Items follow the same rule with one extra check: if the source item was itself
            // copied from another item that still exists, it is copied only when leftItemModified
            // reports that it changed.
            foreach (DictionaryEntry mediaItemKV in m_SourceItems)
            {
                CompleteMediaItemId mediaItemId1 = (CompleteMediaItemId)mediaItemKV.Key;

                SyncListItem pair = findPairByLeftForTargetDB(ItemsToSync, mediaItemId1, targetMediaDB.ID);

                if (pair != null)
                {
                    pair.MediaType = mediaType;
                }
                else
                {
                    bool bNeedCopy = true;
                    Pair oldPair = null;

                    // построим список пар в которых данный источник является правой частью
                    PairCollection pairList = ItemsToSync.findPairsByRight(mediaItemId1);

                    // E.g. source item S was once copied from T, so a pair (T, S) exists. If T
                    // still exists on disk, S is copied only when leftItemModified reports it
                    // changed. A changed S then overwrites T when T lies in this target database,
                    // and otherwise goes to a new item.
                    if (pairList.pairs.Count > 0)
                    {
                        foreach (Pair mp3_4 in pairList.pairs)
                        {
                            // если левая часть пары существует, то копировать не нужно,
                            // пока не выяснится, что она была изменена
                            CompleteMediaItemId confirmRightItemId = (CompleteMediaItemId) mp3_4.left;

                            MediaCollectionItem med_x1 =
                                DeviceManager.DeviceManager.Instance.GetMediaCollectionItem(confirmRightItemId);
                            
                            // Only the first pair whose left item still exists is used; if none
                            // exists, bNeedCopy stays true and the item is copied as a new one.
                            if (med_x1 != null && med_x1.location.Exists())
                            {
                                bNeedCopy = false;
                                oldPair = mp3_4;
                                break;
                            }
                        }

                        if (!bNeedCopy)
                        {
                            bNeedCopy = leftItemModified(mediaItemId1, oldPair.left);
                        }
                    }

                    if (bNeedCopy)
                    {
                        CompleteMediaItemId rightItem = null;
                        // The old left item becomes the copy's destination only when it lies in
                        // this target database; otherwise the new pair carries no oldPair.
                        if (oldPair != null)
                        {
                            CompleteMediaItemId mediaId = oldPair.left as CompleteMediaItemId;
                            if (mediaId.mediaListId.mediaDBId.CompareTo(targetMediaDB.ID) == 0)
                            {
                                rightItem = mediaId;
                            }
                            else
                            {
                                oldPair = null;
                            }
                        }
                        if (rightItem == null)
                        {
                            // Target naming only the target database; UpdateItemsToSync supplies
                            // its list before items are copied.
                            rightItem = new CompleteMediaItemId(targetMediaDB.ID, null, null);
                        }

                        // и вот соответственно и нужно копировать
                        SyncListItem item = new SyncListItem(mediaItemId1, rightItem);
                        item.oldPair = oldPair;

                        AddItemToCopy(item, mediaType);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each stored list preference onto every pair whose left is that list, holding the
        /// preference collection's own lock. A pair that does not take the value is logged rather
        /// than treated as an error.
        /// </summary>
        public void updateListsFromUserChoice()
        {
            lock (DeviceProfileContext.prefCollection.listPrefs.SyncRoot)
            {
                foreach (DictionaryEntry pair_d in DeviceProfileContext.prefCollection.listPrefs)
                {
                    MediaListPref mediaPref = pair_d.Value as MediaListPref;
                    if (mediaPref != null)
                    {
                        var lists = ListsToSync.findPairsByLeft(mediaPref.ID);
                        foreach (SyncListItem mediaList in lists.pairs)
                        {
                            mediaList.UserChoice = mediaPref.UserChoice;
                            if (mediaList.UserChoice != mediaPref.UserChoice)
                            {
                                Logger.Write("updateListsFromUserChoice failed for '{0}||{1}'",
                                    Logger.LogStyle.none,
                                    mediaList.left, mediaList.right);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Item counterpart of updateListsFromUserChoice, without the check that each pair took the
        /// value.
        /// </summary>
        public void updateItemsFromUserChoice()
        {
            lock (DeviceProfileContext.prefCollection.itemPrefs.SyncRoot)
            {
                foreach (DictionaryEntry pair_d in DeviceProfileContext.prefCollection.itemPrefs)
                {
                    MediaItemPref prefItem = pair_d.Value as MediaItemPref;
                    if (prefItem != null)
                    {
                        var items = ItemsToSync.findPairsByLeft(prefItem.ID);
                        foreach (SyncListItem item in items.pairs)
                        {
                            item.UserChoice = prefItem.UserChoice;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces list with a new list built from pair.Clone(). Each clone gets its action from
        /// generateAction and is then checked against the clones already kept for an opposite copy.
        /// If anything throws, the error is logged and list stays as it was, because the assignment
        /// is the last step.
        /// </summary>
        public void generateActions(ref SyncList list, MediaTypeFlags deviceMediaType)
        {
            try
            {
                SyncList filteredList = new SyncList();
                foreach (SyncListItem pair in list)
                {
                    // NOTE: items coming from a device are always selected for sync
                    CompleteMediaListId _l1 = pair.left as CompleteMediaListId;
                    CompleteMediaItemId _l2 = pair.left as CompleteMediaItemId;

                    if (_l1 == null)
                        _l1 = _l2.mediaListId;

                    // A pair whose source database is on a non-computer device and whose type
                    // overlaps deviceMediaType is selected whatever its stored preference. The
                    // choice is set on the original pair before it is cloned.
                    if (!(_l1.mediaDBId.deviceId is DeviceIdComputer)
                        && (pair.MediaType & deviceMediaType) != 0)
                        pair.UserChoice = UserChoice.selectedToSync;

                    SyncListItem item = pair.Clone() as SyncListItem;
                    generateAction(item);
                    SyncListItem reverseItem = null;
                    // A pair is checked only against pairs kept before it, so of two opposite
                    // copies, the one reached first becomes reverseItem.
                    if (determinateConflict(item, filteredList, out reverseItem))
                    {
                        resolveConflict(item, reverseItem, filteredList);
                    }
                    else
                    {
                        filteredList.addPair(item);
                    }
                }
                list = filteredList;
            }
            catch (Exception ex)
            {
                Logger.Write("SynchronizerSmartGeneric()[Critical ERROR]\n{0}\n<------>\n{1}",
                    Logger.LogStyle.Red, ex.ToString(), ex.StackTrace);
            }
        }

        /// <summary>
        /// Text of the pending actions in both sync lists, lists first. Each line holds a pair and,
        /// after a tab, its action; pairs with SyncAction.none are left out.
        /// </summary>
        public string GetSyncListForTest()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GetSyncListForTest(ListsToSync));
            sb.Append(GetSyncListForTest(ItemsToSync));
            return sb.ToString();
        }

        public string GetSyncListForTest(SyncList list)
        {
            StringBuilder builder = new StringBuilder();

            foreach (SyncListItem syncMapPair in list)
            {
                if (syncMapPair.SyncAction != SyncAction.none)
                {
                    String text = String.Format("{0}\t{1}\r\n",
                        syncMapPair.ToString(), syncMapPair.SyncAction.ToString());

                    builder.Append(text);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Runs the plan made by buildMap. The result is the AND of the list, item-update, item and
        /// flush results. SynchronizeLists and SynchronizeItems always return true, so a failing
        /// action is reported through NotificationError rather than through the result.
        /// </summary>
        public override bool Synchronize()
        {
            bool res = true;
            SyncList listsToSync, itemsToSync;
            ExceptionList errorList;
            // Path associations are reset where a run begins, so every copy in this run shares
            // them and none is left from an earlier run that ended early.
            TalleMex.FileManagers.FileManagersPool.Instance.PathAssociations = new PathAssociationCollection();

            // Filter lists and items of sync map

            lock (m_deviceProfileContext.critical_section)
            {
                // Only pairs that need an action go into these lists, built under the profile
                // lock. The full lists remain available for parent and list lookups.
                listsToSync = buildFilteredSyncList(ListsToSync);
                itemsToSync = buildFilteredSyncList(ItemsToSync);
            }

            // One step per list and item action plus one for the notification sent between the two
            // phases; e.g. 3 lists and 10 items give 14 steps.
            SendNotification(new NotificationInitSynchronization(listsToSync.Count + 1 + itemsToSync.Count));

            res &= SynchronizeLists(listsToSync, false);

            // Updating items

            SendNotification(new NotificationNextStepSynchronization());

            // Must follow SynchronizeLists: it points each item's target at the right side of its
            // list pair, which names the created list only once the list actions have run.
            res &= UpdateItemsToSync(itemsToSync, listsToSync);
            res &= SynchronizeItems(itemsToSync, true);

            SendNotification(new NotificationItemsSyncronizationResult(m_items_synced, m_lists_synced, m_items_synced_to_device, m_items_synced_from_device));

            errorList = null;
            // Errors from the first flush are reported and the local list is reset, so the second
            // flush reports only its own errors.
            res &= TalleMex.FileManagers.FileManagersPool.Instance.flushAll(true, ref errorList);
            if (errorList != null)
            {
                SendNotification(new NotificationError(errorList));
                errorList = null;
            }

            // Saves the media lists of every group that has both database ids, under the lock
            // buildMap uses, and then flushes again.
            lock (m_deviceProfileContext.critical_section)
            {
                foreach (MediaGroupContext mediaGroup in DeviceProfileContext.mediaGroups.MediaGroups.Values)
                {
                    if (mediaGroup.sourceDBId != null && mediaGroup.targetDBId != null)
                    {
                        mediaGroup.saveMediaLists();
                    }
                }
            }

            res &= TalleMex.FileManagers.FileManagersPool.Instance.flushAll(true, ref errorList);
            if (errorList != null)
                SendNotification(new NotificationError(errorList));
            return res;
        }

        /// <summary>
        /// Keeps, in order, the pairs whose needExecuteSyncAction is true.
        /// </summary>
        private SyncList buildFilteredSyncList(SyncList syncList)
        {
            SyncList filteredItemsToSync = new SyncList();
            foreach (SyncListItem syncItem in syncList)
            {
                if (syncItem.needExecuteSyncAction())
                {
                    filteredItemsToSync.addPair(syncItem);
                }
            }
            return filteredItemsToSync;
        }

        #region Private helpers

        /// <summary>
        /// Runs list actions in ascending depth so that a parent list is handled before its
        /// children. Before each action, RightParent is set to the right side of the pair that maps
        /// the left parent into the same target database. That pair is looked up first among the
        /// pending pairs and then in the full ListsToSync, where a parent with no pending action
        /// still has its pair.
        /// </summary>
        private bool SynchronizeLists(SyncList syncList, bool syncItems)
        {
            ArrayList sortList = new ArrayList();
            foreach (SyncListItem item in syncList)
            {
                sortList.Add(item);
            }
            sortList.Sort(new SyncListDepthComparer());
            ExceptionList errorList;

            foreach (SyncListItem syncItem in sortList)
            {
                if (syncItem.LeftParent != null)
                {
                    SyncListItem p1 = findPairByLeftForTargetDB(syncList, syncItem.LeftParent, ((CompleteMediaListId)syncItem.right).mediaDBId);
                    if (p1 == null)
                    {
                        p1 = findPairByLeftForTargetDB(ListsToSync, syncItem.LeftParent, ((CompleteMediaListId)syncItem.right).mediaDBId);
                    }
                    syncItem.RightParent = p1.right as CompleteMediaListId;
                }

                errorList = null;
                // Start stores the pair as it was before the action in oldPair, and complete uses
                // it to replace the mapping in listsMegaMap. Both are called with isItem false, so
                // these count toward m_lists_synced.
                onExecuteSyncActionStart(syncItem, false, errorList);

                bool resultSyncAction = syncItem.ExecuteSyncAction(ref errorList);

                onExecuteSyncActionComplete(syncItem, false, resultSyncAction, errorList);

                syncItem.RightParent = syncItem.LeftParent = null;

                ThreadDispatcher.getInstance().EndNonAbortSection();
                ThreadDispatcher.getInstance().EndAllNonAbortSection();
            }

            return true;
        }

        /// <summary>
        /// Runs item actions sorted by media type as tasks in one TaskGroup and waits for all of
        /// them. Each ConvertTask gets the start and complete callbacks, and the complete callback
        /// locks itemsMegaMap while it updates the map and the counters.
        /// </summary>
        private bool SynchronizeItems(SyncList syncList, bool syncItems)
        {
            ArrayList sortList = new ArrayList();
            foreach (SyncListItem item in syncList)
            {
                sortList.Add(item);
            }
            sortList.Sort(new SyncListMediaTypeComparer());

            TaskGroup taskQueue = new TaskGroup();
            // try-catch for handling stop button pressing
            try
            {
                foreach (SyncListItem syncItem in sortList)
                {
                    ConvertTask cTask = new ConvertTask(syncItem, syncItems,
                        onExecuteSyncActionComplete,
                        onExecuteSyncActionStart);

                    Task task = cTask.GetTask();
                    taskQueue.AddTask(task, true);
                }
                // wait all parallel operation for sync will be ended
                taskQueue.Wait();
            }
            catch (System.Threading.ThreadAbortException)
            {
                // остановка всех параллельных задач:
                // принудительно завершим их и дождемся окончания
                taskQueue.Abort();
                // Abort followed by Wait lets every running task stop before the interim counts
                // are sent. The runtime re-raises ThreadAbortException at the end of this catch
                // unless it is reset, so the abort still reaches the caller.
                taskQueue.Wait();
                Logger.Write("System.Threading.ThreadAbortException occurs in SynchronizerSmartGeneric.SynchronizeItems(...).", Logger.LogStyle.none);

                SendNotification(new NotificationItemsSyncronizationResult(m_items_synced, m_lists_synced, m_items_synced_to_device, m_items_synced_from_device));
            }
            
            return true;
        }

        /// <summary>
        /// Reports a conflict when item is a pending copy onto an existing item R and list already
        /// holds a pending pair from R back into item's source database. E.g. with pending A to B
        /// and pending B to A, the one processed second finds the first as reverseItem.
        /// </summary>
        private bool determinateConflict(SyncListItem item, SyncList list, out SyncListItem reverseItem)
        {
            reverseItem = null;
            CompleteMediaItemId right = item.right as CompleteMediaItemId;
            if (right != null && right.mediaItemId != null && item.needExecuteSyncAction())
            {
                CompleteMediaItemId left = item.left as CompleteMediaItemId;
                reverseItem = findPairByLeftForTargetDB(list, right, left.mediaListId.mediaDBId);
                if (reverseItem != null && reverseItem.needExecuteSyncAction())
                {
                    // conflict determinated
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the rule from getConflictResolvingType to the kept list. Update_Left keeps item
        /// and drops reverseItem, Update_Right keeps reverseItem and leaves item out, and
        /// Create_Both_Copy keeps both with new targets.
        /// </summary>
        private void resolveConflict(SyncListItem item, SyncListItem reverseItem, SyncList list)
        {
            ConflictResolvingType resolverType = getConflictResolvingType(item, reverseItem);

            switch (resolverType)
            {
                // With Update_None, the reverse pair is removed and the item is not added, so
                // this conflict is dropped from the list.
                case ConflictResolvingType.Update_None:
                    list.deletePair(reverseItem);
                    break;
                case ConflictResolvingType.Update_Left:
                    list.deletePair(reverseItem);
                    list.addPair(item);
                    break;
                case ConflictResolvingType.Update_Right:
                    break;
                case ConflictResolvingType.Create_Both_Copy:
                    // both dest has sense
                    list.deletePair(reverseItem);
                    // Each copy now targets a new item in the list it already targeted, so neither
                    // side overwrites the other. The existence and synced flags are reset to fit a
                    // fresh target, and reverseItem is deleted and re-added around the change to
                    // its right side.
                    item.right = new CompleteMediaItemId(
                        (item.right as CompleteMediaItemId).mediaListId, null);
                    reverseItem.right = new CompleteMediaItemId(
                        (reverseItem.right as CompleteMediaItemId).mediaListId, null);

                    item.RightExists = reverseItem.RightExists = false;
                    item.LeftSynced = reverseItem.LeftSynced = false;

                    list.addPair(item);
                    list.addPair(reverseItem);
                    break;
            }
        }

        /// <summary>
        /// Stores a clone of the pair in oldPair before the action, so the old mapping can be found
        /// and removed from the mega map afterwards. For items it also reports the direction and
        /// the running count, treating an item as to-device when its left lies on the computer.
        /// </summary>
        private void onExecuteSyncActionStart(SyncListItem syncItem, bool isItem, ExceptionList errorList)
        {
            syncItem.oldPair = (Pair)syncItem.Clone();
            if (isItem)
            {
                CompleteMediaItemId mediaId = syncItem.left as CompleteMediaItemId;
                bool toDev = mediaId.mediaListId.mediaDBId.deviceId is DeviceIdComputer;

                int count = 0;
                if (toDev)
                {
                    count = m_items_synced_to_device;
                }
                else
                {
                    count = m_items_synced_from_device;
                }

                SendNotification(new NotificationItemSyncronization(syncItem.DisplayName, syncItem.MediaType, toDev, count));
            }
        }

        /// <summary>
        /// On success, the stored mapping is replaced and counted; item actions also record left
        /// and right data strings in the snapshot that leftItemModified reads on later runs. On
        /// failure, it checks whether either side's device has vanished from DeviceManager. In both
        /// cases errors are sent and one progress step is added.
        /// </summary>
        private void onExecuteSyncActionComplete(SyncListItem syncItem, bool isItem, bool res, ExceptionList errorList)
        {
            if (res)
            {
                if (!isItem)
                {
                    lock (DeviceProfileContext.listsMegaMap)
                    {
                        m_lists_synced++;

                        // удаляем старый
                        if(DeviceProfileContext.listsMegaMap.hasPair(syncItem.oldPair))
                        { DeviceProfileContext.listsMegaMap.deletePair(syncItem.oldPair); }
                        // добавим новый
                        DeviceProfileContext.listsMegaMap.addPair(syncItem);
                    }
                }
                else
                {
                    lock (DeviceProfileContext.itemsMegaMap)
                    {
                        m_items_synced++;

                        DeviceIdGeneric devId = ((CompleteMediaItemId)syncItem.left).mediaListId.mediaDBId.deviceId;

                        if (devId is DeviceIdComputer)
                        { m_items_synced_to_device++; }
                        else
                        { m_items_synced_from_device++; }

                        if(DeviceProfileContext.itemsMegaMap.hasPair(syncItem.oldPair))
                        { DeviceProfileContext.itemsMegaMap.deletePair(syncItem.oldPair); }

                        DeviceProfileContext.itemsMegaMap.addPair(syncItem);

                        MediaCollectionItem mi = null;
                        mi = DeviceManager.DeviceManager.Instance.GetMediaCollectionItem((CompleteMediaItemId)syncItem.left);
                        // A side whose item cannot be found leaves its string null, and the
                        // snapshot entry is written with whatever strings were obtained.
                        string strLeft = null, strRight = null;
                        if (mi != null)
                        {
                            strLeft = mi.location.getDataString();
                        }

                        mi = DeviceManager.DeviceManager.Instance.GetMediaCollectionItem((CompleteMediaItemId)syncItem.right);
                        if (mi != null)
                        {
                            mi.location.Clean(ref errorList);

                            strRight = mi.location.getDataString();
                        }

                        // Fill snapshot.
                        DeviceProfileContext.snapShot.addSnapShotItem(syncItem.left, syncItem.right, strLeft, strRight);
                    }
                }
            }
            else
            {
                // Пытаемся выявить ошибки вызванные физическим отсоединением устройства
                // от компьютера без предупреждения.

                // 1) Получаем медиа базы левой и правой части.
                
                MediaDBId mediaDBIdLeft = null, mediaDBIdRight = null;

                if (!isItem)
                {
                    mediaDBIdLeft = ((CompleteMediaListId)syncItem.left).mediaDBId;
                    mediaDBIdRight = ((CompleteMediaListId)syncItem.right).mediaDBId;
                }
                else
                {
                    // For item pairs the right list id can be null; then only the left device is
                    // checked.
                    mediaDBIdLeft = ((CompleteMediaItemId)syncItem.left).mediaListId.mediaDBId;
                    if (((CompleteMediaItemId)syncItem.right).mediaListId != null)
                    {
                        mediaDBIdRight = ((CompleteMediaItemId)syncItem.right).mediaListId.mediaDBId;
                    }
                }

                // 2) Если флага нет, сверяем с диспетчером устройств и, если девайс
                // по данной медиа базе отсутствует, сообщаем об удалении устройства.

                if (!device_removed)
                {
                    // && binds tighter than ||, so this is true when either side's device is
                    // missing from DeviceManager, with each side checked only when its database id
                    // is known.
                    if (mediaDBIdLeft != null && 
                        DeviceManager.DeviceManager.Instance.GetDevice(mediaDBIdLeft.deviceId) == null ||
                        mediaDBIdRight != null &&
                        DeviceManager.DeviceManager.Instance.GetDevice(mediaDBIdRight.deviceId) == null
                        )
                    {
                        device_removed = true;
                        // Sent once: device_removed keeps later failed actions from sending the
                        // event again.
                        AppEngine.instance.internal_sendActiveDeviceRemovedEventN(new DeviceProfile(DeviceProfileContext));
                    }
                }
            }

            if (errorList != null)
            {
                SendNotification(new NotificationError(errorList));
            }

            SendNotification(new NotificationNextStepSynchronization());
        }

        /// <summary>
        /// For each pending left-to-right item copy, sets the target's list id to the right side of
        /// the list pair that maps the item's source list into the target database. That pair is
        /// looked up among the pending list pairs first and then in the whole ListsToSync. Returns
        /// true in every case.
        /// </summary>
        private bool UpdateItemsToSync(SyncList filteredItemsToSync, SyncList filteredListsToSync)
        {
            // NOTE: the right part of items contains list id - need update
            bool res = true;

            foreach (SyncListItem syncItem in filteredItemsToSync)
            {
                if (syncItem.SyncAction == SyncAction.copyLeftToRight)
                {
                    SyncListItem listItem = findPairByLeftForTargetDB(filteredListsToSync,
                        (syncItem.left as CompleteMediaItemId).mediaListId,
                        (syncItem.right as CompleteMediaItemId).mediaListId.mediaDBId
                        );
                    if (listItem == null)
                    {
                        listItem = findPairByLeftForTargetDB(ListsToSync,
                            (syncItem.left as CompleteMediaItemId).mediaListId,
                            (syncItem.right as CompleteMediaItemId).mediaListId.mediaDBId
                            );
                    }
                    (syncItem.right as CompleteMediaItemId).mediaListId = (CompleteMediaListId)listItem.right;
                }
            }

            return res;
        }

        #endregion

        #region Other helpers

        /// <summary>
        /// Sends every notification through the base progress channel, tagged with the profile
        /// context that buildMap stored.
        /// </summary>
        protected void SendNotification(NotificationGeneric notification)
        {
            SendProgressNotification(m_deviceProfileContext, notification);
        }

        /// <summary>
        /// True only when the snapshot has a string for the pair and it differs from the item's
        /// current data string. Every missing piece gives false (not an item id, no snapshot, item
        /// not found, location gone, no data), so an unknown state counts as unchanged.
        /// </summary>
        private bool leftItemModified(IComparable _leftItemId, IComparable _rightItemId)
        {
            CompleteMediaItemId itemId = _leftItemId as CompleteMediaItemId;
            if (itemId == null)
            {
                return false;
            }

            string dataFromSnapShot = DeviceProfileContext.snapShot.getLeftItemData(_leftItemId, _rightItemId);
            if (dataFromSnapShot == null)
            {
                return false;
            }

            MediaCollectionItem mc = DeviceManager.DeviceManager.Instance.GetMediaCollectionItem(itemId);
            if (mc == null)
            {
                return false;
            }

            if (!mc.location.Exists())
            {
                return false;
            }

            ExceptionList lst = null;
            mc.location.Clean(ref lst);

            string dataFromDevice = mc.location.getDataString();
            if (dataFromDevice == null)
            {
                return false;
            }
            return (dataFromSnapShot != dataFromDevice);
        }

        /// <summary>
        /// Resets the pair's state and fills it from DeviceManager. A concrete left id gives
        /// LeftExists and the display name. A concrete right id marks the pair as already synced,
        /// gives RightExists and replaces the display name with the right side's. Only synced pairs
        /// get LeftModified from the snapshot comparison, so a pair with a database-only right gets
        /// no LeftModified value here.
        /// </summary>
        protected void AddItemToCopy(SyncListItem item, MediaTypeFlags mediaType)
        {
            item.LeftExists = item.RightExists = false;
            item.LeftSynced = false;
            item.MediaType = mediaType;

            CompleteMediaItemId leftMediaId = item.left as CompleteMediaItemId;
            CompleteMediaItemId rightMediaId = item.right as CompleteMediaItemId;

            if (leftMediaId != null && leftMediaId.mediaItemId != null) // Copy from device fully defined and exists
            {
                // Getting left side data. If there is no mediaPath,then this mediaFile is bad and DeviceManager.GetMediaCollectionItem returns null.
                MediaCollectionItem mediaCollectionItem = DeviceManager.DeviceManager.Instance.GetMediaCollectionItem(leftMediaId);
                if (mediaCollectionItem != null)
                {
                    item.LeftExists = mediaCollectionItem.location.Exists();
                    item.DisplayName = mediaCollectionItem.displayName;
                }
            }

            if (rightMediaId != null && rightMediaId.mediaItemId != null) // Copy to device fully defined and exists
            {
                // Getting right side data. If there is no mediaPath,then this mediaFile is bad and DeviceManager.GetMediaCollectionItem returns null.
                item.LeftSynced = true;
                MediaCollectionItem mediaCollectionItem = DeviceManager.DeviceManager.Instance.GetMediaCollectionItem(rightMediaId);
                if (mediaCollectionItem != null)
                {
                    item.RightExists = mediaCollectionItem.location.Exists();
                    item.DisplayName = mediaCollectionItem.displayName;
                }
            }

            if (item.LeftSynced)
            {
                // It`s a confirm item. Determinate: left modified or not
                item.LeftModified = leftItemModified(item.left, item.right);
            }

            ItemsToSync.addPair(item);
        }

        protected void AddItemToCopy(CompleteMediaItemId left, CompleteMediaItemId right, MediaTypeFlags mediaType)
        {
            AddItemToCopy(new SyncListItem(left, right), mediaType);
        }

        /// <summary>
        /// List counterpart of AddItemToCopy that also records each side's depth and parent list
        /// id, which SynchronizeLists uses for ordering and for the parent lookup.
        /// </summary>
        protected void AddListToCopy(SyncListItem item, MediaTypeFlags mediaType)
        {
            item.LeftExists = item.RightExists = false;
            item.LeftSynced = false;
            item.MediaType = mediaType;

            CompleteMediaListId leftMediaId = item.left as CompleteMediaListId;
            CompleteMediaListId rightMediaId = item.right as CompleteMediaListId;

            if (leftMediaId != null && leftMediaId.mediaListId != null) // Copy from device fully defined and exists
            {
                // Getting left side data. If there is no mediaPath,then this media list is bad and DeviceManager.GetMediaCollection returns null.
                MediaCollection mediaCollection = DeviceManager.DeviceManager.Instance.GetMediaCollection(leftMediaId);
                if (mediaCollection != null)
                {
                    item.LeftExists = mediaCollection.location.Exists();
                    item.DisplayName = mediaCollection.displayName;
                    item.LeftDepth = mediaCollection.getDepth();
                    if (mediaCollection.parentCollection != null)
                    {
                        // The parent id uses the child's database, so in SynchronizeLists it can
                        // be matched as the left of the parent's own pair.
                        item.LeftParent = new CompleteMediaListId(leftMediaId.mediaDBId, mediaCollection.parentCollection.ID);
                    }
                }
            }

            if (rightMediaId != null && rightMediaId.mediaListId != null) // Copy to device fully defined and exists
            {
                // Getting right side data. If there is no mediaPath,then this media list is bad and DeviceManager.GetMediaCollection returns null.
                item.LeftSynced = true;
                MediaCollection mediaCollection = DeviceManager.DeviceManager.Instance.GetMediaCollection(rightMediaId);
                if (mediaCollection != null)
                {
                    item.RightExists = mediaCollection.location.Exists();
                    item.DisplayName = mediaCollection.displayName;
                    item.RightDepth = mediaCollection.getDepth();
                    if (mediaCollection.parentCollection != null)
                    {
                        item.RightParent = new CompleteMediaListId(rightMediaId.mediaDBId, mediaCollection.parentCollection.ID);
                    }
                }
            }

            ListsToSync.addPair(item);
        }

        protected void AddListToCopy(CompleteMediaListId left, CompleteMediaListId right, MediaTypeFlags mediaType)
        {
            AddListToCopy(new SyncListItem(left, right), mediaType);
        }

        /// <summary>
        /// Returns the first pair whose left equals leftItem and whose right side, a list or an
        /// item id, belongs to targetDBId; for an item id the database comes from its list id.
        /// Returns null when no pair matches.
        /// </summary>
        protected SyncListItem findPairByLeftForTargetDB(SyncList syncList, IComparable leftItem, MediaDBId targetDBId)
        {
            PairCollection pairs = syncList.findPairsByLeft(leftItem);
            MediaDBId targetDBId_finding;

            foreach (SyncListItem pair in pairs.pairs)
            {
                targetDBId_finding = null;
                CompleteMediaListId cmli = pair.right as CompleteMediaListId;
                
                if (cmli == null)
                {
                    CompleteMediaItemId cmii = pair.right as CompleteMediaItemId;
                    targetDBId_finding = cmii.mediaListId.mediaDBId;
                }
                else
                {
                    targetDBId_finding = cmli.mediaDBId;
                }

                if (targetDBId_finding.CompareTo(targetDBId) == 0)
                {
                    return pair;
                }
            }
            return null;
        }
        /// <summary>
        /// Orders by left depth and then by right depth, ascending. E.g. left depths 2, 0, 1 sort
        /// to 0, 1, 2, so roots come before their children.
        /// </summary>
        class SyncListDepthComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                SyncListItem xListItem = (SyncListItem)x;
                SyncListItem yListItem = (SyncListItem)y;
                int cmp = xListItem.LeftDepth - yListItem.LeftDepth;
                if (cmp == 0)
                {
                    cmp = xListItem.RightDepth - yListItem.RightDepth;
                }
                return (cmp);
            }
        }
        /// <summary>
        /// Enum CompareTo compares the underlying values, so items of one media type are queued
        /// together.
        /// </summary>
        class SyncListMediaTypeComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                SyncListItem xListItem = (SyncListItem)x;
                SyncListItem yListItem = (SyncListItem)y;
                return xListItem.MediaType.CompareTo(yListItem.MediaType);
            }
        }
        #endregion
    }
}
