/*
 * Wraps a lower-level failure with a message; the cause stays in InnerException.
 */
using System;

namespace ZennoLin.Repositories
{
    [Serializable]
    public class DatabaseAccessException : Exception
    {
        public DatabaseAccessException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
