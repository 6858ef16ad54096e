/*
 * Exception for an audit session still open when an operation needs the previous one closed first;
 * carries a default message or a caller-supplied message and inner exception.
 */
using System;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
    [Serializable()]
    public class ExistsUnclosedExperimentAuditSessionException : Exception
    {
        /// <summary>
        /// Passes its fixed default message straight to the base exception, so the session state
        /// explanation is present without arguments.
        /// </summary>
        public ExistsUnclosedExperimentAuditSessionException()
            : base("There is unclosed experiment audit session. If this occurs, the operation current is executing is required to close the previous session first.")
        {
        }
        public ExistsUnclosedExperimentAuditSessionException(string message)
            : base(message)
        {
        }
        public ExistsUnclosedExperimentAuditSessionException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
