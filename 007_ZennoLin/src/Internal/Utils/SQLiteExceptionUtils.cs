/*
 * Helpers that test whether an exception came from the database layer and wrap any exception in a
 * DatabaseAccessException with a fixed message.
 */
using System;
using System.Data.Common;
using ZennoLin.Repositories;
using System.Data.SQLite;

namespace ZennoLin.Internal.Utils
{
    internal static class SQLiteExceptionUtils
    {
        #region Constants
        private const string DatabaseAccessExceptionDescription = "Exception occurred while accessing SQLite database, please refer to the inner exception for details.";
        #endregion Constants

        #region Public methods
        public static bool IsSqliteException(Exception ex)
        {
            // This checks only the exception itself, not its inner exceptions.
            return ex is SQLiteException;
        }

        public static bool IsDbException(this Exception ex)
        {
            // The test goes one level deep: a DbException nested two inner exceptions down returns
            // false. SQLiteException derives from DbException, so this also catches it. A null ex
            // fails the first test and then throws NullReferenceException when InnerException is
            // read.
            return ex is DbException || ex.InnerException is DbException;
        }

        public static DatabaseAccessException ToDatabaseAccessException(this Exception ex)
        {
            // This wraps any exception, database-related or not, and keeps it as the inner
            // exception.
            return new DatabaseAccessException(SQLiteExceptionUtils.DatabaseAccessExceptionDescription, ex);
        }
        #endregion Public methods
    }
}
