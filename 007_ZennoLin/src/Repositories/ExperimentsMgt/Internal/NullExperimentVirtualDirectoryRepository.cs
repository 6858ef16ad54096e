/*
 * An empty IExperimentVirtualDirectoryRepository. AddVirtualDirectory returns null without
 * checking its arguments, delete, update and Dispose do nothing, and GetAllDirectories returns a
 * new empty list.
 */
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal;

internal class NullExperimentVirtualDirectoryRepository : IExperimentVirtualDirectoryRepository
{
    public void Dispose()
    {
    }

    public ExperimentVirtualDirectory AddVirtualDirectory(string dirName, long? parentVirtualDirId, long concreteDirId)
    {
        return null;
    }

    public void DeleteVirtualDirectory(long virtualDirectoryId)
    {
    }

    public void UpdateVirtualDirectory(long virtualDirectoryId, UpdateVirtualDirectoryParameters updateParams)
    {
    }

    public List<ExperimentVirtualDirectory> GetAllDirectories()
    {
        return new List<ExperimentVirtualDirectory>();
    }
}
