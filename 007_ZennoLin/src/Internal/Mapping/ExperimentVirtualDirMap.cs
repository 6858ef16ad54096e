/*
 * Maps ExperimentVirtualDir onto the ExperimentVirtualDir table. Each directory name is tied to a
 * storage path and may point to a parent directory.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class ExperimentVirtualDirMap : EntityTypeConfiguration<ExperimentVirtualDir>
    {
        public ExperimentVirtualDirMap()
        {
            // Primary Key
            this.ToTable("ExperimentVirtualDir");
            this.HasKey(t => t.Id);

            // Properties
            // Table & Column Mappings
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            this.Property(t => t.DirName).HasColumnName("DirName").HasMaxLength(260).IsRequired();
            // ParentDirId is nullable, so a directory row can have no parent. This map declares no
            // self-relationship, so the link is by value only.
            this.Property(t => t.ParentDirId).HasColumnName("ParentDirId").IsOptional();
            // Every directory must carry a storage path id.
            this.Property(t => t.ExperimentStoragePathId).HasColumnName("ExperimentStoragePathId").IsRequired();
        }
    }
}
