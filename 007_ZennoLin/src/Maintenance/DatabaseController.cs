using System;
using System.Threading;
using System.IO;
using System.Data.SQLite;
using log4net;

using ZennoLin.Internal.DbContxt;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// Provide actions for control the database including Shutdown and Restore
    /// </summary>
    public static class DatabaseController
    {
        /// <summary>
        /// This method will call to dispose all database connections in connection pool.
        /// </summary>
        /// <param name="failRetryMaxTimes">
        /// The max retry times if execution failed and throws exception.
        /// </param>
        /// <returns>
        /// result indicate if the database connections are shutdown successfully or not.
        /// </returns>
        public static bool ShutdownDatabaseConnetions(int failRetryMaxTimes)
        {
            // Gives up after the first success or after failRetryMaxTimes retries.
            var isDatabaseFileUnfileLocked = false;
            var retryNumber = 0;
            // The production database file to check
            string productionDbFileName = DatabaseConfigurationHelper.ProductionDbFullPathName;
            // Each attempt disposes the contexts, clears the pools and forces a GC before probing
            // the file, so handles freed late can still be released.
            do
            {
                #region Step2 to close all connections of each module
                // dispose the database connection for application
                AppDbContextFactory.DisposeAllDbContext();
                
                // Clear all the connections in the connection pool
                var connectionPool = SQLiteConnection.ConnectionPool;
                if(connectionPool != null)
                {
                    connectionPool.ClearAllPools();
                }

                // Force garbage collection to release the remaining connections
                GC.Collect();
                // Finalizers release connection handles that were not disposed; waiting on them
                // lets the file open below succeed.
                GC.WaitForPendingFinalizers();
                #endregion

                try
                {
                    // Opening the file serves only as a probe; success is taken to mean no
                    // connection is holding it.
                    using (var fs = new FileStream(productionDbFileName, FileMode.Open, FileAccess.Read))
                    {
                        // release this file lock
                        fs.Close();
                    }

                    isDatabaseFileUnfileLocked = true;
                    break;
                }
                catch (Exception ex)
                {
                    // the filestream is likely to be locked, wait for 2 seconds and re-try, max failRetryMaxTimes times
                    Thread.Sleep(2000);
                    // Post-increment: with failRetryMaxTimes = 3 there are up to 4 attempts, each
                    // failure followed by a 2 s sleep, the last one included. Zero allows one
                    // attempt.
                    if (retryNumber++ < failRetryMaxTimes)
                    {
                        continue;
                    }
                    _Logger.Error("Failed to detect if the database connections are all closed.", ex);
                    // Logged once, after the retries are used up; the method then returns false.
                    break;
                }
                
            } while (!isDatabaseFileUnfileLocked);

            return isDatabaseFileUnfileLocked;
        }

        private static readonly ILog _Logger = LogManager.GetLogger(typeof(DatabaseController));
    }
}
