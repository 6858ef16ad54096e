using ZennoLin.Repositories.ExperimentsMgt;
using ZennoLin.Repositories.ExperimentsMgt.Internal;
using System;

namespace ZennoLin.Repositories
{
    /// <summary>
    /// The purpose of this facade is to provide testable DataAccess instances.
    /// </summary>
    /// <since>3.1.0</since>
    public static class TestFacadeForUpperLayer
    {
        /// <summary>
        /// Create an instance of <see cref="ExperimentConcretePath" />.
        /// </summary>
        /// <param name="id">The value to be assigned to property <see cref="ExperimentConcretePath.Id" />.</param>
        /// <param name="fullPath">The value to be assigned to property <see cref="ExperimentConcretePath.FullPath" />.</param>
        /// <param name="description">The value to be assigned to property <see cref="ExperimentConcretePath.Description" />.</param>
        /// <returns>The created instance of ExperimentConcretePath.</returns>
        /// <exception cref="ArgumentException">Thrown when parameter <paramref name="fullPath"/> is either
        /// or only consists of white-spaces.</exception>
        /// <exception cref="ArgumentNullException">Thrown when parameter <paramref name="fullPath"/>
        /// is set to null.</exception>
        /// <since>9.6.0.0</since>
        public static ExperimentConcretePath CreateExperimentConcretePath(long id, string fullPath, string description)
        {
            return new ExperimentConcretePath(id, fullPath, description);
        }

        /// <summary>
        /// Create an instance of <see cref="ExperimentVirtualDirectory" /> with specified property values.
        /// </summary>
        /// <param name="id">Primary key of entity <see cref="ZennoLin.Internal.DbSchema.Entities.ExperimentVirtualDir"/>.</param>
        /// <param name="dirName">Name of the directory.</param>
        /// <param name="parentDirId">Identifier of the parent directory of this virtual directory. Set to 0 if this
        /// virtual directory is a root directory.</param>
        /// <param name="concreteDirId">Identifier of the actual disk directory associated with this virtual directory.</param>
        /// <returns>The created ExperimentVirtualDirectory instance.</returns>
        /// <since>9.6.0.0</since>
        public static ExperimentVirtualDirectory CreateExperimentVirtualDirectory(
            long id,
            string dirName,
            long? parentDirId,
            long concreteDirId)
        {
            return new ExperimentVirtualDirectory(new ZennoLin.Internal.DbSchema.Entities.ExperimentVirtualDir()
            {
                Id = id,
                DirName = dirName,
                ParentDirId = parentDirId,
                ExperimentStoragePathId = concreteDirId,
            });
        }

        /// <summary>
        /// Create an instance of <see cref="ExperimentDigest" /> with specified property values.
        /// </summary>
        /// <param name="experimentId">The value to be assigned to property <see cref="ExperimentId"/></param>
        /// <param name="experimentName">The value to be assigned to property <see cref="Name"/></param>
        /// <param name="fileName">The value to be assigned to property <see cref="FileName"/></param>
        /// <param name="expeirmentConcretePathId">The value to be assigned to property <see cref="ExperimentConcretePathId"/></param>
        /// <param name="experimentVirtualDirectoryId">The value to be assigned to property <see cref="ExperimentVirtualDirectoryId"/></param>
        /// <param name="isDeleted">The value to be assigned to property <see cref="IsDeleted"/></param>
        /// <param name="experimentTemplateId">The value to be assigned to property <see cref="ExperimentTemplateId"/></param>
        /// <param name="description">The value to be assigned to property <see cref="Description"/></param>
        /// <param name="utcDataTimeCreated">The value to be assigned to property <see cref="UtcDateTimeCreated"/></param>
        /// <param name="utcDateTimeModified">The value to be assigned to property <see cref="UtcDateTimeModified"/></param>
        /// <param name="creatorUsername">The value to be assigned to property <see cref="CreatorUsername"/></param>
        /// <param name="modifierUsername">The value to be assigned to property <see cref="ModifierUsername"/></param>
        /// <returns>An created instance of ExperimentDigest.</returns>
        /// <since>9.6.0.0</since>
        public static ExperimentDigest CreateExperimentDigest(
            Guid experimentId,
            string experimentName,
            string fileName,
            long expeirmentConcretePathId,
            long? experimentVirtualDirectoryId,
            bool isDeleted,
            Guid? experimentTemplateId,
            string description,
            DateTime utcDataTimeCreated,
            DateTime utcDateTimeModified,
            string creatorUsername,
            string modifierUsername)
        {
            return new ExperimentDigest
            {
                ExperimentId = experimentId,
                Name = experimentName,
                FileName = fileName,
                ExperimentConcretePathId = expeirmentConcretePathId,
                ExperimentVirtualDirectoryId = experimentVirtualDirectoryId,
                IsDeleted = isDeleted,
                ExperimentTemplateId = experimentTemplateId,
                Description = description,
                UtcDateTimeCreated = utcDataTimeCreated,
                UtcDateTimeModified = utcDateTimeModified,
                CreatorUsername = creatorUsername,
                ModifierUsername = modifierUsername
            };
        }
    }
}
