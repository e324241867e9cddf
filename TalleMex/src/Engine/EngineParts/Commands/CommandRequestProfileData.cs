/*
 * Loads a profile and returns a DeviceProfileData built from its engine context, or null when
 * loading fails.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandRequestProfileData : CommandGeneric
    {
        DeviceProfile m_profile;

        public CommandRequestProfileData( DeviceProfile profile )
        {
            this.m_profile = profile;
        }

        public override bool doAction(AppEngine engine)
        {
            bool profileLoaded = engine.profileMembers._loadProfile( m_profile, ref m_error, this.sendNotification );
            DeviceProfileData buffer = null;

            // Only a true answer from _loadProfile leads to reading the engine's context for this
            // profileId.
            if ( profileLoaded )
            {
                DeviceProfileContext devCtx = engine.profiles.GetProfile( m_profile.profileId );
                buffer = new DeviceProfileData( devCtx );
            }

            // The listener is notified even on failure, then with a null buffer and the error
            // _loadProfile stored.
            if ( sendNotification )
            {
                engine._onRequestProfileDataComplete( error, m_profile, buffer );
            }
            result = buffer;
            return true;
        }
    }
}
