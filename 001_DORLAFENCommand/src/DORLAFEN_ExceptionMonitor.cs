/*
 * Collects exceptions raised while commands run into one static list and folds them into a single
 * exception for the command being executed. Adding and clearing both lock a shared object, while
 * the ExceptionList property returns or replaces the list itself without locking.
 */
using System;
using System.Collections.Generic;

namespace DORLAFEN_Command
{
    /// <summary>
    /// 负责监控CMN_Command内抛出的异常，
    /// </summary>
    public class DORLAFEN_ExceptionMonitor
    {
        private static object m_SyncObj = new object();
        static private List<Exception> m_ExceptionList = new List<Exception>();
        public static List<Exception> ExceptionList
        {
            get { return DORLAFEN_ExceptionMonitor.m_ExceptionList;}
            set { DORLAFEN_ExceptionMonitor.m_ExceptionList = value;}
        }
        public static void ClearException()
        {
            lock (m_SyncObj)
            {
                DORLAFEN_ExceptionMonitor.ExceptionList.Clear();
            }
        }
        public static void AddException(Exception ex)
        {
            lock (m_SyncObj)
            {
                DORLAFEN_ExceptionMonitor.ExceptionList.Add(ex);
            }
        }
        /// <summary>
        /// Returns null when nothing is recorded; otherwise it joins the messages after a header,
        /// so two entries A and B for command X give "Excute command[X] happen 2
        /// exceptions:\nA\nB". The list is not emptied here; ClearException does that.
        /// </summary>
        public static Exception GetException(ICommand cmdExcuting)
        {
            int count = DORLAFEN_ExceptionMonitor.ExceptionList.Count;
            if (count > 0)
            {
                string strAllException = string.Format("Excute command[{0}] happen {1} exceptions:", cmdExcuting.ToString(), count);
                lock (m_SyncObj)
                {
                    foreach (Exception ex in DORLAFEN_ExceptionMonitor.ExceptionList)
                    {
                        strAllException = strAllException + "\n" + ex.Message;
                    }
                }
                return new Exception(strAllException);
            }
            return null;
        }
    }
}
