/*
 * Stores data-maintenance settings as name/value text rows in the DataMaintenanceSetting table,
 * using raw SQL on a supplied context. SettingItemConstants maps item ids to row names. The
 * last-backup and last-delete times are kept as round-trip strings, written and parsed by
 * DateTimeExtension. It takes no lock of its own.
 */
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoLin.Maintenance.Internal.SettingsImpl.DbAccessor
{
    internal class DataMaintenanceSettingsDbAccessor
    {
        private readonly AppDbContext _DbContext;

        public DataMaintenanceSettingsDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        /// <summary>
        /// Add maintenance meta data settings to database.
        /// </summary>
        /// <param name="settingItems"></param>
        public void AddOrUpdateSettings(List<DataSettingItem> settingItems)
        {
            // Each item is written by its own statement with no transaction here, so a failure
            // partway through leaves the earlier items saved.
            foreach (DataSettingItem i in settingItems)
            {
                this.AddOrUpdateSettingItem(i);
            }
        }

        /// <summary>
        /// Returns one item per requested id, in the same order. An id with no stored value gets
        /// its default from SettingItemConstants and true as the third constructor argument; a
        /// stored value gets false.
        /// </summary>
        public List<DataSettingItem> GetSettings(List<DataMaintenanceSettingItemId> settingIds)
        {
            List<DataSettingItem> settingItems = new List<DataSettingItem>();
            foreach (DataMaintenanceSettingItemId itemId in settingIds)
            {
                Tuple<bool, string> itemVal = this.GetSettingItemValue(itemId);
                DataSettingItem setting = itemVal.Item1 ?
                    new DataSettingItem(itemId, itemVal.Item2, false) :
                    new DataSettingItem(itemId, SettingItemConstants.GetSettingItemDefaultValue(itemId), true);

                settingItems.Add(setting);
            }

            return settingItems;
        }

        public void DeleteSettings(List<DataMaintenanceSettingItemId> settingIds)
        {
            foreach (DataMaintenanceSettingItemId i in settingIds)
            {
                this.DeleteSettingItem(i);
            }
        }

        public DateTime? GetLastBackupUtcTime()
        {
            return this.GetDateTimeItem(DataMaintenanceSettingItemId.LastBackupUtcTimestamp);
        }

        public void AddOrUpdateLastBackupUtcTime(DateTime backupUtcTime)
        {
            DataSettingItem item = new DataSettingItem(
                DataMaintenanceSettingItemId.LastBackupUtcTimestamp,
                backupUtcTime.ToDbStringFormat());

            this.AddOrUpdateSettingItem(item);
        }

        public DateTime? GetLastDeleteUp2UtcTime()
        {
            return this.GetDateTimeItem(DataMaintenanceSettingItemId.LastDeleteAuditRecordsUp2UtcTimestamp);
        }

        public void AddOrUpdateLastDeleteUp2UtcTimestamp(DateTime deleteUp2UtcTime)
        {
            DataSettingItem item = new DataSettingItem(
                DataMaintenanceSettingItemId.LastDeleteAuditRecordsUp2UtcTimestamp,
                deleteUp2UtcTime.ToDbStringFormat());

            this.AddOrUpdateSettingItem(item);
        }

        #region private impl

        // https://www.sqlite.org/lang_UPSERT.html
        /// <summary>
        /// Add or update system setting.
        /// </summary>
        /// <param name="settingItem"></param>
        private void AddOrUpdateSettingItem(DataSettingItem settingItem)
        {
            // INSERT OR REPLACE replaces an existing row only when the new row collides with a
            // unique or primary key. Keeping one row per name therefore depends on such a key
            // covering ItemName.
            string insertSql =
              @"INSERT OR REPLACE INTO [DataMaintenanceSetting] ([ItemName], [ItemValue]) VALUES(@ItemName, @ItemValue);";

            _DbContext.Database.ExecuteSqlCommand(insertSql,
                       new object[] {
                           new System.Data.SQLite.SQLiteParameter("@ItemName") {Value = SettingItemConstants.GetSettingItemFieldName(settingItem.SettingItemId)},
                           new System.Data.SQLite.SQLiteParameter("@ItemValue") {Value = settingItem.SettingItemValue}
                       });

        }

        private Tuple<bool, string /*ItemValue*/> GetSettingItemValue(DataMaintenanceSettingItemId itemId)
        {
            string sql = @"SELECT [ItemValue] FROM [DataMaintenanceSetting] WHERE [ItemName] = @ItemName;";
            // FirstOrDefault yields null both when no row exists and when ItemValue is NULL, and
            // both cases read as not found.
            string itemVal = this._DbContext.Database.SqlQuery<string>(sql, new object[]
            {
                new System.Data.SQLite.SQLiteParameter("@ItemName") { Value = SettingItemConstants.GetSettingItemFieldName(itemId) }
            }).FirstOrDefault();

            return (itemVal == null) ?
                Tuple.Create(false, default(string)) :
                 Tuple.Create(true, itemVal);
        }

        private void DeleteSettingItem(DataMaintenanceSettingItemId itemId)
        {
            string delSql = @"DELETE FROM [DataMaintenanceSetting] WHERE [ItemName] = @ItemName;";
            _DbContext.Database.ExecuteSqlCommand(delSql,
                       new object[] {
                           new System.Data.SQLite.SQLiteParameter("@ItemName") {Value = SettingItemConstants.GetSettingItemFieldName(itemId)}
                       });
        }

        private DateTime? GetDateTimeItem(DataMaintenanceSettingItemId dateTimeItemId)
        {
            var itemVal = this.GetSettingItemValue(dateTimeItemId);
            bool found = itemVal.Item1;
            string strVal = itemVal.Item2;

            // A stored value that does not parse also returns null, so callers cannot tell it
            // apart from a missing one.
            return found ? strVal.DbTimeString2DateTime() : null;
        }
        #endregion
    }
}
