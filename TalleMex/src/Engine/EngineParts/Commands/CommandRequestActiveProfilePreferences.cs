/*
 * Reads the active profile's preference collection through _requestActiveProfilePreferences. The
 * same PrefCollection goes to the completion listener when notifications are on and is stored as
 * the result ExecuteCommand returns.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandRequestActiveProfilePreferences : CommandGeneric
    {
        public CommandRequestActiveProfilePreferences()
        {
        }

        public override bool doAction(AppEngine engine)
        {
            Engine.DeviceProfiles.Preferences.PrefCollection prefColl = engine.profileMembers._requestActiveProfilePreferences( ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onRequestActiveProfilePrefsComplete( error, prefColl );
            }
            result = prefColl;
            return true;
        }

    }
}
