/*
 * Maps each data maintenance setting item id to the name and the default value it is stored under.
 * Two extension methods look the id up in fixed dictionaries that list the same four ids. An id
 * missing from a table makes its lookup throw NotImplementedException, so a new id must be added
 * to both dictionaries before either method can be used with it.
 */
using System;
using System.Collections.Generic;

namespace ZennoLin.Maintenance.Internal.SettingsImpl
{
    internal static class SettingItemConstants
    {
        #region Constants and Fields
        /// <summary>
        /// Each name comes from nameof, so the stored name always equals the enum member's
        /// identifier, and renaming a member changes the name its setting is stored under.
        /// </summary>
        private static readonly Dictionary<DataMaintenanceSettingItemId, string> DictSettingId2Name 
            = new Dictionary<DataMaintenanceSettingItemId, string>()
            {
                {DataMaintenanceSettingItemId.BackupIntervalDays, nameof(DataMaintenanceSettingItemId.BackupIntervalDays)},
                {DataMaintenanceSettingItemId.LastBackupPath, nameof(DataMaintenanceSettingItemId.LastBackupPath)},
                {DataMaintenanceSettingItemId.LastBackupUtcTimestamp, nameof(DataMaintenanceSettingItemId.LastBackupUtcTimestamp)},
                {DataMaintenanceSettingItemId.LastDeleteAuditRecordsUp2UtcTimestamp, nameof(DataMaintenanceSettingItemId.LastDeleteAuditRecordsUp2UtcTimestamp)}
            };

        /// <summary>
        /// Only BackupIntervalDays has a non-null default; the other three items start with no
        /// value.
        /// </summary>
        private static readonly Dictionary<DataMaintenanceSettingItemId, string> DictSettingId2DefaultValue 
            = new Dictionary<DataMaintenanceSettingItemId, string>()
            {
                // the default value of BackupIntervalDays in default configuration table is: 7
                {DataMaintenanceSettingItemId.BackupIntervalDays, "7"},
                {DataMaintenanceSettingItemId.LastBackupPath, null},
                {DataMaintenanceSettingItemId.LastBackupUtcTimestamp, null},
                {DataMaintenanceSettingItemId.LastDeleteAuditRecordsUp2UtcTimestamp, null}
            };
        #endregion  // Constants and Fields

        #region interface to get values
        public static string GetSettingItemFieldName(this DataMaintenanceSettingItemId itemId)
        {
            // An id that is not in the table throws instead of returning null.
            if (DictSettingId2Name.ContainsKey(itemId))
            {
                return DictSettingId2Name[itemId];
            }

            throw new NotImplementedException($"the DbMaintenanceSettingItemId: {itemId} is not implemented yet.");
        }
        
        public static string GetSettingItemDefaultValue(this DataMaintenanceSettingItemId itemId)
        {
            // Throwing keeps an unknown id apart from the null defaults stored for three of the
            // ids; returning null here would make the two cases look the same.
            if (DictSettingId2DefaultValue.ContainsKey(itemId))
            {
                return DictSettingId2DefaultValue[itemId];
            }

            throw new NotImplementedException($"the DbMaintenanceSettingItemId: {itemId} is not implemented yet.");
        }
        #endregion  // interface to get values
    }
}
