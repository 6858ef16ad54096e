/*
 * Entity Framework configuration that maps UserManagementAuditHistory onto the
 * UserManagementAuditHistory table. Each row records one operation on a user at a point in time,
 * with optional common, old and new value payloads. The map adds separate indexes on UserId and on
 * UtcTimestamp, so lookups by either column alone can use an index.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.ModelConfiguration;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class UserManagementAuditHistoryMap : EntityTypeConfiguration<UserManagementAuditHistory>
    {
        public UserManagementAuditHistoryMap()
        {
            // Properties
            // Table & Column Mappings
            this.ToTable("UserManagementAuditHistory");
            this.HasKey(p => p.Id);
            // Id is an identity column, assigned by the database on insert.
            this.Property(p => p.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // This single-column index named IX_UserId does not enforce uniqueness, so a user can
            // have any number of audit rows.
            this.Property(p => p.UserId).HasColumnName("UserId").HasColumnAnnotation("Index", new IndexAnnotation(new IndexAttribute("IX_UserId"))).IsRequired();
            this.Property(p => p.Operation).HasColumnName("Operation").IsRequired();
            // The timestamp is required, stored as datetime, and indexed by itself as
            // IX_UtcTimestamp.
            this.Property(p => p.UtcTimestamp).HasColumnName("UtcTimestamp").HasColumnType("datetime").HasColumnAnnotation("Index", new IndexAnnotation(new IndexAttribute("IX_UtcTimestamp"))).IsRequired();
            // CommonData, OldValue and NewValue may each be null and have a length limit of
            // int.MaxValue.
            this.Property(p => p.CommonData).HasColumnName("CommonData").HasMaxLength(int.MaxValue).IsOptional();
            this.Property(p => p.OldValue).HasColumnName("OldValue").HasMaxLength(int.MaxValue).IsOptional();
            this.Property(p => p.NewValue).HasColumnName("NewValue").HasMaxLength(int.MaxValue).IsOptional();
        }
    }
}
