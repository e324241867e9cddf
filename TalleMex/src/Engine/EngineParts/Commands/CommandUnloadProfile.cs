/*
 * Unloads the given profile through _unloadProfile and returns that call's value. With
 * notifications on, it fires the unload-complete event with the error and the same DeviceProfile.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandUnloadProfile : CommandGeneric
    {
        DeviceProfile m_profile;

        public CommandUnloadProfile( DeviceProfile profile )
        {
            this.m_profile = profile;
        }

        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._unloadProfile( m_profile, ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onUnloadProfileComplete( error, m_profile );
            }
            return true;
        }
    }
}
