/*
 * Passes a media collections display list to _addActiveProfilePrefs for the active profile. When
 * notifications are on, it reports completion with the error that call left in m_error.
 */
using System.Collections;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandAddActiveProfilePrefs : CommandGeneric
    {
        ArrayList m_mediaCollectionsDisplay;

        public CommandAddActiveProfilePrefs( ArrayList mediaCollectionsDisplay )
        {
            m_mediaCollectionsDisplay = mediaCollectionsDisplay;
        }

        public override bool doAction(AppEngine engine)
        {
            // No result is assigned, so ExecuteCommand hands back whatever result already holds.
            engine.profileMembers._addActiveProfilePrefs( ref m_error, this.sendNotification, m_mediaCollectionsDisplay );
            if ( sendNotification )
            {
                engine._onAddActiveProfilePrefsComplete( error );
            }
            return true;
        }
    }
}
