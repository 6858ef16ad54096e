using System;
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    /// <summary>
    /// Every virtual directory belongs to a concrete directory. A null parent means it sits at the
    /// root level.
    /// </summary>
    public interface IExperimentVirtualDirectoryRepository : IDisposable
    {
        ExperimentVirtualDirectory AddVirtualDirectory(string dirName, long? parentVirtualDirId, long concreteDirId);

        void DeleteVirtualDirectory(long virtualDirectoryId);

        void UpdateVirtualDirectory(long virtualDirectoryId, UpdateVirtualDirectoryParameters updateParams);

        /// <summary>
        /// Loads all virtual directories including root, for performance, they are loaded as untracked.
        /// </summary>
        /// <returns></returns>
        List<ExperimentVirtualDirectory> GetAllDirectories();
    }
}
