/*
 * Returns FileName and ConcretePathId for every experiment whose IsDeleted is 0.
 */
using System.Collections.Generic;
using System.Linq;
using ZennoLin.Internal.DbContxt;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor
{
    internal class ExperimentSearcherDbAccessor
    {
        private readonly AppDbContext _DbContext;

        public ExperimentSearcherDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        public List<ExperimentSearchResultForFileNameAndConcretePathId> GetAllUndeletedExperimentFileNameAndConcreteId()
        {
            // The aliases match the result type's property names, because SqlQuery maps columns to
            // properties by name. No other columns are read.
            var sqlStatement = "SELECT [FileName] AS FileName, [ConcretePathId] AS ExperimentConcretePathId FROM [Experiment] " +
                               "WHERE [IsDeleted] = 0 ";

            var result = _DbContext.Database.SqlQuery<ExperimentSearchResultForFileNameAndConcretePathId>(sqlStatement).ToList();
            return result;
        }
    }
}
