/*
 * Answers whether a profile context may start a calculation or a synchronization, and whether one
 * is running, by reading the context's synchronizerTaskId and synchronizer. A calculation needs no
 * task to be running; a synchronization also needs a synchronizer already built, so calculation
 * comes first. Progress notifications are passed straight to the engine.
 */
using System;

using TalleMex.Util;
using TalleMex.Util.Xml;
using TalleMex.Media;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.DeviceManager;

using TalleMex.Engine.MediaGroups;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.Notifications;

namespace TalleMex.Engine.EngineParts
{
    public class SynchronizerMembers
    {
        AppEngine engine;

        public SynchronizerMembers(AppEngine _engine)
        {
            engine = _engine;
        }

        /// <summary>
        /// Fails with SynchronizationAlreadyStarted while synchronizerTaskId is set; a null context
        /// gives ProfileIsNull from checkProfile.
        /// </summary>
        public bool _CanCalculate(DeviceProfileContext devCtx, ref Exception error, bool sendNotification)
        {
            if (!engine.profileMembers.checkProfile(devCtx, ref error))
                return false;

            if (devCtx.synchronizerTaskId != null)
            {
                error = new SynchonizerException(SynchonizerException.ExceptionType.SynchronizationAlreadyStarted);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds NeedCalculation when no synchronizer has been built for the context.
        /// </summary>
        public bool _CanSynchronize(DeviceProfileContext devCtx, ref Exception error, bool sendNotification)
        {
            if (!_CanCalculate(devCtx, ref error, sendNotification))
                return false;

            if (devCtx.synchronizer == null)
            {
                error = new SynchonizerException(SynchonizerException.ExceptionType.NeedCalculation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null context reports false, and its error is thrown away.
        /// </summary>
        public bool _isSynchronizing(DeviceProfileContext devCtx)
        {
            Exception error = null;
            if (!engine.profileMembers.checkProfile(devCtx, ref error))
                return false;

            if (devCtx.synchronizerTaskId != null)
                return true;

            return false;
        }


        public void _SendProgressNotification(DeviceProfile profile, NotificationGeneric notification)
        {
            engine.internal_sendProgressNotificationN(profile, notification);
        }
    }
}
