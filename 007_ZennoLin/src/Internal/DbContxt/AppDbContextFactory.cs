using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace ZennoLin.Internal.DbContxt
{
    public static class AppDbContextFactory
    {
        #region Public Method

        /// <summary>
        /// Only used to Reset Database Password.
        /// Insert some data into database for unit test.
        /// </summary>
        public static AppDbContext CreateDbContextWithPassword()
        {
            // Password goes in the connection string here, unlike the internal overload, which
            // sets it as bytes after building the connection.
            return new AppDbContext(new SQLiteConnection(DatabaseConfigurationHelper.ProductionDbConnectionString));
        }

        public static AppDbContext CreateAppDbContext(string dbLocation)
        {
            return new AppDbContext(new SQLiteConnection(DatabaseConfigurationHelper.GetDbConnectionStringFromLocation(dbLocation)));
        }

        #endregion

        #region Internal Method

        // Password is set in code. Connection close and Dispose is handled by dispose of AppDbContext. 
        internal static AppDbContext CreateAppDbContext()
        {
            // Built from the no-password string so that the password never appears in the
            // connection string. false leaves ownership of the connection with this factory, not
            // with the context.
            var sqliteConnection = new SQLiteConnection(DatabaseConfigurationHelper.ProductionDbNoPwdConnectionString);
            var dbContext = new AppDbContext(sqliteConnection, false);

            char[] dbPwd = DatabaseConfigurationHelper.GetDatabasePassword().ToCharArray();
            byte[] dbPwdBytes = new byte[dbPwd.Length];
            for (int i = 0; i < dbPwdBytes.Length; i++)
            {
                // Convert.ToByte throws OverflowException for any char above 255, so the password
                // must stay within Latin-1.
                dbPwdBytes[i] = Convert.ToByte(dbPwd[i]);
                // Overwrites the char copy. The string returned by GetDatabasePassword itself
                // stays in memory and cannot be wiped.
                dbPwd[i] = '0';
            }

            if (DatabaseConfiguration.IsDbPasswordApplied)
                sqliteConnection.SetPassword(dbPwdBytes);

            sqliteConnection.Flags |= SQLiteConnectionFlags.HidePassword;   // Hide the password in the connection string
            try
            {
            try
            {
                // A leftover WAL or SHM file from a crash can make the open fail.
                sqliteConnection.Open();
            }
            catch (System.Exception)
            {
                // Try to delete wal and shm files.
                DatabaseConfiguration oDatabaseConfig = new DatabaseConfiguration();
                TryDelete(oDatabaseConfig.DatabaseFileFullPathName + "-wal");
                TryDelete(oDatabaseConfig.DatabaseFileFullPathName + "-shm");
                // Second attempt is not caught, so a failure here propagates to the caller.
                sqliteConnection.Open();
            }

            using (DbCommand cmd = dbContext.Database.Connection.CreateCommand())
            {
                // Checkpoints after every page, keeping the WAL file small so that most writes
                // reach the main file at once.
                cmd.CommandText = "PRAGMA wal_autocheckpoint = 1;";
                cmd.ExecuteNonQuery();
            }
            }
            catch
            {
                Array.Clear(dbPwdBytes, 0, dbPwdBytes.Length);
                dbContext.Dispose();
                sqliteConnection.Dispose();
                throw;
            }

            // clean database password
            for (int i = 0; i < dbPwdBytes.Length; i++)
                dbPwdBytes[i] = (byte)0;

            // Tracked so that DisposeAllDbContext can close every open connection.
            _dbContextList.Add(dbContext);
            return dbContext;
        }

        private static void TryDelete(string file)
        {
            try
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch
            { }
        }

        // Called by AppDbContext to remove the DbContext from _dbContextList.
        internal static void RemoveDbContext(AppDbContext context)
        {
            _dbContextList.Remove(context);
        }

        // Data Migration, DB Compress.
        public static void DisposeAllDbContext()
        {
            // Copy needed because each Dispose removes from _dbContextList, and changing the list
            // during foreach would throw.
            var safeCopy = new List<AppDbContext>();

            safeCopy.AddRange(_dbContextList);

            // Each Dispose will remove the DbContext from _dbContextList.
            foreach (var dbContext in safeCopy)
            {
                // It will call Connection.Close() which make sure data has been saved to DB.
                dbContext.Dispose();
            }
        }

        #endregion

        #region Private Field

        private static List<AppDbContext> _dbContextList = new List<AppDbContext>();

        #endregion
    }
}
