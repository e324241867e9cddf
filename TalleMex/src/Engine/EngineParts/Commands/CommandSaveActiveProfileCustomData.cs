/*
 * Stores the given serializable object as the active profile's custom data through
 * _saveActiveProfileCustomData. The call's value becomes the command result.
 */
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandSaveActiveProfileCustomData : CommandGeneric
    {
        /// <summary>
        /// Held unchanged until the worker thread runs doAction; this command never inspects it.
        /// </summary>
        IALTSerializable m_customData;

        public CommandSaveActiveProfileCustomData( IALTSerializable customData )
        {
            this.m_customData = customData;
        }

        public override bool doAction(AppEngine engine)
        {
            result = engine.profileMembers._saveActiveProfileCustomData( m_customData, ref m_error, this.sendNotification );
            if ( sendNotification )
            {
                engine._onSaveActiveProfileCustomDataComplete( error );
            }
            return true;
        }
    }
}
