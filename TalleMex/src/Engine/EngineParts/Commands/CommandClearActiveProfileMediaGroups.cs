/*
 * Clears the active profile's media groups through _clearActiveProfileMediaGroups and returns its
 * value as the result. When notifications are on, it fires the matching completion event with the
 * reported error.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandClearActiveProfileMediaGroups : CommandGeneric
    {

        public CommandClearActiveProfileMediaGroups()
        {

        }

        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._clearActiveProfileMediaGroups( ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onClearActiveProfileMediaGroupsComplete( error );
            }
            return true;
        }
    }
}
