/*
 * Wraps the callbacks of one unit of work: an entry point, an abort handler, an end handler and an
 * error handler, each held in a multicast delegate. Handlers are added or removed through events
 * whose accessors lock the instance, and the underscore-prefixed methods invoke the delegates
 * directly. A task may belong to a TaskGroup. When _onEnd runs, it calls the end handlers and then
 * decrements that group's counter, which is how the group learns that the task finished.
 */
using System;
using System.Runtime.CompilerServices;

namespace TalleMex.Engine
{
    public class Task
    {
        public delegate void entryPointDelegate();
        public delegate void onEndDelegate();
        public delegate void onAbortDelegate();
        public delegate void onErrorDelegate(Exception err);

        private entryPointDelegate entryPointHandler;
        /// <summary>
        /// These accessors are marked Synchronized, so adding or removing a handler locks on this
        /// instance.
        /// </summary>
        public event entryPointDelegate  entryPoint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                entryPointHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                entryPointHandler -= value;
            }
        }

        private onAbortDelegate onAbortHandler;
        public event onAbortDelegate onAbort
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onAbortHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onAbortHandler -= value;
            }
        }


        private onEndDelegate onEndHandler;
        public event onEndDelegate onEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onEndHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onEndHandler -= value;
            }
        }

        private onErrorDelegate onErrorHandler;
        public event onErrorDelegate onError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onErrorHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onErrorHandler -= value;
            }
        }


        /// <summary>
        /// Set by TaskGroup.AddTask through _setGroup; it is null for a task that was never added
        /// to a group.
        /// </summary>
        public TaskGroup group
        {
            get
            {
                return m_group; 
            }
        }
        private TaskGroup m_group = null;

        public Task(entryPointDelegate entryPointD, onAbortDelegate onAbortD, onEndDelegate onEndD)
        {
            // No error handler is set here, so onErrorHandler stays null until something
            // subscribes to onError.
            entryPointHandler += entryPointD;
            onAbortHandler += onAbortD;
            onEndHandler += onEndD;
        }

        public void _setGroup(TaskGroup group)
        {
            m_group = group;
        }

        public void _entryPoint()
        {
            // Invokes every handler combined into the delegate; a null delegate makes this call
            // throw NullReferenceException.
            entryPointHandler();
        }

        public void _onAbort()
        {
            onAbortHandler();
        }

        public void _onEnd()
        {
            // End handlers finish before the group is told, so they run before the counter can
            // reach zero and release TaskGroup.Wait.
            onEndHandler();
            if (m_group != null)
            {
                m_group.decrementCounter();
            }
        }
        
        public void _onError(Exception err)
        {
            onErrorHandler(err);
        }
    }
}
