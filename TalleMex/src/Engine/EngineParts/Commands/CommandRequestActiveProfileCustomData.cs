/*
 * Fetches the active profile's custom data as an IALTSerializable through
 * _requestActiveProfileCustomData. It reports the data to the completion listener when
 * notifications are on and returns it as the result.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandRequestActiveProfileCustomData : CommandGeneric
    {
        public CommandRequestActiveProfileCustomData()
        {
        }

        public override bool doAction(AppEngine engine)
        {
            IALTSerializable buffer = engine.profileMembers._requestActiveProfileCustomData( ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onRequestActiveProfileCustomDataComplete( error, buffer );
            }
            result = buffer;
            return true;
        }
    }
}
