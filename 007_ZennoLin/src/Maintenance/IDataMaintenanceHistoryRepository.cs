/*
 * Reads and appends data maintenance history records; it is IDisposable, so callers dispose it
 * after use.
 */
using System.Collections.Generic;

namespace ZennoLin.Maintenance
{
    public interface IDataMaintenanceHistoryRepository : System.IDisposable
    {
        List<DataMaintenanceRecordForReport> GetDataMaintenanceRecords();

        void AddDataMaintenanceRecord(DataMaintenanceRecord record);

    }
}
