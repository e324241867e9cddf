/*
 * Delivers one synchronizer outcome to the engine's listeners. The constructor takes the profile,
 * an error and a notification type. doAction maps that type to the matching engine handler and
 * then always reports the profile as loaded.
 */
using System;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandSendSynchronizerNotification : CommandGeneric
    {
        /// <summary>
        /// One end, abort and error value for calculation and the same three for synchronization.
        /// </summary>
        public enum NotificationType
        {
            Calculation_End = 0,
            Calculation_Abort = 1,
            Calculation_Error = 2,
            Synchronization_End = 3,
            Synchronization_Abort = 4,
            Synchronization_Error = 5,
        }

		NotificationType m_type;
        DeviceProfile m_profile;

        public CommandSendSynchronizerNotification( DeviceProfile profile, Exception _error, NotificationType _type )
        {
            m_profile = profile;
			// The incoming error is kept in the same field other commands fill by reference, and
			// doAction reads it back through error.
			m_error = _error;
			m_type = _type;
        }

		public override bool doAction(AppEngine engine)
		{
			switch ( m_type )
			{
				// Abort handlers receive only the profile; the end and error handlers also get the
				// error.
				case NotificationType.Synchronization_Abort:
					engine._onAbortSynchronization( m_profile );
					break;
				case NotificationType.Synchronization_End:
					engine._onEndSynchronization( m_profile, error );
					break;
				case NotificationType.Synchronization_Error:
					engine._onErrorSynchronization( m_profile, error );
					break;
				case NotificationType.Calculation_Abort:
					engine._onAbortCalculation( m_profile );
					break;
				case NotificationType.Calculation_End:
					engine._onEndCalculation( m_profile, error );
					break;
				case NotificationType.Calculation_Error:
					engine._onErrorCalculation( m_profile, error );
					break;
			}
            // Runs after every case, including a type outside the switch, with no check of
            // sendNotification.
            engine._onLoadProfileComplete( error, m_profile );
			return true;
		}
	}
}
