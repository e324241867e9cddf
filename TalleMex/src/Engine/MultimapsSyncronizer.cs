/*
 * Decides, one sync list item at a time, whether the left side should be copied to the right, and
 * states a fixed conflict policy. It does this by overriding hooks of SynchronizerSmartGeneric.
 * The only action it ever sets is copyLeftToRight, so data only moves from left to right.
 */
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.FileManagers;
using TalleMex.Media.IDS;
using TalleMex.Engine.MegaMultiMaps;
using TalleMex.Engine.MediaItems;
using TalleMex.Engine.Notifications;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaDBs;

using TalleMex.Engine;
using TalleMex.DeviceManager;
using TalleMex.Media.Pathes;


namespace TalleMex.Engine
{
    public class MultimapsSyncronizer : SynchronizerSmartGeneric
    {
        public MultimapsSyncronizer()
            : base()
        {
        }

        override public void generateAction(SyncListItem item)
        {
            bool leftSynced = item.LeftSynced;
            // The action is reset first, so any case not matched below stays at none, including
            // every case where the left side is missing.
            item.SyncAction = SyncAction.none;
            if (leftSynced)
            {
                if (item.LeftExists && item.RightExists)
                {
                    // For an item already synced, a pair that exists on both sides is copied only
                    // when the user selected it and the left was modified; an unmodified pair
                    // stays at none.
                    if (item.UserChoice == UserChoice.selectedToSync)
                    {
                        if (item.LeftModified)
                        {
                            item.SyncAction = SyncAction.copyLeftToRight;
                        }
                    }
                }
                else if (item.LeftExists && !item.RightExists)
                {
                    if (item.UserChoice == UserChoice.selectedToSync)
                    {
                        item.SyncAction = SyncAction.copyLeftToRight;
                    }
                }
            }
            else
            {
                // For an item not yet synced, the right side is not checked, so a selected left
                // item is copied even when a right item exists.
                if (item.LeftExists)
                {
                    if (item.UserChoice == UserChoice.selectedToSync)
                    {
                        item.SyncAction = SyncAction.copyLeftToRight;
                    }
                }
            }
        }

        override public SynchronizerGeneric.ConflictResolvingType getConflictResolvingType(SyncListItem leftItem, SyncListItem rightItem)
        {
            // Both arguments are ignored; every conflict resolves as Update_Left.
            return SynchronizerGeneric.ConflictResolvingType.Update_Left;
        }
    }


}
