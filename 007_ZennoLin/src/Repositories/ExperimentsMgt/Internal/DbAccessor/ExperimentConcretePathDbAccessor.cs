/*
 * Wraps raw SQL against the ExperimentStoragePath table for one AppDbContext: insert, delete,
 * description update, listing, lookup by id, and existence checks by id or by path. Each row read
 * back is mapped into an ExperimentConcretePath before it leaves the class, so callers never see
 * the entity type. Nothing here locks or opens transactions, and each method issues its own
 * command on the shared context.
 */
using ZennoLin.Internal.DbContxt;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor;

internal class ExperimentConcretePathDbAccessor
{
    private readonly AppDbContext _DbContext;

    public ExperimentConcretePathDbAccessor(AppDbContext dbContext)
    {
        _DbContext = dbContext;
    }

    /// <summary>
    /// The insert and the read-back run as one batched command. last_insert_rowid() gives the id
    /// SQLite assigned on this connection, so the returned object carries the new Id without a
    /// second round trip.
    /// </summary>
    public ExperimentConcretePath AddNewPath(string fullPath, string description)
    {
        var cmdParams = new[]
        {
            new SQLiteParameter("@FullPath") {Value = fullPath},
            new SQLiteParameter("@Description") {Value = description},
        };

        var returnObject = _DbContext.Database.SqlQuery<ExperimentStoragePath>(
                "INSERT INTO [ExperimentStoragePath] " +
                "      ([FullPath], [Description]) " +
                "VALUES(@FullPath,  @Description);" +
                "SELECT * FROM [ExperimentStoragePath] WHERE [Id] = (SELECT last_insert_rowid());", cmdParams)
            .FirstOrDefault();

        return new ExperimentConcretePath(returnObject);
    }

    public void DeletePath(long pathId)
    {
        var cmdParams = new[]
        {
            new SQLiteParameter("@Id") {Value = pathId},
        };

        _DbContext.Database.ExecuteSqlCommand(
            "DELETE FROM [ExperimentStoragePath] WHERE [Id] = @Id;", cmdParams);
    }

    public void UpdatePathDescription(long pathId, string description)
    {
        var cmdParams = new[]
        {
            new SQLiteParameter("@Id") {Value = pathId},
            new SQLiteParameter("@Description") {Value = description},
        };

        _DbContext.Database.ExecuteSqlCommand(
            "UPDATE [ExperimentStoragePath] SET [Description] = @Description WHERE [Id] = @Id;",
            cmdParams);
    }


    /// <summary>
    /// ToList materialises the raw query before mapping, so the projection into
    /// ExperimentConcretePath runs in memory. An empty table yields an empty list.
    /// </summary>
    public List<ExperimentConcretePath> GetAllPaths()
    {
        return _DbContext.Database
            .SqlQuery<ExperimentStoragePath>("SELECT * FROM [ExperimentStoragePath];")
            .ToList().Select(item => new ExperimentConcretePath(item)).ToList();
    }

    /// <summary>
    /// Returns null rather than throwing when no row has the id.
    /// </summary>
    public ExperimentConcretePath GetPath(long pathId)
    {
        var cmdParams = new[]
        {
            new SQLiteParameter("@pathId") {Value = pathId},
        };

        var resultSet = _DbContext.Database
            .SqlQuery<ExperimentStoragePath>("SELECT * FROM [ExperimentStoragePath] WHERE [Id] = @pathId;", cmdParams)
            .ToList();

        if (!resultSet.Any())
        {
            return null;
        }

        return new ExperimentConcretePath(resultSet[0]);
    }


    internal bool ExistsPath(long pathId)
    {
        var cmdParams = new[]
        {
            new SQLiteParameter("@Id") {Value = pathId}
        };

        return _DbContext.Database
            .SqlQuery<ExperimentStoragePath>("SELECT * FROM [ExperimentStoragePath] WHERE [Id] = @Id;",
                cmdParams).Any();
    }

    /// <summary>
    /// The argument is trimmed and compared with SQLite's NOCASE collation, so " c:\Data " matches
    /// a stored "C:\data". The stored value itself is not trimmed, and a null argument throws
    /// before any query runs.
    /// </summary>
    internal bool ExistsPath(string fullPath)
    {
        var cmdParams = new[]
        {
            new SQLiteParameter("@FullPath") {Value = fullPath.Trim()}
        };

        return _DbContext.Database
            .SqlQuery<ExperimentStoragePath>(
                "SELECT * FROM [ExperimentStoragePath] WHERE [FullPath] = @FullPath COLLATE NOCASE;",
                cmdParams).Any();
    }
}
