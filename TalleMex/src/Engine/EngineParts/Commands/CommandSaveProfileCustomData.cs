/*
 * Stores custom data for the given profile rather than the active one. Both the DeviceProfile and
 * the IALTSerializable go to _saveProfileCustomData, whose value becomes the result.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandSaveProfileCustomData : CommandGeneric
    {
        DeviceProfile m_profile;
        IALTSerializable m_customData;

        public CommandSaveProfileCustomData( DeviceProfile profile, IALTSerializable customData )
        {
            this.m_profile = profile;
            this.m_customData = customData;
        }

        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._saveProfileCustomData( m_profile, m_customData, ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                // Only the profile, not the custom data, reaches the completion listener.
                engine._onSaveProfileCustomDataComplete( error, m_profile );
            }
            return true;
        }
    }
}
