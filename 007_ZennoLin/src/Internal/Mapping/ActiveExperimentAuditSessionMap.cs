/*
 * Entity Framework fluent configuration that maps ActiveExperimentAuditSession onto the
 * ActiveExperimentAuditSession table, fixing each column's name, its length limit and whether it
 * may be null. Its columns largely repeat those of the Experiment mapping, plus the IsNew and
 * IsSaved flags and a TempAuditHistoryTable name. Once this class is registered with the model
 * builder, any change here changes the schema that Entity Framework expects.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class ActiveExperimentAuditSessionMap : EntityTypeConfiguration<ActiveExperimentAuditSession>
    {
        public ActiveExperimentAuditSessionMap()
        {
            // Properties
            // Table & Column Mappings
            this.ToTable("ActiveExperimentAuditSession");
            this.HasKey(p => p.Id);
            // The database does not generate this key, so each row must have its Id set before it
            // is saved. The 32-character limit matches Experiment.Id and TemplateId.
            this.Property(p => p.Id)
                .HasColumnName("Id")
                .HasMaxLength(32).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(p => p.Name).HasColumnName("Name").HasMaxLength(512);
            this.Property(p => p.FileName).HasColumnName("FileName").HasMaxLength(260).IsRequired();
            this.Property(p => p.Description).HasColumnName("Description").HasMaxLength(1024);
            this.Property(p => p.ConcretePathId).HasColumnName("ConcretePathId").IsOptional();
            this.Property(p => p.VirtualDirId).HasColumnName("VirtualDirId").IsOptional();
            this.Property(p => p.TemplateId).HasColumnName("TemplateId").HasMaxLength(32).IsOptional();
            // Here Checksum has no IsRequired, so it may be null. In the Experiment mapping the
            // same column is required.
            this.Property(p => p.Checksum).HasColumnName("Checksum").HasMaxLength(1024);
            this.Property(p => p.CreaterUserId).HasColumnName("CreaterUserId");
            this.Property(p => p.LastModifierUserId).HasColumnName("LastModifierUserId");
            this.Property(p => p.UtcTimestampCreation).HasColumnName("UtcTimestampCreation").HasColumnType("datetime");
            this.Property(p => p.UtcTimestampLastModified).HasColumnName("UtcTimestampLastModified").HasColumnType("datetime");
            // This column is required and capped at 40 characters. That is four more than
            // Experiment.AuditHistoryTable allows.
            this.Property(p => p.TempAuditHistoryTable).HasColumnName("TempAuditHistoryTable").HasMaxLength(40).IsRequired();
            this.Property(p => p.IsNew).HasColumnName("IsNew");
            this.Property(p => p.IsSaved).HasColumnName("IsSaved");
            this.Property(p => p.RetentionPeriod).HasColumnName("RetentionPeriod").IsRequired();
            this.Property(p => p.Validated).HasColumnName("Validated").IsRequired();
        }
    }
}
