/*
 * Asks for the active profile's size, limited to the given media type flags, and returns that
 * value as the command result.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Media;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandGetActiveProfileSize : CommandGeneric
    {
        /// <summary>
        /// The zero default is always replaced by the constructor argument.
        /// </summary>
        MediaTypeFlags m_mediaType = (MediaTypeFlags)0;

        public CommandGetActiveProfileSize( MediaTypeFlags mediaType )
        {
            m_mediaType = mediaType;
        }

        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._getActiveProfileSize( ref m_error, this.sendNotification, m_mediaType );
            if ( sendNotification )
            {
                engine._onGetActiveProfileSizeComplete( error );
            }
            return true;
        }
    }
}
