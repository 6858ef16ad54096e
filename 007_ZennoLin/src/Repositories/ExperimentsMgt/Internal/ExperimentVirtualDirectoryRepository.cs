/*
 * Repository for virtual directories. It first checks its arguments and the rows they refer to,
 * then delegates to an ExperimentVirtualDirectoryDbAccessor built on the base class's DbContext.
 * Every database touch, existence checks included, runs inside lock (DbSyncLock.Locker),
 * serialised with any other code that takes the same lock. Failures from the accessor calls are
 * logged at fatal level and rethrown as the exception built by
 * SQLiteExceptionUtils.ToDatabaseAccessException. Validation failures are thrown outside the try
 * blocks and reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using ZennoLin.Internal.Utils;
using ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor;
using ZennoLin.Repositories.Internal;
using log4net;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal;

internal class ExperimentVirtualDirectoryRepository : RepositoryBase, IExperimentVirtualDirectoryRepository
{
    private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentVirtualDirectoryRepository));
    private readonly ExperimentVirtualDirectoryDbAccessor _DbAccessor;

    /// <summary>
    /// Uses the non-test database.
    /// </summary>
    public ExperimentVirtualDirectoryRepository() : this(false)
    {
    }

    public ExperimentVirtualDirectoryRepository(bool useTestDb)
        : base(useTestDb)
    {
        _DbAccessor = new ExperimentVirtualDirectoryDbAccessor(DbContext);
    }

    /// <summary>
    /// A null, empty or whitespace-only name is rejected with ArgumentNullException. With no
    /// parent, only the concrete path must exist. With a parent, one combined check requires both
    /// the concrete path and the parent directory to exist.
    /// </summary>
    public ExperimentVirtualDirectory AddVirtualDirectory(string dirName, long? parentVirtualDirId, long concreteDirId)
    {
        if (string.IsNullOrWhiteSpace(dirName))
        {
            throw new ArgumentNullException(nameof(dirName));
        }

        if (!parentVirtualDirId.HasValue)
        {
            ThrowExceptionIfDoesNotExistConcretePath(concreteDirId);
        }
        else
        {
            ThrowExceptionIfDoesNotExistConcretePathOrVirtualDirectory(concreteDirId, parentVirtualDirId.Value);
        }

        try
        {
            lock (DbSyncLock.Locker)
            {
                return _DbAccessor.AddVirtualDirectory(dirName, parentVirtualDirId, concreteDirId);
            }
        }
        catch (Exception e)
        {
            _Logger.FatalFormat("IsDbException: {0}, ex: {1}",SQLiteExceptionUtils.IsDbException(e),e);
            throw SQLiteExceptionUtils.ToDatabaseAccessException(e);
        }
    }

    /// <summary>
    /// There is no existence check here; the id goes straight to the accessor.
    /// </summary>
    public void DeleteVirtualDirectory(long virtualDirectoryId)
    {
        try
        {
            lock (DbSyncLock.Locker)
            {
                _DbAccessor.DeleteVirtualDirectory(virtualDirectoryId);
            }
        }
        catch (Exception e)
        {
            _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(e), e);
            throw SQLiteExceptionUtils.ToDatabaseAccessException(e);
        }
    }

    /// <summary>
    /// The target directory must exist in every case. Further checks depend on which fields are
    /// flagged. Both flags with a non-null parent use the combined check. The concrete-path flag
    /// alone, or both flags with a null parent, check only the concrete path. The parent flag alone
    /// checks the parent only when it is non-null, so a null parent passes with no lookup.
    /// </summary>
    public void UpdateVirtualDirectory(long virtualDirectoryId, UpdateVirtualDirectoryParameters updateParams)
    {
        if ((updateParams == null) || updateParams.IsEmpty)
        {
            throw new ArgumentNullException(nameof(updateParams));
        }

        ThrowExceptionIfDoesNotExistVirtualDirectory(virtualDirectoryId);

        if (updateParams.Is2UpdateConcretePathId && updateParams.Is2UpdateParentDirId && updateParams.ParentDirId != null)
        {
            ThrowExceptionIfDoesNotExistConcretePathOrVirtualDirectory(updateParams.ConcretePathId,
                updateParams.ParentDirId.Value);
        }
        else
        {
            if (updateParams.Is2UpdateConcretePathId)
            {
                ThrowExceptionIfDoesNotExistConcretePath(updateParams.ConcretePathId);
            }
            else if (updateParams.Is2UpdateParentDirId)
            {
                if (updateParams.ParentDirId != null)
                {
                    ThrowExceptionIfDoesNotExistVirtualDirectory(updateParams.ParentDirId.Value);
                }
            }
        }

        try
        {
            lock (DbSyncLock.Locker)
            {
                _DbAccessor.UpdateVirtualDirectory(virtualDirectoryId, updateParams);
            }
        }
        catch (Exception e)
        {
            _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(e), e);
            throw SQLiteExceptionUtils.ToDatabaseAccessException(e);
        }
    }

    public List<ExperimentVirtualDirectory> GetAllDirectories()
    {
        try
        {
            lock (DbSyncLock.Locker)
            {
                return _DbAccessor.GetAllDirectories();
            }
        }
        catch (Exception e)
        {
            _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(e), e);
            throw SQLiteExceptionUtils.ToDatabaseAccessException(e);
        }
    }

    /// <summary>
    /// The lock covers only the lookup, and the exception is thrown after the lock is released. A
    /// database error raised here is not wrapped by SQLiteExceptionUtils.
    /// </summary>
    private void ThrowExceptionIfDoesNotExistConcretePath(long concreteDirId)
    {
        bool result = false;
        lock (DbSyncLock.Locker)
        {
            result = _DbAccessor.ExistsConcretePath(concreteDirId);
        }

        if (!result)
        {
            throw new InvalidOperationException(string.Format("There is not concrete path existing which id is: {0}.",
                concreteDirId));
        }
    }

    private void ThrowExceptionIfDoesNotExistVirtualDirectory(long virtualDirectoryId)
    {
        bool result = false;
        lock (DbSyncLock.Locker)
        {
            result = _DbAccessor.ExistsVirtualDirectory(virtualDirectoryId);
        }

        if (!result)
        {
            throw new InvalidOperationException(string.Format("The update target(id: {0}) virtual directory does not exist.", virtualDirectoryId));
        }
    }

    /// <summary>
    /// One query covers both ids, so the message names both even when only one of them is missing.
    /// </summary>
    private void ThrowExceptionIfDoesNotExistConcretePathOrVirtualDirectory(long concreteDirId, long virtualDirectoryId)
    {
        bool result = false;
        lock (DbSyncLock.Locker)
        {
            result = _DbAccessor.ExistsConcretePathAndVirtualDirectory(concreteDirId, virtualDirectoryId);
        }

        if (!result)
        {
            throw new InvalidOperationException(string.Format("There is not concrete path existing which id is: {0}.\r\n" + "There is not virtual directory which id is : {1}.", concreteDirId, virtualDirectoryId));
        }
    }
}
