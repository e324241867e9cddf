/*
 * A single instance keeps one TaskState per started task in a sorted list keyed by its TaskId, and
 * all reads and writes of that state happen under one lock object. Monitor.Wait and PulseAll on
 * that lock let paused tasks, waiters and finishing tasks wake one another. Control goes from
 * start, to run on the new thread, to finish, which removes the state and may give the freed
 * scheduled slot to the oldest queued task. The section methods act on the calling task's own
 * state, found through a thread-static field that run sets, so on any other thread they do
 * nothing.
 */
using System;
using System.Collections;
using System.Threading;

using TalleMex.Util;

namespace TalleMex.Engine
{
    /// <summary>
    /// Runs each task on a thread of its own: its entry point, then its abort handler when it was
    /// aborted or its error handler when it threw, and always its end handler last. An abort
    /// requested while the task's thread is inside a non-abort section takes effect when the
    /// section ends. Scheduled tasks wait in a queue and run at most
    /// ThreadUtil.maxSheduledThreadsCount at a time.
    /// </summary>
    public class ThreadDispatcher
    {
        /// <summary>
        /// entryEnded is set once the entry point returns or throws, and from then on abort
        /// requests are ignored; ended is set only after the end handler, and Wait watches it.
        /// </summary>
        private class TaskState
        {
            public TaskId id = new TaskId();
            public Task task;
            public Thread thread;
            public bool scheduled;
            public int nonAbortSections = 0;
            public bool abortRequested = false;
            public bool suspended = false;
            public bool entryEnded = false;
            public bool ended = false;
        }

        private static ThreadDispatcher m_instance = new ThreadDispatcher();

        // Guards every TaskState and the lists below; paused threads wait on it.
        private object m_CS = new object();
        /// <summary>
        /// SortedList needs comparable keys, so TaskId must compare; finish removes a task's entry.
        /// </summary>
        private SortedList m_tasks = new SortedList();
        private ArrayList m_scheduledQueue = new ArrayList();
        /// <summary>
        /// Counts scheduled tasks that have been started, including ones Abort started from the
        /// queue; finish lowers it for every scheduled task.
        /// </summary>
        private int m_scheduledRunning = 0;

        /// <summary>
        /// Each task thread sees its own state here; on threads this class did not start it stays
        /// null.
        /// </summary>
        [ThreadStatic]
        private static TaskState m_current;

        private ThreadDispatcher()
        {
        }

        public static ThreadDispatcher getInstance()
        {
            return m_instance;
        }

        public TaskId start(Task task)
        {
            return start(task, ThreadPriority.Normal, false);
        }

        public TaskId start(Task task, ThreadPriority priority, bool scheduled)
        {
            TaskState state = new TaskState();
            state.task = task;
            state.scheduled = scheduled;
            state.thread = new Thread(new ParameterizedThreadStart(run));
            state.thread.Priority = priority;
            state.thread.IsBackground = true;
            state.thread.Name = "Task thread";
            lock (m_CS)
            {
                m_tasks.Add(state.id, state);
                // If the limit were two and two scheduled tasks were running, a third would be
                // queued unstarted and its id returned, and finish would start it later.
                // Non-scheduled tasks never count toward the limit.
                if (scheduled && m_scheduledRunning >= ThreadUtil.maxSheduledThreadsCount)
                {
                    m_scheduledQueue.Add(state);
                    return state.id;
                }
                if (scheduled)
                {
                    m_scheduledRunning++;
                }
            }
            // The state is registered before the thread starts, so Abort or Wait on the returned
            // id finds it until finish removes it.
            state.thread.Start(state);
            return state.id;
        }

        /// <summary>
        /// A queued task is started at once, to run only its abort and end handlers. A running task
        /// is aborted now, or when its non-abort section ends.
        /// </summary>
        public void Abort(TaskId taskId)
        {
            TaskState state;
            bool startNow = false;
            lock (m_CS)
            {
                state = find(taskId);
                // A second request, or one after the entry point ended, changes nothing.
                if (state == null || state.entryEnded || state.abortRequested)
                {
                    return;
                }
                state.abortRequested = true;
                // With its abort flag set, the queued task skips the pause in run and aborts
                // itself before its entry point, so only onAbort and onEnd run. Counting it keeps
                // finish's decrement balanced, even if the count goes above the limit.
                if (m_scheduledQueue.Contains(state))
                {
                    m_scheduledQueue.Remove(state);
                    m_scheduledRunning++;
                    startNow = true;
                }
                else if (state.nonAbortSections == 0 && state.thread.IsAlive)
                {
                    // Run catches the ThreadAbortException this raises. Inside a section, only the
                    // flag is set, and EndNonAbortSection or EndAllNonAbortSection acts on it.
                    state.thread.Abort();
                }
                // Wakes a task paused by SuspendAll, because pause stops waiting once an abort is
                // requested.
                Monitor.PulseAll(m_CS);
            }
            if (startNow)
            {
                state.thread.Start(state);
            }
        }

