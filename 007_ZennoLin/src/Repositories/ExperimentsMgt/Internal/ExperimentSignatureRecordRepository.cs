/*
 * Stores signature records for experiments and updates each experiment's signature state, using
 * two accessors built over the base DbContext. The record methods key experiments by the Guid
 * formatted with "N" (32 hex digits with no hyphens), while UpdateSignatureState passes the Guid
 * itself. Every call runs under DbSyncLock.Locker, and any failure is logged at Fatal level and
 * rethrown as the exception SQLiteExceptionUtils.ToDatabaseAccessException builds.
 */
using System;
using System.Collections.Generic;

using log4net;
using ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor;
using ZennoLin.Repositories.Internal;
using ZennoLin.Internal.Utils;
using ZennoLin;
using CTG_Entities;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal
{
    public class ExperimentSignatureRecordRepository : RepositoryBase, IExperimentSignatureRecordRepository
    {
        /// <summary>
        /// Both accessors are created in the constructor over the same DbContext, so records and
        /// state go through one context.
        /// </summary>
        private readonly ExperimentSignatureRecordDBAccessor _signRecordDbAccessor;
        private readonly ExperimentSignatureStateDbAccessor _signStateDbAccessor;
        
        public ExperimentSignatureRecordRepository()
            : this(false)
        {
        }

        public ExperimentSignatureRecordRepository(bool useTestDb)
            : base(useTestDb)
        {
            _signRecordDbAccessor = new ExperimentSignatureRecordDBAccessor(DbContext);
            _signStateDbAccessor = new ExperimentSignatureStateDbAccessor(DbContext);
        }
        
        public ExperimentSignatureRecord AddNewRecord(Guid experimentId, User user, string signatureName, string comments, DateTime datetime)
        {
            try
            {
               lock (DbSyncLock.Locker)
               {
                   // From User only the id and display name are stored. The time is converted to
                   // UTC first, so a Local or Unspecified DateTime is shifted by the machine's
                   // offset before it is saved.
                   return _signRecordDbAccessor.AddNewRecord(experimentId.ToString("N"), user.UserId, user.DisplayName, signatureName, comments, datetime.ToUniversalTime());
               }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public void ClearRecords(Guid experimentId)
        {
            try
            {
                lock(DbSyncLock.Locker)
                {
                    // Removes the experiment's records by the same "N" key that AddNewRecord
                    // stores, so the two formats must stay the same.
                    _signRecordDbAccessor.ClearRecords(experimentId.ToString("N"));
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public List<ExperimentSignatureRecord> GetAllRecords(Guid experimentId)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _signRecordDbAccessor.GetAllRecords(experimentId.ToString("N"));
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Returns the same context that both accessors were built with.
        /// </summary>
        public ZennoLin.Internal.DbContxt.AppDbContext GetDbContext()
        {
            return DbContext;
        }

        /// <summary>
        /// This overload takes no id and returns the records of all experiments.
        /// </summary>
        public List<ExperimentSignatureRecord> GetAllRecords()
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _signRecordDbAccessor.GetAllRecords();
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// isValidated and retentionPeriod go to the state accessor unchanged; this class applies
        /// no range check to the period.
        /// </summary>
        public void UpdateSignatureState(Guid experimentId, bool isValidated, int retentionPeriod)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    _signStateDbAccessor.UpdateSignatureState(experimentId, isValidated, retentionPeriod);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentSignatureRecordRepository));

    }
}
