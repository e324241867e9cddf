/*
 * Makes the given profile the active one through _setActiveProfile and returns the call's value.
 * With notifications on, the completion event gets the error and the same DeviceProfile.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandSetActiveProfile : CommandGeneric
    {
        DeviceProfile m_profile;

        public CommandSetActiveProfile( DeviceProfile profile )
        {
            this.m_profile = profile;
        }

        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._setActiveProfile( m_profile, ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onSetActiveProfileComplete( error, m_profile );
            }
            return true;
        }
    }
}
