/*
 * Saves the active profile through _saveActiveProfile and returns that call's value. With
 * notifications on, it fires the save-complete event with the reported error.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandSaveActiveProfile : CommandGeneric
    {
        public CommandSaveActiveProfile()
        {
        }

        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._saveActiveProfile( ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onSaveActiveProfileComplete( error );
            }
            return true;
        }
    }
}
