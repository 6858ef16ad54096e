/*
 * Implements IExperimentSearcher without touching a database: each search returns a new empty
 * list, and Dispose does nothing.
 */
using ZennoLin;
using ZennoLin.Repositories.ExperimentsMgt.Internal;
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal
{
    internal class NullExperimentSearcher : IExperimentSearcher
    {
        public List<ExperimentSearchResultForFileNameAndConcretePathId> GetAllUndeletedExperimentsInfoWithFileNameAndConcreteId()
        {
            return new List<ExperimentSearchResultForFileNameAndConcretePathId>();
        }

        public void Dispose()
        {
        }
    }
}
