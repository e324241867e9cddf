/*
 * Runs synchronization for a profile on a ThreadDispatcher task, using the synchronizer an earlier
 * calculation left in the profile's context. doAction checks _CanSynchronize, starts the task and
 * records its id in the context. The end, abort and error callbacks set m_error and notify through
 * internal_sendSynchronizerNotificationN.
 */
using System;

using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Util;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandStartSynchronizing : CommandGeneric
	{
        DeviceProfile devProf;
        DeviceProfileContext devCtx;
        AppEngine appEngine = null;

        public CommandStartSynchronizing( DeviceProfile _devProf)
		{
            devProf = _devProf;
		}	

		public override bool doAction(AppEngine engine)
		{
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

            if ( engine.synchronizerMembers._CanSynchronize( devCtx, ref m_error, sendNotification ) ) 
			{
                // Can Synchronize
                appEngine = engine;
                Task syncTask = new Task( new Task.entryPointDelegate( _StartSynchronize ), new Task.onAbortDelegate( _OnAbortSynchronize ), new Task.onEndDelegate( _OnEndSynchronize ) );
                syncTask.onError += new Task.onErrorDelegate( _OnErrorSynchronize ); 

                // The stored id lets CommandAbortSynchronizing and Wait reach this task.
                devCtx.synchronizerTaskId = ThreadDispatcher.getInstance().start( syncTask );

                // result tells the caller whether the task was started, and the notification is
                // sent in both branches.
                result = true;
                if ( sendNotification )
                {
                    engine._onStartSynchronization( devProf, error );
                }
			}
			else
			{
				result = false;

                if ( sendNotification )
                {
                    engine._onStartSynchronization( devProf, error );
                }
			}
			return true;
		}	

        private void _StartSynchronize()
        {
            // This command creates no synchronizer; it runs the one CommandStartCalculating placed
            // in devCtx.synchronizer.
            devCtx.synchronizer.Synchronize();
        }

        private void _OnEndSynchronize()
        {
            // The synchronizer is captured before the context's reference is cleared, so its
            // device_removed flag can still be read. That flag is set by
            // internal_CommandActiveDeviceRemovedEvent.
            MultimapsSyncronizer multimapSynchronizer = devCtx.synchronizer as MultimapsSyncronizer;
            // With the synchronizer cleared, a new calculation must run before the next
            // synchronization.
            devCtx.synchronizer = null;
            devCtx.synchronizerTaskId = null;
            if ( sendNotification )
            {
                // A removed device first yields a DeviceRemoved error notification and
                // _onRemoveActiveDevice. The Synchronization_End notification follows in either
                // case.
                if ( multimapSynchronizer != null && multimapSynchronizer.device_removed )
                {
                    appEngine.internal_sendSynchronizerNotificationN( devProf, new TalleMex.Engine.Exceptions.SynchonizerException( TalleMex.Engine.Exceptions.SynchonizerException.ExceptionType.DeviceRemoved ), Commands.CommandSendSynchronizerNotification.NotificationType.Synchronization_Error );
                    
                    appEngine._onRemoveActiveDevice( devProf );
                }

                appEngine.internal_sendSynchronizerNotificationN( devProf, error, Commands.CommandSendSynchronizerNotification.NotificationType.Synchronization_End);
            }
        }

        private void _OnAbortSynchronize()
        {
            m_error = new TalleMex.Engine.Exceptions.SynchonizerException( TalleMex.Engine.Exceptions.SynchonizerException.ExceptionType.SynchronizationAborted );
            if ( sendNotification )
            {
                appEngine.internal_sendSynchronizerNotificationN( devProf, error, Commands.CommandSendSynchronizerNotification.NotificationType.Synchronization_Abort);
            }
        }

        private void _OnErrorSynchronize( Exception err )
        {
            // The error replaces m_error and is sent as Synchronization_Error without being
            // logged, unlike the calculation error handler.
            m_error = err;
            if ( sendNotification )
            {
                appEngine.internal_sendSynchronizerNotificationN( devProf, error, Commands.CommandSendSynchronizerNotification.NotificationType.Synchronization_Error);
            }
        }

        /// <summary>
        /// Waits first for the queued doAction, then for the synchronization task.
        /// </summary>
        public override void Wait()
        {
            base.Wait();
            if ( devCtx != null )
            {
                ThreadDispatcher.getInstance().Wait(devCtx.synchronizerTaskId);
            }
        }
	}
}
