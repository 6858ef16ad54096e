/*
 * Maps PasswordHistory onto the PasswordHistory table. Each row stores a salt and a salted hash
 * together with the owning user id and a creation time.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CTG_Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class PasswordHistoryMap : EntityTypeConfiguration<PasswordHistory>
    {
        public PasswordHistoryMap()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Properties
            this.Property(t => t.Id)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Both Salt and SaltedHash are required, and their length limit is int.MaxValue, which
            // in effect means no cap.
            this.Property(t => t.Salt)
                .IsRequired().HasMaxLength(int.MaxValue);
            this.Property(t => t.SaltedHash)
                .IsRequired().HasMaxLength(int.MaxValue);

            // Table & Column Mappings
            this.ToTable("PasswordHistory");
            // These calls configure the same properties as the calls above. Entity Framework adds
            // these column names to the existing settings for each property, so the required and
            // length settings still apply.
            this.Property(t => t.Id).HasColumnName("Id");
            this.Property(t => t.Salt).HasColumnName("Salt");
            this.Property(t => t.SaltedHash).HasColumnName("SaltedHash");
            this.Property(t => t.UserId).HasColumnName("UserId");
            this.Property(t => t.UtcCreationTime).HasColumnName("UtcCreationTime");
        }
    }
}
