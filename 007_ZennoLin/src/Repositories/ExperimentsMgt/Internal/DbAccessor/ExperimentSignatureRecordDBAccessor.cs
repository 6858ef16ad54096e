/*
 * Reads and writes rows of the ExperimentSignatureRecord table through raw SQL on a shared
 * AppDbContext. It can append one record, delete all records of an experiment, and list the
 * records for one experiment or for all. Each SQL text sits in a constant beside the method that
 * uses it, and each entity read back is wrapped in an ExperimentSignatureRecord before it is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SQLite;
using System.Linq;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor;

class ExperimentSignatureRecordDBAccessor
{
    private readonly AppDbContext _dbContext;

    public ExperimentSignatureRecordDBAccessor(AppDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    private const string SqlInsertTemplate =
        "INSERT INTO [ExperimentSignatureRecord] ([ExperimentId], [UserId], [SignatureName], [UtcTimestamp], [Comments], [UserDisplayName]) " +
        "VALUES(@ExperimentId, @UserId, @SignatureName, @UtcTimestamp, @Comments, @UserDisplayName); " +
        "SELECT * FROM [ExperimentSignatureRecord] WHERE [Id] = (SELECT last_insert_rowid());";

    /// <summary>
    /// The insert and a SELECT on last_insert_rowid() go in one command, so the returned record
    /// carries the database-assigned Id. dateTime is stored as given, with no conversion to UTC.
    /// </summary>
    public ExperimentSignatureRecord AddNewRecord(string experimentId, long userId, string userDisplayName,
        string signatureName,string comments, DateTime dateTime)
    {
        object[] sqlParams =
        {
            new SQLiteParameter("@ExperimentId") {Value = experimentId},
            new SQLiteParameter("@UserId") {Value = userId},
            new SQLiteParameter("@SignatureName") {Value = signatureName},
            new SQLiteParameter("@UtcTimestamp") {Value = dateTime},
            new SQLiteParameter("@Comments") {Value = comments},
            new SQLiteParameter("@UserDisplayName") {Value = userDisplayName},
        };

        var result = _dbContext.Database.SqlQuery<ExperimentSignatureRecordEntity>(SqlInsertTemplate, sqlParams);

        return new ExperimentSignatureRecord(result.FirstOrDefault());
    }

    private const string SqlRemoveExperimentRecords =
        "DELETE FROM [ExperimentSignatureRecord] WHERE [ExperimentId] = @ExperimentId;";

    public void ClearRecords(string experimentId)
    {
        object[] sqlParams =
        {
            new SQLiteParameter("@ExperimentId") {Value = experimentId}
        };

        _dbContext.Database.ExecuteSqlCommand(SqlRemoveExperimentRecords, sqlParams);
    }

    private const string SqlSelectTemplate =
        "SELECT * FROM [ExperimentSignatureRecord] WHERE [ExperimentId] = @ExperimentId;";

    /// <summary>
    /// The experiment id is bound exactly as the caller passes it. An experiment with no matching
    /// rows gives an empty list.
    /// </summary>
    public List<ExperimentSignatureRecord> GetAllRecords(string experimentId)
    {
        object[] sqlParams =
        {
            new SQLiteParameter("@ExperimentId") {Value = experimentId}
        };

        var result = _dbContext.Database.SqlQuery<ExperimentSignatureRecordEntity>(SqlSelectTemplate, sqlParams);

        return result
            .ToList()
            .Select((i) => new ExperimentSignatureRecord(i))
            .ToList();
    }

    private const string SqlSelectAllTemplate =
        "SELECT * FROM [ExperimentSignatureRecord];";

    /// <summary>
    /// Unlike the filtered overload, this maps straight off the query without an intermediate
    /// ToList. Both overloads return rows in no order that the SQL fixes.
    /// </summary>
    public List<ExperimentSignatureRecord> GetAllRecords()
    {
        var result = _dbContext.Database.SqlQuery<ExperimentSignatureRecordEntity>(SqlSelectAllTemplate);

        return result
            .Select((i) => new ExperimentSignatureRecord(i))
            .ToList();
    }
}
