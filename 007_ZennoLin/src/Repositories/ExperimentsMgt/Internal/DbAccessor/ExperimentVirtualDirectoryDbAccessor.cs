/*
 * Creates, deletes, updates and lists rows in ExperimentVirtualDir, and checks whether virtual
 * directories and storage paths exist. It uses raw parameterised SQL on an AppDbContext supplied
 * by the caller. Rows are read into the ExperimentVirtualDir entity and wrapped in
 * ExperimentVirtualDirectory before being returned.
 */
using ZennoLin.Internal.DbContxt;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor
{
    internal class ExperimentVirtualDirectoryDbAccessor
    {
        private readonly AppDbContext _DbContext;
        public ExperimentVirtualDirectoryDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        public ExperimentVirtualDirectory AddVirtualDirectory(string dirName, long? parentVirtualDirId, long concreteDirId)
        {
            var prms = new SQLiteParameter[] {
                new SQLiteParameter("@DirName") { Value = dirName },
                new SQLiteParameter("@ParentDirId") { Value = parentVirtualDirId },
                new SQLiteParameter("@ExperimentStoragePathId") { Value = concreteDirId }
            };

            // The INSERT and the SELECT run as one batch. last_insert_rowid() picks up the row the
            // INSERT just added, and its stored values are read back, including the generated Id.
            var dirEntity = _DbContext.Database.SqlQuery<ZennoLin.Internal.DbSchema.Entities.ExperimentVirtualDir>(
                "INSERT INTO [ExperimentVirtualDir]([DirName], [ParentDirId], [ExperimentStoragePathId]) " +
                "VALUES(@DirName,  @ParentDirId, @ExperimentStoragePathId);" +
                "SELECT * FROM [ExperimentVirtualDir] WHERE [Id] = (SELECT last_insert_rowid());", prms).FirstOrDefault();

            return new ExperimentVirtualDirectory(dirEntity);
        }

        public void DeleteVirtualDirectory(long virtualDirectoryId)
        {
             var prms = new SQLiteParameter[] {
                new SQLiteParameter("@Id") { Value = virtualDirectoryId }
             };

            // Only the row with this Id is removed by this statement. Subdirectories and
            // experiments that refer to it are not touched here.
            _DbContext.Database.ExecuteSqlCommand("DELETE FROM [ExperimentVirtualDir] WHERE [Id] = @Id;", prms);
        }

        public void UpdateVirtualDirectory(long virtualDirectoryId, UpdateVirtualDirectoryParameters updateParams)
        {
            bool bIs2Update = false;
            StringBuilder sqlStatement = new StringBuilder();
            sqlStatement.AppendLine("UPDATE [ExperimentVirtualDir] ");
            sqlStatement.Append("SET ");
            List<SQLiteParameter> sqlParams = new List<SQLiteParameter>();

            if (updateParams.Is2UpdateDirName)
            {
                sqlStatement.Append(" [DirName] = @DirName");
                sqlParams.Add(new SQLiteParameter("@DirName") { Value = updateParams.DirName });
                bIs2Update = true;
            }

            if (updateParams.Is2UpdateConcretePathId)
            {
                sqlStatement.AppendFormat("{0} [ExperimentStoragePathId] = @ExperimentStoragePathId", bIs2Update ? "," : "");
                sqlParams.Add(new SQLiteParameter("@ExperimentStoragePathId") { Value = updateParams.ConcretePathId });
                bIs2Update = true;
            }

            if (updateParams.Is2UpdateParentDirId)
            {
                sqlStatement.AppendFormat("{0} [ParentDirId] = @ParentDirId", bIs2Update ? "," : "");
                // ParentDirId is the last column, so the flag is not set again after it.
                sqlParams.Add(new SQLiteParameter("@ParentDirId") { Value = updateParams.ParentDirId });
            }

            sqlStatement.AppendLine(" WHERE [Id] = @Id;");
            sqlParams.Add(new SQLiteParameter("@Id") { Value = virtualDirectoryId });

            _DbContext.Database.ExecuteSqlCommand(sqlStatement.ToString(), sqlParams.ToArray());
        }

        public List<ExperimentVirtualDirectory> GetAllDirectories()
        {
            var allVDirEntities = _DbContext.Database.SqlQuery<ZennoLin.Internal.DbSchema.Entities.ExperimentVirtualDir>(
                "SELECT * FROM [ExperimentVirtualDir];").ToList();

            // Each entity row becomes one ExperimentVirtualDirectory, in the order the query
            // returns them.
            return allVDirEntities.ToList().Select(r => new ExperimentVirtualDirectory(r)).ToList();
        }

        public bool ExistsConcretePath(long concretePathId)
        {
            var prms = new SQLiteParameter[] {
                new SQLiteParameter("@Id") { Value = concretePathId }
            };

            // COUNT(*) comes back from SQLite as a 64-bit integer, so it is read as long.
            var count = _DbContext.Database.SqlQuery<long>("SELECT COUNT(*) FROM [ExperimentStoragePath] WHERE [Id] = @Id;", prms).FirstOrDefault();
            return count >= 1;
        }

        public bool ExistsConcretePathAndVirtualDirectory(long concretePathId, long virtualDirId)
        {
            var prms = new SQLiteParameter[] {
                new SQLiteParameter("@CId") { Value = concretePathId },
                new SQLiteParameter("@VId") { Value = virtualDirId }
            };

            // Adds the two counts into one number. With at most one row per Id, the sum is 2 only
            // when both rows exist, e.g. 1 + 1, and 1 or 0 when either is missing.
            var sqlStatement = "SELECT (SELECT COUNT(*) FROM [ExperimentStoragePath] WHERE [Id] = @CId) + " +
                "(SELECT COUNT(*) FROM [ExperimentVirtualDir] WHERE [Id] = @VId);".ToString();

            var count = _DbContext.Database.SqlQuery<long>(sqlStatement, prms).FirstOrDefault();
            return count >= 2;
        }

        public bool ExistsVirtualDirectory(long virtualDirectoryId)
        {
            var prms = new SQLiteParameter[] {
                new SQLiteParameter("@Id") { Value = virtualDirectoryId },
            };

            var count = _DbContext.Database.SqlQuery<long>("SELECT COUNT(*) FROM [ExperimentVirtualDir] WHERE [Id] = @Id;", prms).FirstOrDefault();
            return count >= 1;
        }
    }
}
