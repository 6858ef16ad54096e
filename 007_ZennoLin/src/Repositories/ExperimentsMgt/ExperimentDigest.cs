/*
 * Read-only snapshot of one stored experiment: its identity, file name, location ids, template
 * link, creation and modification data, checksum, retention and validation state. All setters are
 * internal, so only this assembly fills an instance and outside callers can only read it.
 */
using System;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    /// <summary>
    /// Represents some properties of an Experiment, defined in experiment template.
    /// </summary>
    public class ExperimentDigest
    {
        public Guid ExperimentId { get; internal set; }
        
        public string Name { get; internal set; }
        
        public string FileName { get; internal set; }

        public long? ExperimentConcretePathId { get; internal set; }
        
        public long? ExperimentVirtualDirectoryId { get; internal set; }

        public bool IsDeleted { get; internal set; }
        
        public Guid? ExperimentTemplateId { get; internal set; }
        
        public string Description { get; internal set; }
        
        /// <summary>
        /// Both timestamps are UTC, unlike ExperimentSignatureRecord.DateTime, which is converted
        /// to local time when it is read.
        /// </summary>
        public DateTime UtcDateTimeCreated { get; internal set; }

        public DateTime UtcDateTimeModified { get; internal set; }
        
        public string CreatorUsername { get; internal set; }
        
        public string ModifierUsername { get; internal set; }
        
        public string Checksum { get; internal set; }
        
        public int RetentionPeriod { get; internal set; }
        
        public bool Validated { get; internal set; }
    }
}
