/*
 * Updates the active profile's media collections display through _updateActiveProfilePrefs. When
 * notifications are on, it fires the update-preferences-complete event; this command never assigns
 * result.
 */
using System.Collections;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandUpdateActiveProfilePrefs : CommandGeneric
    {
        ArrayList m_mediaCollectionsDisplay;

        public CommandUpdateActiveProfilePrefs( ArrayList mediaCollectionsDisplay )
        {
            m_mediaCollectionsDisplay = mediaCollectionsDisplay;
        }

        public override bool doAction(AppEngine engine)
        {
            // m_error is filled by reference here, so the event below carries this update's error.
            engine.profileMembers._updateActiveProfilePrefs( ref m_error, this.sendNotification, m_mediaCollectionsDisplay );
            if ( sendNotification )
            {
                engine._onUpdateActiveProfilePrefsComplete( error );
            }
            return true;
        }
    }
}
