/*
 * Suspends synchronization work for a profile, resolved as the active one or by profileId. This
 * happens only when _CanSynchronize answers false and a context exists.
 */
using System;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandSuspendSynchronizing : CommandGeneric
	{
        DeviceProfile m_profile;
        DeviceProfileContext devCtx = null; 

        public CommandSuspendSynchronizing( DeviceProfile profile )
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
            if ( !engine.synchronizerMembers._CanSynchronize( devCtx, ref ex, false ) )
            {
                if ( devCtx != null )
                {
                    // SuspendAll takes no task id, so it is not limited to this profile's task.
                    // There is no Wait override, so the caller does not wait on the task.
                    ThreadDispatcher.getInstance().SuspendAll();
                }
			}   

			return true;
		}
	}
}
