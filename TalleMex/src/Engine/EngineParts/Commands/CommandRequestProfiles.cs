/*
 * Returns the engine's profiles wrapped in a new DeviceProfileCollection, loading the headers
 * first when needed.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandRequestProfiles : CommandGeneric
    {
        public override bool doAction( AppEngine engine )
        {
            // Because of the short-circuit, headers are loaded only when engine.profiles is null.
            // If that load returns false, both the result and the notified buffer stay null.
            bool isProfilesExist = engine.profiles != null || engine.loadProfileHeaders( ref m_error, this.sendNotification );
            DeviceProfileCollection buffer = null;

            if ( isProfilesExist )
            {
                buffer = new DeviceProfileCollection( engine.profiles );
            }

            if ( sendNotification )
            {
                engine._onRequestProfilesComplete( error, buffer );
            }
            result = buffer;
            return true;
        }
    }
}
