/*
 * Identifies engine tasks by a random Guid created at construction; equality and ordering both
 * come from comparing those Guids through CompareTo.
 */
using System;

namespace TalleMex.Engine
{
    public class TaskId : IComparable
    {
        /// <summary>
        /// Assigned only in the constructor, so an instance's ordering and equality never change.
        /// </summary>
        private Guid m_ID;

        public TaskId()
        {
            m_ID = Guid.NewGuid();
        }

        public int CompareTo(object obj)
        {
            return m_ID.CompareTo(((TaskId)obj).m_ID);
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public static bool operator ==(TaskId left, TaskId right)
        {
            // Casting to Object keeps these null checks from recursing into this operator;
            // Object.Equals then returns true only when both sides are null.
            if ((Object)left == null || (Object)right == null) return Object.Equals(left, right);
            return left.Equals(right);
        }

        public static bool operator !=(TaskId left, TaskId right)
        {
            return !(left == right);
        }

        public static bool operator >(TaskId left, TaskId right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator >=(TaskId left, TaskId right)
        {
            return left.CompareTo(right) >= 0;
        }

        public static bool operator <(TaskId left, TaskId right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator <=(TaskId left, TaskId right)
        {
            return left.CompareTo(right) <= 0;
        }

        public override bool Equals(object obj)
        {
            // Two ids are equal exactly when their Guids compare as zero, matching the relational
            // operators.
            return CompareTo(obj) == 0;
        }
    }
}
