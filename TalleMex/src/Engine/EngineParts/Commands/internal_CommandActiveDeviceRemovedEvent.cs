/*
 * Handles removal of a profile's device during synchronization. It marks the context's
 * MultimapsSyncronizer as device_removed and asks the engine to abort synchronizing that profile.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.DeviceManager;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class internal_CommandActiveDeviceRemovedEvent : CommandGeneric
	{
        DeviceProfile m_profile;
        DeviceProfileContext devCtx = null; 

        public internal_CommandActiveDeviceRemovedEvent( DeviceProfile profile )
        {
            this.m_profile = profile;
        }

		public override bool doAction(AppEngine engine)
		{
            if ( m_profile == null )
            {
                devCtx = engine.activeProfile;
                // With no profile given, a DeviceProfile is built from the active context so
                // abortSynchronizing receives a concrete profile.
                if ( devCtx != null )
                {
                    this.m_profile = new DeviceProfile( devCtx );
                }
            }
            else
            {
                devCtx = engine.profiles.GetProfile( m_profile.profileId );
            }

            if ( devCtx != null )
            {
                MultimapsSyncronizer multimapSynchronizer = devCtx.synchronizer as MultimapsSyncronizer; 

                // Nothing happens unless the context holds a MultimapsSyncronizer. The flag is set
                // before the abort request so CommandStartSynchronizing's end handler can report
                // DeviceRemoved.
                if ( multimapSynchronizer != null )
                {
                    multimapSynchronizer.device_removed = true;
                    engine.abortSynchronizing( m_profile );
                }
             }

			return true;
		}

        public override void Wait()
        {
            base.Wait();
        }
	}
}
