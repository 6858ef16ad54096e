/*
 * Reads and writes the DataMaintenanceHistory table with raw SQL on a supplied AppDbContext. It
 * takes no lock and maps no exceptions itself; the history repository and DbMaintenance call it
 * while holding the shared lock.
 */
using ZennoLin.Internal.DbContxt;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace ZennoLin.Maintenance.Internal.HistoryImpl.DbAccessor
{
    internal class MaintenanceHistoryDbAccessor
    {
        private readonly AppDbContext _DbContext;

        public MaintenanceHistoryDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        public void AddDataMaintenanceRecord(DataMaintenanceRecord record)
        {
            // Values go in as SQLite parameters, so names and metadata text are never spliced into
            // the SQL. record.User must be non-null, or building this array throws.
            object[] parameters = new object[]
            {
                new SQLiteParameter("@Username") { Value = record.User.Name },
                new SQLiteParameter("@UserFullName") { Value = record.User.DisplayName },
                new SQLiteParameter("@UtcTimestamp") { Value = record.UtcTimestamp },
                new SQLiteParameter("@ActivityId") { Value = record.ActivityId },
                new SQLiteParameter("@RecordMetadata") { Value = record.RecordMetadata },
            };

            string sql =
               "INSERT INTO [DataMaintenanceHistory] ([Username], [UserFullName], [UtcTimestamp], [ActivityId], [RecordMetadata]) " +
               "VALUES(@Username,  @UserFullName,   @UtcTimestamp, @ActivityId,  @RecordMetadata);";

            _DbContext.Database.ExecuteSqlCommand(sql, parameters);
        }

        public List<DataMaintenanceRecordForReport> GetDataMaintenanceRecords()
        {
            string sql =
                "SELECT [Username] AS Username, [UserFullName] AS UserFullName, " +
                "[UtcTimestamp] AS UtcTimestamp, " +
                "[ActivityId] AS ActivityId, [RecordMetadata] AS RecordMetadata " +
                "FROM [DataMaintenanceHistory] " +
                "ORDER BY [UtcTimestamp] DESC";

            // Column aliases match the property names of DataMaintenanceRecordForReport, so
            // SqlQuery maps each column by name. Rows come newest first, and an empty table gives
            // an empty list.
            return _DbContext.Database.SqlQuery<DataMaintenanceRecordForReport>(sql).ToList();
        }
    }
}
