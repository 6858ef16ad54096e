/*
 * Writes an experiment's validation flag and retention period in one UPDATE on the Experiment row,
 * matched by the id's ToDbIdString form. An id with no row changes nothing and raises no error.
 */
using System;
using System.Data.SQLite;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Utils;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor;

class ExperimentSignatureStateDbAccessor
{
    private readonly AppDbContext _dbContext;

    public ExperimentSignatureStateDbAccessor(AppDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// retentionPeriod is stored as given, with no range check here.
    /// </summary>
    public void UpdateSignatureState(Guid experimentId, bool isValidated, int retentionPeriod)
    {
        object[] sqlParams =
        {
            new SQLiteParameter("@Validated") {Value = isValidated},
            new SQLiteParameter("@RetentionPeriod") {Value = retentionPeriod},
            new SQLiteParameter("@Id") {Value = experimentId.ToDbIdString()}
        };
        var sqlUpdate = "UPDATE [Experiment] " +
                        "SET [Validated] = @Validated, [RetentionPeriod] = @RetentionPeriod " +
                        "WHERE [Id] = @Id;";

        _dbContext.Database.ExecuteSqlCommand(sqlUpdate, sqlParams);
    }
}
