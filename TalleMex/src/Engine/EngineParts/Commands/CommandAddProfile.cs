/*
 * Creates a profile with the given name through _addProfile and returns the new DeviceProfile as
 * the command result.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandAddProfile : CommandGeneric
    {
        string m_newProfileName;

        public CommandAddProfile( string  profileName )
        {
            m_newProfileName = profileName;
        }

        public override bool doAction(AppEngine engine)
        {
            DeviceProfile buffer = engine.profileMembers._addProfile( m_newProfileName, ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                // The listener gets the same object that becomes result, together with the error
                // _addProfile stored by reference.
                engine._onAddProfileComplete( error, buffer );
            }
            result = buffer;
            return true;
        }
    }
}
