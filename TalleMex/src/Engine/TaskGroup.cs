/*
 * Tracks a set of tasks started through ThreadDispatcher, so callers can wait for all of them or
 * abort them. A counter guarded by m_CS counts tasks that were added but have not yet ended.
 * AddTask raises it and resets a manual-reset event; each task's _onEnd lowers it through
 * decrementCounter, which sets the event when the count reaches zero, and Wait blocks on that
 * event. Example: after two AddTask calls the counter is 2; the first end brings it to 1, the
 * second to 0, and Wait returns.
 */
using System.Threading;
using System.Collections;

namespace TalleMex.Engine
{
    public class TaskGroup
    {
        private ManualResetEvent m_event;
        private ManualResetEvent end_event
        {
            get
            {
                if (m_event == null)
                {
                    // The event is created signaled, so Wait on a group with no tasks returns at
                    // once.
                    m_event = new ManualResetEvent(true);
                }
                return m_event;
            }
        }
        private ThreadPriority m_priority;
        private ArrayList m_taskIdList;
        private ArrayList taskIdList
        {
            get
            {
                if (m_taskIdList == null)
                {
                    m_taskIdList = new ArrayList();
                }
                return m_taskIdList;
            }
        }

        private int m_counter = 0;

        private object m_CS = new object();


        public TaskGroup(ThreadPriority priority)
        {
            m_priority = priority;
        }

        public TaskGroup()
        {
            m_priority = ThreadPriority.Normal;
        }

        ////////////////////////////////////////////////////////////
        // Interface
        ////////////////////////////////////////////////////////////
        public void Wait()
        {
            end_event.WaitOne();
        }

        public void Abort()
        {
            int count = taskIdList.Count;
            // Aborts each recorded task through ThreadDispatcher, newest first, and then forgets
            // the ids; the counter and the event are left unchanged here.
            for (int i = count - 1; i >= 0; i--)
            {
                TaskId taskId = (TaskId)taskIdList[i];
                ThreadDispatcher.getInstance().Abort(taskId);
            }
            taskIdList.Clear();
        }

        ////////////////////////////////////////////////////////////
        // Interface for Task
        ////////////////////////////////////////////////////////////
        private void SetEnd()
        {
            end_event.Set();
        }

        private void SetStart()
        {
            end_event.Reset();
        }

        public void AddTask(Task newTask, bool sheduled)
        {
            // The counter is raised and the event reset before the task starts, so a task that
            // ends immediately still brings the counter to zero after the reset and sets the
            // event.
            incrementCounter();

            SetStart();
            newTask._setGroup(this);
            taskIdList.Add(ThreadDispatcher.getInstance().start(newTask, m_priority, sheduled));
        }

        private void incrementCounter()
        {
            lock (m_CS)
            {
                ++m_counter;
            }
        }

        public void decrementCounter()
        {
            lock (m_CS)
            {
                --m_counter;
                if (m_counter == 0)
                {
                    SetEnd();
                }
            }
        }
    }
}
