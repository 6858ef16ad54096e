using ZennoLin.Maintenance.Internal.HistoryImpl;
using ZennoLin.Maintenance.Internal.MaintenanceImpl;
using ZennoLin.Maintenance.Internal.SettingsImpl;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// To create Data Maintenance related api instances.
    /// </summary>
    public static class DataMaintenanceFactory
    {
        /// <summary>
        /// To create an IDataMaintenanceSettingsRepository instance
        /// </summary>
        public static IDataMaintenanceSettingsRepository CreateDataMaintenanceSettingsRepo()
        {
            // false selects the real database, not the test database. Each call returns a new
            // instance that owns its own context.
            return new DataMaintenanceSettingsRepository(false);
        }

        /// <summary>
        /// To create an IDbMaintenance instance
        /// </summary>
        public static IDbMaintenance CreateDbMaintenance()
        {
            // Each call returns a new instance.
            return new DbMaintenance();
        }

        /// <summary>
        /// To create an IDataMaintenanceHistoryRepository instance
        /// </summary>
        public static IDataMaintenanceHistoryRepository CreateDataMaintenanceHistoryRepository()
        {
            // false selects the real database; each call returns a new instance.
            return new DataMaintenanceHistoryRepository(false);
        }
    }
}
