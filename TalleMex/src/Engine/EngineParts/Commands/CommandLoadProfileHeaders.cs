/*
 * Loads profile headers through _loadProfileHeaders, returns its value, and fires the
 * headers-loaded event when notifications are on.
 */
using TalleMex.Engine.Exceptions;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandLoadProfileHeaders : CommandGeneric
	{
        public override bool doAction( AppEngine engine )
        {
            result = engine.profileMembers._loadProfileHeaders( ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onLoadProfileHeadersComplete( error );
            }
            return true;
        }
	}
}
