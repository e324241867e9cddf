/*
 * Updates the active profile's preferences by passing the item, list and db preference lists
 * unchanged to _updateActiveProfilePreferences. No result is assigned.
 */
using System.Collections;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandUpdateActiveProfilePreferences : CommandGeneric
    {
        ArrayList itemPreferences;
        ArrayList listPreferences;
        ArrayList dbPreferences;

        public CommandUpdateActiveProfilePreferences( ArrayList itemPreferences, ArrayList listPreferences, ArrayList  dbPreferences )
        {
            this.itemPreferences = itemPreferences;
            this.listPreferences = listPreferences;
            this.dbPreferences = dbPreferences;
        }

        public override bool doAction(AppEngine engine)
        {
            engine.profileMembers._updateActiveProfilePreferences( ref m_error, this.sendNotification, this.itemPreferences, this.listPreferences, this.dbPreferences );
            if ( sendNotification )
            {
                // This is the same completion event CommandUpdateActiveProfilePrefs fires, so
                // listeners cannot tell the two commands apart by it.
                engine._onUpdateActiveProfilePrefsComplete( error );
            }
            return true;
        }
    }
}
