/*
 * Hands the given PrefCollection to _setActiveProfilePreferences for the active profile, then
 * fires the set-preferences-complete event when notifications are on.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandSetActiveProfilePreferences : CommandGeneric
    {
        PrefCollection prefCollection;

        public CommandSetActiveProfilePreferences( PrefCollection prefCollection )
        {
            this.prefCollection = prefCollection;
        }

        public override bool doAction(AppEngine engine)
        {
            // Any return value of this call is dropped, so this command never assigns result.
            engine.profileMembers._setActiveProfilePreferences( ref m_error, this.sendNotification, this.prefCollection );
            if ( sendNotification )
            {
                engine._onSetActiveProfilePrefsComplete( error );
            }
            return true;
        }
    }
}
