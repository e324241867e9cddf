/*
 * Exception for media group operations, identified by an ExceptionType code.
 */
using System;


namespace TalleMex.Engine.Exceptions
{
    public class MediaGroupException : ApplicationException
    {
        public enum ExceptionType
        {
            MediaGroupIsNull,
            MediaGroupNotExists,
            MediaGroupNotValid
        }
        
        public MediaGroupException(ExceptionType type)
        {
            m_type = type;
        }

        /// <summary>
        /// The text is only the class name and code, with no message or stack trace; the code has
        /// no other getter.
        /// </summary>
        public override string ToString()
        {
            return "MediaGroupException - " + m_type.ToString();
        }
        
        private ExceptionType m_type;
    }
}
