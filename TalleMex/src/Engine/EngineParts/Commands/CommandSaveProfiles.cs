/*
 * Saves all profiles in one _saveProfiles call, returns its value, and fires the saves-complete
 * event when notifications are on.
 */
using TalleMex.Engine.Exceptions;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandSaveProfiles : CommandGeneric
    {
        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._saveProfiles(ref m_error, this.sendNotification);
            if (sendNotification)
            {
                engine._onSaveProfilesComplete(error);
            }
            return true;
        }
     }
}
