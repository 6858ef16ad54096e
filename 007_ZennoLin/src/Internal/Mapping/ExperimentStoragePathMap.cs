/*
 * Maps ExperimentStoragePath onto the ExperimentStoragePath table. Each row is a stored path with
 * an optional description.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class ExperimentStoragePathMap : EntityTypeConfiguration<ExperimentStoragePath>
    {
        public ExperimentStoragePathMap()
        {
            // Primary Key
            this.ToTable("ExperimentStoragePath");
            this.HasKey(t => t.Id);

            // Properties
            // Table & Column Mappings
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // FullPath is required and uses the same 260-character limit as the FileName columns.
            this.Property(t => t.FullPath).HasColumnName("FullPath").IsRequired().HasMaxLength(260);
            this.Property(t => t.Description).HasColumnName("Description").HasMaxLength(1024);
        }
    }
}
