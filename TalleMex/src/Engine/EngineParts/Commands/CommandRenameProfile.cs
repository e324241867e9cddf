/*
 * Renames a profile by handing the constructor's DeviceProfile to _renameProfile. The call's value
 * becomes the result, and the same instance goes to the completion event when notifications are
 * on.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandRenameProfile : CommandGeneric
    {
        DeviceProfile m_profile;

        public CommandRenameProfile( DeviceProfile profile )
        {
            this.m_profile = profile;
        }

        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._renameProfile( m_profile, ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onRenameProfileComplete( error, m_profile );
            }
            return true;
        }
    }
}
