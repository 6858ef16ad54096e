/*
 * Plain entity classes that hold values only: experiment storage paths, virtual directories that
 * name a storage path and a parent directory, experiment signature records, and data-maintenance
 * settings and history.
 */
namespace ZennoLin.Internal.DbSchema.Entities
{
    using System;

    internal class ExperimentStoragePath
    {
        public long Id { get; set; }

        public string FullPath { get; set; }

        public string Description { get; set; }
    }

    internal class ExperimentVirtualDir
    {
        public long Id { get; set; }

        public string DirName { get; set; }

        /// <summary>
        /// Nullable, so a directory may have no parent.
        /// </summary>
        public long? ParentDirId { get; set; }

        /// <summary>
        /// Points to the ExperimentStoragePath the directory belongs to.
        /// </summary>
        public long ExperimentStoragePathId { get; set; }
    }

    internal class ExperimentSignatureRecordEntity
    {
        public long Id { get; set; }

        public string ExperimentId { get; set; }

        public long UserId { get; set; }

        public string UserDisplayName { get; set; }

        public string SignatureName { get; set; }

        public DateTime UtcTimestamp { get; set; }

        public string Comments { get; set; }
    }

    /// <summary>
    /// A name-value pair; unlike the other classes here it has no Id property.
    /// </summary>
    internal class DataMaintenanceSetting
    {
        public string ItemName { get; set; }

        public string ItemValue { get; set; }
    }

    internal class DataMaintenanceHistory
    {
        public long Id { get; set; }

        public string Username { get; set; }

        public string UserFullName { get; set; }

        public DateTime UtcTimestamp { get; set; }

        public int ActivityId { get; set; }

        public string RecordMetadata { get; set; }
    }
}
