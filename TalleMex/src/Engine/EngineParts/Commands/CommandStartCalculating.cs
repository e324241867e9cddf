/*
 * Starts building a synchronization map for a profile on a ThreadDispatcher task. doAction
 * resolves the context, checks _CanCalculate and starts a Task whose entry point puts a new
 * MultimapsSyncronizer into the context and runs buildMap. The end, abort and error callbacks
 * update m_error and notify through internal_sendSynchronizerNotificationN. The synchronizer left
 * in the context is the one CommandStartSynchronizing later runs.
 */
using System;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util;

namespace TalleMex.Engine.EngineParts.Commands
{
    public class CommandStartCalculating : CommandGeneric
    {
        DeviceProfile devProf;
        DeviceProfileContext devCtx;
        /// <summary>
        /// Kept for the task callbacks, which get no engine argument; set only when the task is
        /// started.
        /// </summary>
        AppEngine appEngine = null;

        public CommandStartCalculating( DeviceProfile _devProf)
		{
            devProf = _devProf;
		}

		public override bool doAction(AppEngine engine)
		{
            // With no profile given, the active context is used and a DeviceProfile is built from
            // it for the notifications. Without an active profile, both stay null.
            if ( devProf == null )
            {
                devCtx = engine.activeProfile;
                if ( devCtx != null )
                {
                    devProf = ( DeviceProfile ) new DeviceProfile( devCtx );
                }
            }
            else
            {
                devCtx = engine.profiles.GetProfile( devProf.profileId );
            }

            if ( engine.synchronizerMembers._CanCalculate( devCtx, ref m_error, sendNotification ) ) 
			{
                // Can Calculate
                appEngine = engine;
                Task calcTask = new Task( new Task.entryPointDelegate( _StartCalculate ), new Task.onAbortDelegate( _OnAbortCalculate ), new Task.onEndDelegate( _OnEndCalculate ) );
                calcTask.onError += new Task.onErrorDelegate( _OnErrorCalculate );

                // The id stored in the context is how CommandAbortCalculating and Wait reach this
                // task.
                devCtx.synchronizerTaskId = ThreadDispatcher.getInstance().start( calcTask );

                if ( sendNotification )
                {
                    engine._onStartCalculation( devProf, error );
                }
			}
			else
			{
				// On refusal result is 0. On success doAction sets no result; _StartCalculate
				// later assigns buildMap's value from the task.
				result = 0;

                if ( sendNotification )
                {
                    engine._onStartCalculation( devProf, error );
                }
			}
			return true;
		}

        private void _StartCalculate()
        {
            devCtx.synchronizer = new MultimapsSyncronizer();
            devCtx.synchronizer.onProgress += new SynchronizerGeneric.onProgressDelegate( appEngine.synchronizerMembers._SendProgressNotification );
            result = devCtx.synchronizer.buildMap( devCtx );
        }

        private void _OnEndCalculate()
        {
            // Exceptions collected during calculation are merged into the error only for a
            // SynchronizerSmartGeneric synchronizer.
            if ( devCtx.synchronizer is SynchronizerSmartGeneric )
            {
                m_error = TalleMex.Media.Exceptions.ExceptionList.Merge( error, ( ( SynchronizerSmartGeneric ) devCtx.synchronizer ).calculationExceptions );
            }

            // The task id is cleared, but the synchronizer stays in the context for the later
            // synchronization.
            devCtx.synchronizerTaskId = null;
            if ( sendNotification )
            {
                appEngine.internal_sendSynchronizerNotificationN( devProf, error,  Commands.CommandSendSynchronizerNotification.NotificationType.Calculation_End );
            }
        }

        private void _OnAbortCalculate()
        {
            m_error = new Exceptions.SynchonizerException( TalleMex.Engine.Exceptions.SynchonizerException.ExceptionType.SynchronizationAborted );
            if ( sendNotification )
            {
                appEngine.internal_sendSynchronizerNotificationN( devProf, error, Commands.CommandSendSynchronizerNotification.NotificationType.Calculation_Abort );
            }
        }

        private void _OnErrorCalculate( Exception err )
        {
            m_error = err;
            Logger.Write( "Exception occurred in the calculation\"{0}\"\n<----->\n{1}", Logger.LogStyle.Red, ( object ) err, ( object ) err.StackTrace  );

            if ( sendNotification )
            {
                appEngine.internal_sendSynchronizerNotificationN( devProf, error, Commands.CommandSendSynchronizerNotification.NotificationType.Calculation_Error );
            }
        }

        /// <summary>
        /// Waits first for the queued doAction, then for the calculation task on the dispatcher.
        /// </summary>
        public override void Wait()
        {
            base.Wait();
            if ( devCtx != null )
            {
                ThreadDispatcher.getInstance().Wait( devCtx.synchronizerTaskId );
            }
        }
	}
}
