/*
 * Exception raised where an experiment audit session has not been started yet; it offers the usual
 * three constructors.
 */
using System;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
    [Serializable()]
    public class ExperimentAuditSessionNotStartedYetException : Exception
    {
        /// <summary>
        /// Calls the base constructor with no message, so the base exception supplies its generic
        /// text rather than a session-specific one.
        /// </summary>
        public ExperimentAuditSessionNotStartedYetException()
            : base()
        {
        }
        public ExperimentAuditSessionNotStartedYetException(string message)
            : base(message)
        {
        }
        public ExperimentAuditSessionNotStartedYetException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
