/*
 * Exception telling why a profile operation failed: a null argument, an unknown id, a profile not
 * loaded, or an attempt to remove the active profile.
 */
using System;

namespace TalleMex.Engine.Exceptions
{
    public class ProfileException : ApplicationException
    {
        public enum ExceptionType
        {
            ProfileIsNull,
            ProfileNotExists,
            ProfileNotLoaded,
            ProfileIsActive
        }

        public ProfileException(ExceptionType type)
        {
            m_type = type;
        }

        /// <summary>
        /// Returns only the class name and code, for example "ProfileException - ProfileIsActive";
        /// the code has no public getter.
        /// </summary>
        public override string ToString()
        {
            return "ProfileException - " + m_type.ToString();
        }

        private ExceptionType m_type;
    }
}
