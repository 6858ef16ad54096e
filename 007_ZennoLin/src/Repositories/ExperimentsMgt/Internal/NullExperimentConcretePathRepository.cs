/*
 * A no-op IExperimentConcretePathRepository. Writes and Dispose do nothing, AddNewPath and GetPath
 * return null, and GetAllPaths returns a new empty list, so callers must handle null results.
 */
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal;

internal class NullExperimentConcretePathRepository : IExperimentConcretePathRepository
{
    public void Dispose()
    {
    }

    public ExperimentConcretePath AddNewPath(string fullPath, string description)
    {
        return null;
    }

    public void DeletePath(long pathId)
    {
    }

    public void UpdatePathDescription(long pathId, string description)
    {
    }

    public List<ExperimentConcretePath> GetAllPaths()
    {
        return new List<ExperimentConcretePath>();
    }

    public ExperimentConcretePath GetPath(long pathId)
    {
        return null;
    }
}
