/*
 * Entity Framework configuration that maps Experiment onto the Experiment table. It sets column
 * names, string limits and nullability, and it adds indexes on both timestamp columns. The Id,
 * TemplateId, FileName and Description limits are the same ones the ActiveExperimentAuditSession
 * mapping uses, so the two tables can hold the same values for those columns.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.ModelConfiguration;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class ExperimentMap : EntityTypeConfiguration<Experiment>
    {
        public ExperimentMap()
        {
            // Properties
            // Table & Column Mappings
            this.ToTable("Experiment");
            this.HasKey(p => p.Id);
            // The database does not generate the key, so the caller must supply a value of at most
            // 32 characters.
            this.Property(p => p.Id).HasColumnName("Id").HasMaxLength(32).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(p => p.Name).HasColumnName("Name").HasMaxLength(512);
            this.Property(p => p.FileName).HasColumnName("FileName").HasMaxLength(260).IsRequired();
            this.Property(p => p.Description).HasColumnName("Description").HasMaxLength(1024);
            // ConcretePathId and VirtualDirId are optional, so an experiment may exist without
            // either one. This map configures no relationships for them.
            this.Property(p => p.ConcretePathId).HasColumnName("ConcretePathId").IsOptional();
            this.Property(p => p.VirtualDirId).HasColumnName("VirtualDirId").IsOptional();
            this.Property(p => p.TemplateId).HasColumnName("TemplateId").HasMaxLength(32).IsOptional();
            // The table name stored here is required and may be at most 36 characters long.
            this.Property(p => p.AuditHistoryTable).HasColumnName("AuditHistoryTable").HasMaxLength(36).IsRequired();
            // Unlike in the audit-session mapping, Checksum is required here, so saving an
            // Experiment with a null checksum fails validation.
            this.Property(p => p.Checksum).HasColumnName("Checksum").HasMaxLength(1024).IsRequired();
            this.Property(p => p.IsDeleted).HasColumnName("IsDeleted").IsRequired();
            this.Property(p => p.Validated).HasColumnName("Validated").IsRequired();
            this.Property(p => p.CreaterUserId).HasColumnName("CreaterUserId");
            this.Property(p => p.LastModifierUserId).HasColumnName("LastModifierUserId");
            // Each timestamp gets its own single-column index that does not enforce uniqueness,
            // named IX_UtcTimestampCreation and IX_UtcTimestampLastModified.
            this.Property(p => p.UtcTimestampCreation).HasColumnName("UtcTimestampCreation").HasColumnType("datetime").HasColumnAnnotation("Index", new IndexAnnotation(new IndexAttribute("IX_UtcTimestampCreation")));
            this.Property(p => p.UtcTimestampLastModified).HasColumnName("UtcTimestampLastModified").HasColumnType("datetime").HasColumnAnnotation("Index", new IndexAnnotation(new IndexAttribute("IX_UtcTimestampLastModified")));
            this.Property(p => p.RetentionPeriod).HasColumnName("RetentionPeriod").IsRequired();
        }
    }
}
