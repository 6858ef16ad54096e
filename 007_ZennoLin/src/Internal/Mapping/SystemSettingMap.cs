/*
 * Maps SystemSetting onto the SystemSetting table. Each row is a Section/Name/Value triple with a
 * key generated by the database.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CTG_Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class SystemSettingMap : EntityTypeConfiguration<SystemSetting>
    {
        public SystemSettingMap()
        {
            this.ToTable("SystemSetting");

            this.HasKey(p => p.Id);

            // Properties
            // Table & Column Mappings
            this.Property(p => p.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity).IsRequired();
            // Section, Name and Value are all required and have no length limits. No unique
            // constraint on Section and Name is configured here, so duplicate pairs are not
            // rejected.
            this.Property(p => p.Section).HasColumnName("Section").IsRequired();
            this.Property(p => p.Name).HasColumnName("Name").IsRequired();
            this.Property(p => p.Value).HasColumnName("Value").IsRequired();
        }
    }
}
