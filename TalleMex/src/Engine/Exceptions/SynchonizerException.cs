/*
 * Exception for synchronization state errors; SynchronizerMembers raises the already-started and
 * needs-calculation codes.
 */
using System;


namespace TalleMex.Engine.Exceptions
{
    public class SynchonizerException : ApplicationException
    {
        public enum ExceptionType
        {
            SynchronizationAlreadyStarted,
            SynchronizationAborted,
            NeedCalculation,
            DeviceRemoved
        }

        public SynchonizerException(ExceptionType type)
        {
            m_type = type;
        }

        /// <summary>
        /// Returns only the class name and code, without stack trace; callers can also read the
        /// code through exception_type.
        /// </summary>
        public override string ToString()
        {
            return "SynchonizerException - " + m_type.ToString();
        }

        private ExceptionType m_type;
        public ExceptionType   exception_type  { get { return m_type; } }
    }
}
