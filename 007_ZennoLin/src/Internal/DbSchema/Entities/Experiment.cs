/*
 * Two IExperiment entity shapes. Experiment is a stored experiment row with foreign keys to its
 * virtual directory, storage path, template experiment, and creating and last-modifying users.
 * ActiveExperimentAuditSession carries most of the same columns plus a temporary audit table name
 * and new and saved flags, and has no navigation properties. Most properties have internal
 * setters, so only this assembly can change them; the session's three extra properties are
 * publicly settable.
 */
namespace ZennoLin.Internal.DbSchema.Entities
{
    using CTG_Entities;
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    internal class ActiveExperimentAuditSession : IExperiment
    {
        public string Id { get; internal set; }

        public string Name { get; internal set; }

        public string FileName { get; internal set; }

        public string Description { get; internal set; }

        /// <summary>
        /// Nullable, so a session may have no storage path or virtual directory.
        /// </summary>
        public long? ConcretePathId { get; internal set; }

        public long? VirtualDirId { get; internal set; }

        public string TemplateId { get; internal set; }

        public string Checksum { get; internal set; }

        public Int32 RetentionPeriod { get; internal set; }

        public Boolean Validated { get; internal set; }

        public Int64 CreaterUserId { get; internal set; }

        public Int64 LastModifierUserId { get; internal set; }

        public DateTime UtcTimestampCreation { get; internal set; }

        public DateTime UtcTimestampLastModified { get; internal set; }

        public string TempAuditHistoryTable { get; set; }

        public bool IsNew { get; set; }

        public bool IsSaved { get; set; }

    }

    internal class Experiment : IExperiment
    {
        public string Id { get; internal set; }

        public string Name { get; internal set; }

        public string FileName { get; internal set; }

        public string Description { get; internal set; }

        public long? ConcretePathId { get; internal set; }

        public long? VirtualDirId { get; internal set; }

        public string TemplateId { get; internal set; }

        public string AuditHistoryTable { get; internal set; }

        public string Checksum { get; internal set; }

        public bool IsDeleted { get; internal set; }

        public Int32 RetentionPeriod { get; internal set; }

        public Boolean Validated { get; internal set; }

        public Int64 CreaterUserId { get; internal set; }

        public Int64 LastModifierUserId { get; internal set; }

        public DateTime UtcTimestampCreation { get; internal set; }

        public DateTime UtcTimestampLastModified { get; internal set; }

        /// <summary>
        /// The nullable id makes this relation optional.
        /// </summary>
        [ForeignKey(nameof(VirtualDirId))]
        public virtual ExperimentVirtualDir VirtualDir { get; internal set; }

        [ForeignKey(nameof(ConcretePathId))]
        public virtual ExperimentStoragePath ConcretePath { get; internal set; }

        /// <summary>
        /// Self-reference: the template is another Experiment whose string Id equals TemplateId.
        /// </summary>
        [ForeignKey(nameof(TemplateId))]
        public virtual Experiment Template { get; internal set; }

        /// <summary>
        /// CreaterUserId does not follow EF's navigation-name-plus-Id convention, so these
        /// attributes are what bind the two User navigations to their ids.
        /// </summary>
        [ForeignKey(nameof(CreaterUserId))]
        public virtual User Creater { get; internal set; }

        [ForeignKey(nameof(LastModifierUserId))]
        public virtual User LastModifier { get; internal set; }

    }
}
