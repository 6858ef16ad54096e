/*
 * Maps DataMaintenanceSetting onto a name/value table keyed by ItemName.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class DataMaintenanceSettingMap : EntityTypeConfiguration<DataMaintenanceSetting>
    {
        public DataMaintenanceSettingMap()
        {
            // Properties
            // Table & Column Mappings
            this.ToTable("DataMaintenanceSetting");
            this.HasKey(p => p.ItemName);
            // ItemName is a key supplied by the caller, up to 64 characters long. A second row
            // with the same name breaks the primary key.
            this.Property(p => p.ItemName).HasColumnName("ItemName").HasMaxLength(64).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(p => p.ItemValue).HasColumnName("ItemValue").IsRequired();
        }
    }
}
