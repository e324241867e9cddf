/*
 * Removes the given profile through _removeProfile and returns that call's value. With
 * notifications on, the completion event receives the error and the same DeviceProfile instance
 * that was passed in.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandRemoveProfile : CommandGeneric
    {
        DeviceProfile m_profile;

        public CommandRemoveProfile( DeviceProfile profile )
        {
            this.m_profile = profile;
        }

        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._removeProfile( m_profile, ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onRemoveProfileComplete( error, m_profile );
            }
            return true;
        }
    }
}
