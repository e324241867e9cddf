/*
 * Stops a profile's calculation task. doAction resolves the context: the active profile when none
 * is given, otherwise the one with the same profileId. It then asks ThreadDispatcher to abort the
 * task id held there. Wait also blocks on that same task id.
 */
using System;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandAbortCalculating : CommandGeneric
	{
        DeviceProfile m_profile;
        DeviceProfileContext devCtx = null; 

        public CommandAbortCalculating( DeviceProfile profile )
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
            // The abort is sent only when _CanCalculate answers false. That check's error goes to
            // a local variable and its notification flag is off, so m_error and the listeners stay
            // untouched.
            if ( !engine.synchronizerMembers._CanCalculate( devCtx, ref ex, false ) )
            {
                if ( devCtx != null )
                {
                    ThreadDispatcher.getInstance().Abort( devCtx.synchronizerTaskId );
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
