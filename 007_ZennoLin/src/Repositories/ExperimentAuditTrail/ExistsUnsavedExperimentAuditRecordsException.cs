/*
 * Exception for audit records still unsaved in the current session when an operation requires them
 * saved or cleared first; constructors supply a default or custom message.
 */
using System;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
    [Serializable()]
    public class ExistsUnsavedExperimentAuditRecordsException : Exception
    {
        /// <summary>
        /// Gives the base exception a fixed message that tells callers to save or clear the pending
        /// records before retrying.
        /// </summary>
        public ExistsUnsavedExperimentAuditRecordsException()
            : base("There is unsaved audit records in the current experiment audit session. If this occurs, the operation requires to save or clear all unsaved records before the operation is executed.")
        {
        }
        public ExistsUnsavedExperimentAuditRecordsException(string message)
            : base(message)
        {
        }
        public ExistsUnsavedExperimentAuditRecordsException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
