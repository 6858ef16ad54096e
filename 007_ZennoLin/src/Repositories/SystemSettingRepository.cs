using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;



using ZennoLin.Repositories.Internal;
using ZennoLin.Internal.Utils;
using CTG_Entities;
using ZennoLin.Internal.DbContxt;
using System.Data.SQLite;

namespace ZennoLin.Repositories
{
    /// <summary>
    /// The purpose of this repository is to provide a facilitation of interacting with the SystemSetting table data items.
    /// </summary>
    /// <since>2.0.0.0</since>
    public static class SystemSettingRepository
    {
        /// <summary>
        /// Use to specify the section of an item of the Backup category.
        /// </summary>
        public static readonly string BackupSection = "Backup";

        /// <summary>
        /// Use to specify the item name of a flag indicating whether database backup is enabled.
        /// </summary>
        public static readonly string DatabaseBackupFlag = "DatabaseBackupFlag";

        /// <summary>
        /// Use to specify the item name of a string representing the last date a database backup has occured.
        /// </summary>
        public static readonly string LastDatabaseBackupDate = "LastDatabaseBackupDate";

        private static readonly string SqlQueryBySectionAndName = "select [Id], [Section], [Name], [Value] from [SystemSetting] where [Section] = @Section and [Name] = @Name";
        private static readonly string SqlQueryBySection = "select [Id], [Section], [Name], [Value] from [SystemSetting] where [Section] = @Section";
        private static readonly string SqlUpdateBySectionAndName = "update [SystemSetting] set [Value] = @Value where [Section] = @Section and [Name] = @Name";

        private static AppDbContext _appDbContext = null;

        /// <summary>
        /// System wide database accessing DbContext.
        /// </summary>
        private static AppDbContext AppDbContext
        {
            get
            {
                if (_appDbContext == null)
                {
                    _appDbContext = ZennoLin_Factory.AppDbContext;
                }
                return _appDbContext;
            }
        }

        /// <summary>
        /// Get the value of a setting identified by section and name.
        /// </summary>
        /// <param name="section">The section to which the specified setting belongs.</param>
        /// <param name="name">Name of the specified setting.</param>
        /// <returns>The setting value or an empty string if the setting value is empty or null.</returns>
        /// <exception cref="DatabaseAccessException">When exception occurs, it always has a corresponding 
        /// inner exception which can be used to determine the exact cause. Please refer to 
        /// the below list for information about possible causes of the inner exceptions.</exception>
        /// <since>2.0.0.0</since>
        public static string GetSetting(string section, string name)
        {
            return GetSettingByDbContext(AppDbContext, section, name);
        }

        /// <summary>
        /// Get the value of a setting identified by section and name accessing an instance of AppDbContext.
        /// </summary>
        /// <param name="dbContext">An instance of AppDbContext.</param>
        /// <param name="section">The section to which the specified setting belongs.</param>
        /// <param name="name">Name of the specified setting.</param>
        /// <returns>The setting value or an empty string if the setting value is empty or null.</returns>
        /// <exception cref="DatabaseAccessException">When exception occurs, it always has a corresponding 
        /// inner exception which can be used to determine the exact cause. Please refer to 
        /// the below list for information about possible causes of the inner exceptions.</exception>
        /// <since>2.2.0.0</since>
        public static string GetSettingByDbContext(AppDbContext dbContext, string section, string name)
        {
            lock (DbSyncLock.Locker)
            {
                var result = dbContext.Database.SqlQuery<SystemSetting>(
                    SqlQueryBySectionAndName,
                    new SQLiteParameter[] {
                        new SQLiteParameter("@Section", section),
                        new SQLiteParameter("@Name", name)
                    }).ToArray();

                if (result.Count() > 0)
                {
                    return result[0].Value;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Get a read-only collection of settings for a specified section.
        /// </summary>
        /// <param name="section">Specifies the section of setting.</param>
        /// <returns>A read-only collection of name-value pairs representing settings. If no setting found, an empty collection will be returned.</returns>
        /// <exception cref="DatabaseAccessException">When exception occurs, it always has a corresponding 
        /// inner exception which can be used to determine the exact cause. Please refer to 
        /// the below list for information about possible causes of the inner exceptions.</exception>
        /// <since>2.0.0.0</since>
        public static ICollection<KeyValuePair<string, string>> GetSettings(string section)
        {
            var settings = new List<KeyValuePair<string, string>>();

            lock (DbSyncLock.Locker)
            {
                var result = AppDbContext.Database.SqlQuery<SystemSetting>(
                    SqlQueryBySection,
                    new SQLiteParameter[] {
                        new SQLiteParameter("@Section", section)
                    }).ToArray();


                foreach (var setting in result)
                {
                    settings.Add(new KeyValuePair<string, string>(setting.Name, setting.Value));
                }
            }

            return settings;
        }

        /// <summary>
        /// Update a setting identified by section and name with a new value.
        /// </summary>
        /// <param name="section">Section name of the specific setting.</param>
        /// <param name="name">Name of the setting.</param>
        /// <param name="newValue">The new value to be applied to the specific setting.</param>
        /// <exception cref="DatabaseAccessException">When exception occurs, it always has a corresponding 
        /// inner exception which can be used to determine the exact cause. Please refer to 
        /// the below list for information about possible causes of the inner exceptions.</exception>
        /// <since>2.0.0.0</since>
        public static void UpdateValue(string section, string name, string newValue, AppDbContext dbContext = null)
        {
            lock (DbSyncLock.Locker)
            {
                if (dbContext == null)
                {
                    dbContext = AppDbContext;
                }

                dbContext.Database.ExecuteSqlCommand(SqlUpdateBySectionAndName,
                    new SQLiteParameter[] {
                        new SQLiteParameter("@Value", newValue),
                        new SQLiteParameter("@Section", section),
                        new SQLiteParameter("@Name", name)
                    });
            }
        }

        /// <summary>
        /// Update multiple settings of a specified section with new values.
        /// </summary>
        /// <param name="section">Section name of the new setting values.</param>
        /// <param name="nameValueList">New values to be updated.</param>
        /// <exception cref="DatabaseAccessException">When exception occurs, it always has a corresponding 
        /// inner exception which can be used to determine the exact cause. Please refer to 
        /// the below list for information about possible causes of the inner exceptions.</exception>
        /// <since>2.2.0.0</since>
        public static void UpdateValues(string section, ICollection<KeyValuePair<string, string>> nameValueList, AppDbContext dbContext = null)
        {
            lock (DbSyncLock.Locker)
            {
                if (dbContext == null)
                {
                    dbContext = AppDbContext;
                }

                var sql = new StringBuilder();
                var parameters = new List<SQLiteParameter>();

                sql.AppendLine("DELETE FROM [SystemSetting] WHERE [Section] = @Section;");
                parameters.Add(new SQLiteParameter("@Section") { Value = section });

                var i = 0;
                foreach (var item in nameValueList)
                {
                    sql.AppendLine(string.Format("INSERT INTO [SystemSetting]([Section],[Name],[Value]) VALUES (@Section, @Name{0}, @Value{1});", i, i));
                    parameters.Add(new SQLiteParameter(string.Format("@Name{0}", i)) { Value = item.Key });
                    parameters.Add(new SQLiteParameter(string.Format("@Value{0}", i)) { Value = item.Value });
                    i++;
                }

                dbContext.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, sql.ToString(), parameters.ToArray());
            }
        }
    }
}
