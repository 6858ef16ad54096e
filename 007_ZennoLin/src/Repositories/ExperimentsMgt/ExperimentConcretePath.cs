using System;
using ZennoLin.Internal.DbSchema.Entities;
using ZennoLin.Repositories.Internal;
using ZennoLin.Repositories.ExperimentsMgt.Internal.Utils;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    /// <summary>
    /// Represents experiment concrete root path.
    /// </summary>
    public class ExperimentConcretePath
    {
        /// <summary>
        /// Extension of an experiment 
        /// </summary>
        private const int ExtensionLength = 10;

        /// <summary>
        /// In realistic, an experiment file name is always GUID without extension or dash, that is: 32
        /// </summary>
        private const int ExpeirmentFileNameLenghtWithoutExtension = 32;

        /// <summary>
        /// Creates an instance from a database entity.
        /// </summary>
        /// <param name="dbEntity"></param>
        internal ExperimentConcretePath(ExperimentStoragePath dbEntity)
        {
            // Wraps an entity already loaded, without checking the path again.
            DbEntity = dbEntity;
        }

        /// <summary>
        /// If MAX_PATH = 260 bytes
        /// c:\xxx: 7bytes
        /// Must always append a backslash: 1 bytes
        /// Guid: 36 bytes
        /// Encryption extension: 10 bytes
        /// Along Path: 260 - 7 - 1 - 36 - 10 = 206 bytes
        /// </summary>
        internal ExperimentConcretePath(long id, string fullPath, string description)
        {
            // Every failure, including a blank path, is raised as PathInvalidException, so callers
            // catch a single type.
            if (string.IsNullOrWhiteSpace(fullPath))
            {
                throw new PathInvalidException(new ArgumentNullException("fullPath"));
            }

            // Validate local path
            try
            {
                // 32 + 10 = 42 characters are set aside for the file name, so the path itself must
                // leave that much room.
                PathValidator.ValidateLocalPath(fullPath, ExpeirmentFileNameLenghtWithoutExtension + ExtensionLength);
            }
            catch (Exception ex)
            {
                throw new PathInvalidException(ex);
            }

            DbEntity = new ExperimentStoragePath { Id = id, FullPath = fullPath, Description = description };
        }

        /// <summary>
        /// PK in practice will be generated and handled by EF when we are going to save <see cref="DbEntity"/>
        /// </summary>
        public long Id { get { return DbEntity.Id; } }

        /// <summary>
        /// Full path
        /// </summary>
        public string FullPath { get { return DbEntity.FullPath; } }

        public string Description { get { return DbEntity.Description; } }

        /// <summary>
        /// Database entity to hold experiment experiment concrete path.
        /// </summary>
        private ExperimentStoragePath DbEntity { get; set; }
    }
}
