/*
 * Runs every engine command on one dedicated worker thread. appendCommand queues a command and
 * signals an event, and processQueue drains the queue in order, calling doAction and then Pulse on
 * each. ExecuteCommand lets other threads block in the command's Wait until that happens, while
 * calls made on the worker itself run inline. An unhandled exception on the worker is logged,
 * shown in a dialog and ends the process.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using TalleMex.DeviceManager;
using TalleMex.Engine.Exceptions;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.EngineParts.Commands;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Util.Localization;

namespace TalleMex.Engine.EngineParts
{
    public class EngineCore
    {
        /// <summary>
        /// FIFO of pending commands; every access takes the lock on its SyncRoot.
        /// </summary>
        ArrayList commandQueue;
        Thread executor;
        /// <summary>
        /// Manual-reset signal, set by each append and reset by the worker before it drains the
        /// queue.
        /// </summary>
        ManualResetEvent m_event;
        AppEngine engine;

        static String NoFreeSpaceForTheApplication
        {
            get { return Localizer.GetString( "NoFreeSpaceForTheApplication" ); }
        }

        static String ErrorText
        {
            get { return Localizer.GetString( "ErrorText" ); }
        }

        static String CriticalErrorText
        {
            get { return Localizer.GetString( "CriticalErrorText" ); }
        }

        static String CriticalErrorMessageFormat
        {
            get { return Localizer.GetString( "CriticalErrorMessageFormat" ); }
        }

        /// <summary>
        /// Checked only after a wake-up has drained the queue, so setting it ends the loop once the
        /// next appended command has run.
        /// </summary>
        public bool exitFlag = false;

        public EngineCore( AppEngine _engine )
        {
            Logger.Write( "Start Engine Core", Logger.LogStyle.none );

            engine = _engine;

            commandQueue = new ArrayList();
            m_event = new ManualResetEvent( false );

            // The worker starts here, so commands can be queued as soon as the constructor
            // returns.
            executor = new Thread( new ThreadStart( processQueue ) );
            executor.ApartmentState = ApartmentState.STA;
            executor.Name = "Engine worker Thread";
            executor.Start();

        }//EngineCore

        bool startQueueProcessing()
        {
            m_event.Set();
            return true;
        }//startQueueProcessing

        void processQueue()
        {
            try
            {
                // WaitOne without a timeout returns only true, so the loop ends only through break
                // or an exception.
                while ( m_event.WaitOne() )
                {
                    // Resetting before draining means an append that signals during the drain is
                    // not lost; the next WaitOne returns at once.
                    m_event.Reset();
                    CommandGeneric cmd;
                    do
                    {
                        cmd = null;
                        // Only the dequeue is locked, and the command runs outside the lock so
                        // other threads can append meanwhile. The loop stops on an empty queue,
                        // where cmd is null and processCommand ignores it.
                        lock ( commandQueue.SyncRoot )
                        {
                            if ( commandQueue.Count > 0 )
                            {
                                cmd = ( CommandGeneric ) commandQueue[ 0 ];
                                commandQueue.RemoveAt( 0 );
                            }
                        }
                        processCommand( cmd );
                    }
                    while ( cmd != null );
                    if ( exitFlag )
                    {
                        break;
                    }
                }
                // Reached only on a normal exit; the flag is cleared before the engine's close
                // handler runs.
                exitFlag = false;
                engine._onCloseAppInstance();
            }
            catch ( System.IO.IOException _ex )
            {
                ulong FreeBytesAvailable;
                // The first three characters of the executable's folder give its drive root; for
                // example, C:\App\Bin yields C:\.
                string execFolder = PathGenerator.GetExecutableDirectory().Substring( 0, 3 );
                ulong TotalNumberOfBytes;
                ulong TotalNumberOfFreeBytes;
                DeviceFlashDrive.GetDiskFreeSpaceEx( execFolder,
                                                                                            out FreeBytesAvailable,
                                                                                            out TotalNumberOfBytes,
                                                                                            out TotalNumberOfFreeBytes );

                WriteLog( _ex );

                // Under 1024 free bytes on that drive, the no-free-space message is shown. Any
                // other IOException gets the generic critical error dialog.
                if ( FreeBytesAvailable < 1024 )
                {
                    MessageBox.Show( NoFreeSpaceForTheApplication,
                                                      ErrorText,
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error );
                }
                else
                {
                    ShowCriticalErrorMessage( _ex );
                }

                // The process is killed, so _onCloseAppInstance is never reached on this path.
                Kill();
            }
            catch ( Exception _ex )
            {
                WriteLog( _ex );
                ShowCriticalErrorMessage( _ex );
                Kill();
            }
        }

        void ShowCriticalErrorMessage( Exception _ex )
        {
            string logPath = Logger.GetLogFilePath();
            // The localized format receives the log file path as argument 0 and the full exception
            // text as argument 1.
            string message = String.Format( CriticalErrorMessageFormat, logPath, _ex.ToString() );

            MessageBox.Show( message,
                                              CriticalErrorText,
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Error );
        }

        void WriteLog( Exception _ex )
        {
            Logger.Write( "APPEngine::processQueue()[Critical ERROR]\n{0}\n<------>\n{1}", Logger.LogStyle.Red, ( object ) _ex.ToString(), _ex.StackTrace );
        }

        void Kill()
        {
            Process thisProc = Process.GetCurrentProcess();
            thisProc.Kill();
        }


        void processCommand( CommandGeneric cmd )
        {
            if ( cmd != null )
            {
                // Pulse comes after doAction, so a caller blocked in Wait sees the finished error
                // and result. If doAction throws, Pulse is skipped and processQueue's catch ends
                // the process.
                cmd.doAction( engine );
                cmd.Pulse();
            }
        }

        public object ExecuteCommand( CommandGeneric cmd, ref Exception error, bool sendNotification )
        {
            cmd.sendNotification = sendNotification;

            // On the worker, queuing and waiting would block the only thread that drains the
            // queue. The command therefore runs inline, which covers commands issued from inside
            // another command's doAction.
            if ( Thread.CurrentThread != executor )
            {
                appendCommand( cmd );
                cmd.Wait();
            }
            else
            {
                cmd.doAction( engine );
            }

            error = cmd.error;
            return cmd.result;
        }

        public void appendCommand( CommandGeneric cmd )
        {
            // Null is ignored. A command appended directly is not waited on and keeps whatever
            // sendNotification it already had.
            if ( cmd != null )
            {
                lock ( commandQueue.SyncRoot )
                {
                    commandQueue.Add( cmd );
                }
                startQueueProcessing();
            }
        }

        public void Join()
        {
            // Blocks until the worker loop has exited through exitFlag.
            executor.Join();
        }

        public bool IsAlive()
        {
            return executor.IsAlive;
        }
    }//EngineCore	
}//EngineParts
