/*
 * Manages concrete experiment storage paths addressed by long ids: adding one with a description,
 * deleting, updating the description, and reading one or all.
 */
using System;
using System.Collections.Generic;
using ZennoLin.Internal.DbContxt;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    public interface IExperimentConcretePathRepository : IDisposable
    {
        ExperimentConcretePath AddNewPath(string fullPath, string description);

        void DeletePath(long pathId);

        void UpdatePathDescription(long pathId, string description);

        List<ExperimentConcretePath> GetAllPaths();

        ExperimentConcretePath GetPath(long pathId);
    }
}
