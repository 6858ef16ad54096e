/*
 * Reads, writes and deletes data maintenance settings in batches keyed by item id, with separate
 * calls for the last backup time. GetLastBackupUtcTime returns a nullable value, so callers must
 * handle null.
 */
using System;
using System.Collections.Generic;

namespace ZennoLin.Maintenance
{
    public interface IDataMaintenanceSettingsRepository : IDisposable
    {
        List<DataSettingItem> GetSettings(List<DataMaintenanceSettingItemId> settingIds);

        void AddOrUpdateSettings(List<DataSettingItem> settingItems);

        void DeleteSettings(List<DataMaintenanceSettingItemId> settingIds);

        void AddOrUpdateLastBackupUtcTime();

        DateTime? GetLastBackupUtcTime();
    }
}