        /// <summary>
        /// Returns when the task's end handler has run; at once for null or a finished task.
        /// </summary>
        public void Wait(TaskId taskId)
        {
            lock (m_CS)
            {
                TaskState state = find(taskId);
                while (state != null && !state.ended)
                {
                    // Monitor.Wait releases the lock while waiting, and finish's PulseAll wakes
                    // it. An id already removed gives null, so Wait returns at once.
                    Monitor.Wait(m_CS);
                }
            }
        }

        /// <summary>
        /// The tasks there are now, queued ones too, pause at their next section boundary until
        /// ResumeAll; tasks started later run.
        /// </summary>
        public void SuspendAll()
        {
            lock (m_CS)
            {
                foreach (TaskState state in m_tasks.Values)
                {
                    // Only a flag: a task keeps running until it next reaches pause, at the start
                    // of run or at a section start or end.
                    state.suspended = true;
                }
            }
        }

        public void ResumeAll()
        {
            lock (m_CS)
            {
                foreach (TaskState state in m_tasks.Values)
                {
                    state.suspended = false;
                }
                Monitor.PulseAll(m_CS);
            }
        }

        public void StartNonAbortSection()
        {
            TaskState state = m_current;
            if (state == null)
            {
                return;
            }
            lock (m_CS)
            {
                // Pausing before the depth rises means a suspended task never stops midway through
                // a section. An abort waits until the depth is back to zero.
                pause(state);
                state.nonAbortSections++;
            }
        }

        public void EndNonAbortSection()
        {
            TaskState state = m_current;
            if (state == null)
            {
                return;
            }
            lock (m_CS)
            {
                // An unmatched end call cannot take the depth below zero.
                if (state.nonAbortSections > 0)
                {
                    state.nonAbortSections--;
                }
                abortIfRequested(state);
                pause(state);
            }
        }

        public void EndAllNonAbortSection()
        {
            TaskState state = m_current;
            if (state == null)
            {
                return;
            }
            lock (m_CS)
            {
                // Drops all nesting levels at once, so a pending abort happens here.
                state.nonAbortSections = 0;
                abortIfRequested(state);
                pause(state);
            }
        }

        private TaskState find(TaskId taskId)
        {
            if (taskId == null)
            {
                return null;
            }
            return (TaskState)m_tasks[taskId];
        }

        private void abortIfRequested(TaskState state)
        {
            if (state.abortRequested && state.nonAbortSections == 0 && !state.entryEnded)
            {
                // Throws on the calling thread; the callers' lock statements release m_CS as it
                // unwinds.
                Thread.CurrentThread.Abort();
            }
        }

        private void pause(TaskState state)
        {
            // Callers hold m_CS, as Monitor.Wait requires. An abort request also ends the wait, so
            // an aborted task is never left paused.
            while (state.suspended && !state.abortRequested && !state.entryEnded)
            {
                Monitor.Wait(m_CS);
            }
        }

        private void run(object arg)
        {
            TaskState state = (TaskState)arg;
            m_current = state;
            bool aborted = false;
            Exception error = null;
            try
            {
                try
                {
                    lock (m_CS)
                    {
                        pause(state);
                        // A task aborted while queued or paused ends here, before its entry point.
                        abortIfRequested(state);
                    }
                    state.task._entryPoint();
                }
                finally
                {
                    lock (m_CS)
                    {
                        // Set even when the entry point threw or was aborted, so the handlers
                        // below can no longer be aborted by a request.
                        state.entryEnded = true;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Without ResetAbort the exception would be rethrown at the end of this catch, and
                // the handlers would be skipped.
                Thread.ResetAbort();
                aborted = true;
            }
            catch (Exception ex)
            {
                error = ex;
            }

            try
            {
                if (aborted)
                {
                    state.task._onAbort();
                }
                else if (error != null)
                {
                    state.task._onError(error);
                }
            }
            finally
            {
                // The nested finally blocks run onEnd even if onAbort or onError throws, and run
                // finish even if onEnd throws, so waiters are woken.
                try
                {
                    state.task._onEnd();
                }
                finally
                {
                    finish(state);
                }
            }
        }

        /// <summary>
        /// Marks the task ended, wakes its waiters and starts the next queued task.
        /// </summary>
        private void finish(TaskState state)
        {
            TaskState next = null;
            lock (m_CS)
            {
                state.ended = true;
                m_tasks.Remove(state.id);
                // Only a scheduled task frees a slot, so a non-scheduled task ending leaves the
                // queue waiting.
                if (state.scheduled)
                {
                    m_scheduledRunning--;
                    if (m_scheduledQueue.Count > 0 && m_scheduledRunning < ThreadUtil.maxSheduledThreadsCount)
                    {
                        next = (TaskState)m_scheduledQueue[0];
                        m_scheduledQueue.RemoveAt(0);
                        m_scheduledRunning++;
                    }
                }
                Monitor.PulseAll(m_CS);
            }
            if (next != null)
            {
                // Started outside the lock, as in start.
                next.thread.Start(next);
            }
        }
    }
}
