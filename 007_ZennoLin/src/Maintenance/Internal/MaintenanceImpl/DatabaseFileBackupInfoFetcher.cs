/*
 * Collects the schema version from the database and the size of the database file into a
 * DatabaseBackupInfo. The file path comes from the caller and is not derived from the context. A
 * file whose size cannot be read raises InaccessibleFileOrPathException carrying the underlying
 * exception.
 */
using ZennoLin.Internal.DbContxt;
using System;

namespace ZennoLin.Maintenance.Internal.MaintenanceImpl
{
    internal class DatabaseFileBackupInfoFetcher
    {
        private readonly AppDbContext _DbContext;
        private readonly string _SourceFileFullPath;

        public DatabaseFileBackupInfoFetcher(AppDbContext dbContext, string sourceFileFullPathName)
        {
            this._DbContext = dbContext;
            this._SourceFileFullPath = sourceFileFullPathName;
        }

        public DatabaseBackupInfo GetDbBackupInfo()
        {
            var info = new DatabaseBackupInfo
            {
                DbVersion = this.GetDbVersion(_DbContext)
            };

            GetDbFileInfo(out string dbFileFullPath, out long dbFileBytes);

            info.DbFileFullPathName = dbFileFullPath;
            info.DbFileBytes = dbFileBytes;

            return info;
        }

        private int GetDbVersion(AppDbContext dbContext)
        {
            return dbContext.Database.GetDatabaseVersion();
        }

        private void GetDbFileInfo(out string fileName, out long dbFileBytes)
        {
            fileName = this._SourceFileFullPath;
            Exception dbFileEx = null;
            // TryGetFileSize reports failure through its return value and hands back the cause.
            // That cause is wrapped in the thrown exception rather than thrown directly.
            if (!SELRODEX.Utilities.IO.FileAndPathUtils.TryGetFileSize(_SourceFileFullPath, out dbFileBytes, out dbFileEx))
            {
                throw new InaccessibleFileOrPathException(_SourceFileFullPath, isFile: true, dbFileEx);
            }
        }
    }
}
