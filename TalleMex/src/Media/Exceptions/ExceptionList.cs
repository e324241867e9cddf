/*
 * Collects several exceptions into one flat list that can be thrown as a single exception.
 * Instances come only from Merge or Clone. Merge reuses an existing list or wraps a plain
 * exception, and AddException logs each addition and unpacks nested lists, so the result never
 * nests. ToString and StackTrace print each member in turn, numbered from 0.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using TalleMex.Util;

namespace TalleMex.Media.Exceptions
{
    public class ExceptionList: ApplicationException, ICloneable
    {
        private ArrayList m_exceptions = null;
        public ArrayList exceptions
        {
            get
            {
                // The list is created on first access, so reading exceptions on an empty instance
                // allocates one; isEmpty reads the field directly and does not allocate.
                if (m_exceptions == null)
                {
                    m_exceptions = new ArrayList();
                }
                return m_exceptions;
            }
        }

        private ExceptionList()
        {
            //Do nothing
        }

        private ExceptionList(ArrayList _exceptions)
        {
            if (_exceptions != null)
                m_exceptions = (ArrayList)_exceptions.Clone();
            
        }

        public Boolean isEmpty()
        {
            return m_exceptions == null || m_exceptions.Count == 0;
        }

        private void AddException(Exception ex)
        {
            if (ex == null)
                return;

            Logger.Write("Adding exception \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace);

            ExceptionList lastList = ex as ExceptionList;

            if (lastList != null)
            {
                // A nested list contributes its members rather than itself. For example, adding a
                // list holding y and z to a list holding x gives x, y, z.
                if(!lastList.isEmpty())
                    exceptions.AddRange(lastList.exceptions);
            }
            else
            {
                exceptions.Add(ex);
            }
        }

        public override string ToString()
        {
            String ret = "===StartExceptionList===\n";
            int i = 0;
            foreach (Exception ex in exceptions)
            {
                ret += i + ")" + ex.ToString() + "\n";
                i++;
            }
            ret += "===EndExceptionList===";
            return ret;
        }

        static public ExceptionList Merge(Exception first, Exception second)
        {
            if (first == null && second == null)
            {
                return null;
            }
            if (first == null)
            {
                first = new ExceptionList();
            }
            ExceptionList list = null;
            // When first is already an ExceptionList, it is changed in place and returned, so the
            // caller's own list also gains second. Merge(a, b) on two plain exceptions builds a
            // new list [a, b], and Merge(null, b) gives [b].
            if (first is ExceptionList)
            {
                list = (ExceptionList)first;
            }
            else
            {
                list = new ExceptionList();
                list.AddException(first);
            }

            list.AddException(second);

            return list;
        }

        public override string StackTrace
        {
            get
            {
                String ret = "=== StackTraceList ===\n";
                int i = 0;
                foreach (Exception ex in exceptions)
                {
                    ret += "___________    " + i + "     _________\n";
                    ret += ex.StackTrace + "\n";
                    i++;
                }
                ret += "=== End StackTraceList ===";
                return ret;
            }
        }

        public object Clone()
        {
            return new ExceptionList(m_exceptions);
        }
    }
}
