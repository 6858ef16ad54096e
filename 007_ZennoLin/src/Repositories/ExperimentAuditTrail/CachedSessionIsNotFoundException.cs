/*
 * Exception for the case where no cached session is found; each constructor differs only in
 * message and inner exception.
 */
using System;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
    [Serializable()]
    public class CachedSessionIsNotFoundException : Exception
    {
        /// <summary>
        /// Chains to the message constructor so callers that give no text still get a fixed default
        /// message.
        /// </summary>
        public CachedSessionIsNotFoundException()
            : this("There is no cached session found.")
        {
        }
        public CachedSessionIsNotFoundException(string message)
            : base(message)
        {
        }
        public CachedSessionIsNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
