#region

using System;
using System.Collections;
using System.Threading;

using TalleMex.Media.Pathes;

#endregion

namespace TalleMex.FileManagers
{
    /// <summary>
    /// One native file, its accessible copies, and the lock over it: reads are shared, while
    /// write, delete and move are exclusive. Each granted operation lasts until endOperation.
    /// </summary>
    public class FileAssociations
    {
        private enum Operation { Free, Read, Write, Delete, Move }

        private readonly object m_sync = new object();
        private Operation m_operation = Operation.Free;
        private int m_count = 0;

        private PathGeneric m_nativeLocation;
        private SortedList m_accessibleLocations = new SortedList();
        private bool m_needUpload = false;

        public FileAssociations(PathGeneric nativeLocation)
        {
            m_nativeLocation = nativeLocation;
        }

        public PathGeneric nativeLocation
        {
            get { return m_nativeLocation; }
        }

        /// <summary>
        /// Accessible copies (PathGeneric keys, null values).
        /// </summary>
        public SortedList accessibleLocations
        {
            get { return m_accessibleLocations; }
            set { m_accessibleLocations = value; }
        }

        /// <summary>
        /// Set when a copy was written and the native file has not been updated from it yet.
        /// </summary>
        public bool needUpload
        {
            get { return m_needUpload; }
            set { m_needUpload = value; }
        }

        /// <summary>
        /// Waits up to waitFor ms (a negative value waits for ever) until the operation can start.
        /// </summary>
        private bool begin(Operation operation, int waitFor)
        {
            DateTime until = waitFor < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(waitFor);
            lock (m_sync)
            {
                while (!(m_operation == Operation.Free || (operation == Operation.Read && m_operation == Operation.Read)))
                {
                    if (waitFor < 0)
                        Monitor.Wait(m_sync);
                    else
                    {
                        TimeSpan left = until - DateTime.Now;
                        if (left <= TimeSpan.Zero || !Monitor.Wait(m_sync, left))
                            return false;
                    }
                }
                m_operation = operation;
                m_count++;
                return true;
            }
        }

        public bool read(int waitFor) { return begin(Operation.Read, waitFor); }
        public bool write(int waitFor) { return begin(Operation.Write, waitFor); }
        public bool delete(int waitFor) { return begin(Operation.Delete, waitFor); }
        public bool move(int waitFor) { return begin(Operation.Move, waitFor); }

        public bool tryRead() { return begin(Operation.Read, 0); }
        public bool tryWrite() { return begin(Operation.Write, 0); }
        public bool tryDelete() { return begin(Operation.Delete, 0); }
        public bool tryMove() { return begin(Operation.Move, 0); }

        /// <summary>
        /// Ends one granted operation; the file is free again when the last one ends.
        /// </summary>
        public void endOperation()
        {
            lock (m_sync)
            {
                if (m_count > 0)
                    m_count--;
                if (m_count == 0)
                {
                    m_operation = Operation.Free;
                    Monitor.PulseAll(m_sync);
                }
            }
        }

        /// <summary>
        /// Frees the file whatever operations are open (after a failed write, delete or move).
        /// </summary>
        public void setFree()
        {
            lock (m_sync)
            {
                m_count = 0;
                m_operation = Operation.Free;
                Monitor.PulseAll(m_sync);
            }
        }
    }
}
