/*
 * Maps ExperimentSignatureRecordEntity onto the ExperimentSignatureRecord table. Each row records
 * which user signed which experiment, and when.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class ExperimentSignatureRecordMap : EntityTypeConfiguration<ExperimentSignatureRecordEntity>
    {
        public ExperimentSignatureRecordMap()
        {
            // Primary Key
            this.ToTable("ExperimentSignatureRecord");
            this.HasKey(t => t.Id);

            // Properties
            // Table & Column Mappings
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Its length matches Experiment.Id, but no navigation property or foreign key is
            // configured here, so the experiment is linked by value only.
            this.Property(t => t.ExperimentId).HasColumnName("ExperimentId").HasMaxLength(32).IsRequired();
            this.Property(t => t.UserId).HasColumnName("UserId").IsRequired();
            this.Property(t => t.UserDisplayName).HasColumnName("UserDisplayName").HasMaxLength(256).IsOptional();
            this.Property(t => t.SignatureName).HasColumnName("SignatureName").HasMaxLength(256).IsOptional();
            // The timestamp is required and stored as datetime. UserDisplayName, SignatureName and
            // Comments may be null, each up to 256 characters.
            this.Property(t => t.UtcTimestamp).HasColumnName("UtcTimestamp").HasColumnType("datetime").IsRequired();
            this.Property(t => t.Comments).HasColumnName("Comments").HasMaxLength(256).IsOptional();
        }
    }
}
