/*
 * Extension methods on Entity Framework's Database for raw SQLite work: reading and writing the
 * user_version schema number, checking sqlite_master for a table, and dropping or emptying a table
 * by name. DROP and DELETE embed the name as a quoted identifier, while the existence check passes
 * it as a query parameter.
 */
using System;
using System.Data.Entity;
using System.Linq;

namespace ZennoLin.Internal.DbContxt
{
    internal static class DatabaseExtension
    {
        public static void UpdateDatabaseVersion(this Database database, int version)
        {
            database.ExecuteSqlCommand(DatabaseConfigurationHelper.CreateUpdateDatabaseVersionSqlStatement(version));
        }

        public static int GetDatabaseVersion(this Database database)
        {
            return database.SqlQuery<Int32>(DatabaseConfigurationHelper.GetDatabaseVersionSqlStatement).Single();
        }

        public static bool ExistsTable(this Database database, string tableName)
        {
            var existsTable = "SELECT count(*) FROM sqlite_master WHERE type='table' AND name={0}";
            // A null name is searched as an empty string, which matches no table and gives false;
            // the comparison is case-sensitive under SQLite's default collation.
            return database.SqlQuery<Int32>(existsTable, tableName ?? string.Empty).SingleOrDefault() > 0;
        }

        public static void DropTableIfExists(this Database database, string tableName)
        {
            var dropTable = string.Format("DROP TABLE IF EXISTS {0}", QuoteIdentifier(tableName));
            database.ExecuteSqlCommand(dropTable);
        }

        public static void DeleteAllRecordsFromTable(this Database database, string tableName)
        {
            var deleteSql = string.Format("DELETE FROM {0}", QuoteIdentifier(tableName));
            database.ExecuteSqlCommand(deleteSql);
        }

        private static string QuoteIdentifier(string identifier)
        {
            // Wraps the name in double quotes and doubles any inner quote, so my"tab becomes
            // "my""tab"; null becomes "".
            return "\"" + (identifier ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }
}
