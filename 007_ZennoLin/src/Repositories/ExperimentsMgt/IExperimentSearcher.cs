/*
 * Lists undeleted experiments together with their file name and concrete path id; disposable.
 */
using System;
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    public interface IExperimentSearcher : IDisposable
    {
        List<ExperimentSearchResultForFileNameAndConcretePathId> GetAllUndeletedExperimentsInfoWithFileNameAndConcreteId();
    }
}
