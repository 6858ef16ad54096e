/*
 * Entity Framework configuration that maps DataMaintenanceHistory onto the DataMaintenanceHistory
 * table, with a key generated by the database and a mostly unconstrained set of columns.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class DataMaintenanceHistoryMap : EntityTypeConfiguration<DataMaintenanceHistory>
    {
        public DataMaintenanceHistoryMap()
        {
            // Properties
            // Table & Column Mappings
            this.ToTable("DataMaintenanceHistory");
            this.HasKey(p => p.Id);
            // Id is an identity column, so the database assigns it on insert.
            this.Property(p => p.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Only Username is required. UserFullName, ActivityId and RecordMetadata have no
            // required or length settings in this map.
            this.Property(p => p.Username).HasColumnName("Username").IsRequired();
            this.Property(p => p.UserFullName).HasColumnName("UserFullName");
            this.Property(p => p.UtcTimestamp).HasColumnName("UtcTimestamp").HasColumnType("datetime");
            this.Property(p => p.ActivityId).HasColumnName("ActivityId");
            this.Property(p => p.RecordMetadata).HasColumnName("RecordMetadata");
        }
    }
}
