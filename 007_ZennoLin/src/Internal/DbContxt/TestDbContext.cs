/*
 * Test-only context that reuses AppDbContext's model against a separate file, either the fixed
 * test database or a new randomly named one. CreateInstance builds the connection, constructs the
 * context and forces initialization at once. The drop-and-recreate flag decides whether a test
 * initializer is installed; when the flag is off, this class sets none. Dispose closes the
 * connection through the base class, clears the SQLite connection pools and forces a full
 * collection so no handle keeps the file open, then deletes a random file.
 */
using ZennoLin.Internal.DbInitializer;
using System;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;

namespace ZennoLin.Internal.DbContxt
{
    /// <summary>
    /// Used to OtherAPI Unit Test. The DB is not used in App.
    /// </summary>
    internal class TestDbContext : AppDbContext
    {
        private readonly string _RandomDbName;
        private readonly bool _DropAndRecreateDb;

        public static TestDbContext CreateInstance(bool userRandomDb=true, bool dropAndRecreateDb=true)
        {
            var randomDbName = default(string);
            var dbConnectionString = DatabaseConfigurationHelper.TestDbConnectionString;
            if (userRandomDb)
            {
                // Replaces the fixed test connection string with one for a new randomly named
                // file.
                DatabaseConfigurationHelper.BuildRandomTesgDbFileAndConnectionString(out randomDbName, out dbConnectionString);
            }

            var dbContext = new TestDbContext(new SQLiteConnection(dbConnectionString), dropAndRecreateDb, randomDbName);
            // Passing true runs the initializer now, even if it already ran for this context type.
            dbContext.Database.Initialize(true);

            return dbContext;
        }

        private TestDbContext(SQLiteConnection sqliteConnection, bool dropAndRecreateDb, string randomDbName = null) :
            base(sqliteConnection)
        {
            _RandomDbName = randomDbName;
            _DropAndRecreateDb = dropAndRecreateDb;
        }

        internal string DbFullPathName
        {
            get
            {
                // Falls back to the fixed test file when no random name was used.
                return _RandomDbName ?? DatabaseConfigurationHelper.TestDbFullPathName;
            }
        }

        /// <summary>
        /// EF calls this only while building the model for this type, and it caches that model, so
        /// the flag of the first instance to build it decides.
        /// </summary>
        protected override void OnModelCreatingSetupDatabaseInitializer(DbModelBuilder modelBuilder)
        {
            if (_DropAndRecreateDb)
            {
                Database.SetInitializer(new TestDbInitializer(modelBuilder));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base closes the connection and removes this context from the factory list.
            base.Dispose(disposing);

            // Have to clear all sqlite pools before the file can be deleted by untracked handles as described in Microsoft's user voice.
            // https://visualstudio.uservoice.com/forums/121579-visual-studio-2015/suggestions/11415262-inmemory-mode-for-sqlite
            var connectionPool = SQLiteConnection.ConnectionPool;
            connectionPool?.ClearAllPools();

            // Force garbage collection
            GC.Collect();
            // Waiting for a full collection and then for finalizers lets leaked connections
            // release their file handles before the delete below.
            GC.WaitForFullGCComplete();
            GC.WaitForPendingFinalizers();

            // Only a random file is deleted, and delete failures are ignored; the fixed test file
            // is kept.
            if (!string.IsNullOrEmpty(_RandomDbName))
            {
                if (File.Exists(_RandomDbName))
                {
                    try
                    { File.Delete(_RandomDbName); }
                    catch (Exception) { }
                }
            }
        }
    }
}
