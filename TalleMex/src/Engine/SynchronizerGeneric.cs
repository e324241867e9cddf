using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.Notifications;
using TalleMex.Util;
namespace TalleMex.Engine
{
    /// <summary>
    /// Synchronizer
    ///     Creates an sync action for each item (and estimate the size to be copied if necessary).
    ///     Then execute the actions to sync two sides.
    /// </summary>
    public abstract class SynchronizerGeneric
    {
        /// <summary>
        /// Tells the synchronizer which side wins when both items in a pair differ, or to keep both
        /// as copies.
        /// </summary>
        public enum ConflictResolvingType
        {
            Update_None,
            Update_Right,
            Update_Left,
            Create_Both_Copy
        }

        public delegate void onProgressDelegate(DeviceProfile profile,
                                    NotificationGeneric notification);
        public event onProgressDelegate onProgress;

        public abstract int buildMap(DeviceProfileContext profCtx);
        public abstract void generateAction(MegaMultiMaps.SyncListItem item);
        public abstract ConflictResolvingType getConflictResolvingType(MegaMultiMaps.SyncListItem leftItem, MegaMultiMaps.SyncListItem rightItem);
        public abstract bool Synchronize();

        /// <summary>
        /// Does nothing when no one has subscribed to onProgress.
        /// </summary>
        protected void SendProgressNotification(DeviceProfileContext profCtx, NotificationGeneric notification)
        {
            if (onProgress != null)
            {
                // Subscribers get a new DeviceProfile built from the context on every
                // notification.
                onProgress(new DeviceProfile(profCtx), notification);
            }
        }
    }
}
