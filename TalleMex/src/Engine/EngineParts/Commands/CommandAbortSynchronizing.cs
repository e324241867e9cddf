/*
 * Stops a profile's synchronization. doAction resolves the context: the active profile when none
 * is given, otherwise the one with the same profileId. It aborts the dispatcher task whose id that
 * context holds and tells devices to abort synchronizing. Wait then also blocks on that task id.
 */
using System;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandAbortSynchronizing : CommandGeneric
	{
        DeviceProfile m_profile;
        DeviceProfileContext devCtx = null; 

        public CommandAbortSynchronizing( DeviceProfile profile )
        {
            this.m_profile = profile;
        }

		public override bool doAction(AppEngine engine)
		{
            if ( m_profile == null )
            {
                devCtx = engine.activeProfile;
            }
            else
            {
                devCtx = engine.profiles.GetProfile( m_profile.profileId );
            }

            Exception ex = null;
            // Only a false answer from _CanSynchronize leads to the abort; the check's error is
            // kept local and notifications are off.
            if ( !engine.synchronizerMembers._CanSynchronize( devCtx, ref ex, false ) )
            {
                if ( devCtx != null )
                {
                    ThreadDispatcher.getInstance().Abort( devCtx.synchronizerTaskId );
                    DeviceCollection Dc = DeviceManager.DeviceManager.Instance.GetDevices();

                    // Every device DeviceManager reports is told to abort, not just a device tied
                    // to this profile.
                    foreach ( DeviceGeneric dev in Dc.devices )
                    {
                        dev.AbortSynchronizing();
                    }
                }
			}

			return true;
		}

        public override void Wait()
        {
            base.Wait();
            if ( devCtx != null )
            {
                ThreadDispatcher.getInstance().Wait( devCtx.synchronizerTaskId );
            }
        }
	}
}
