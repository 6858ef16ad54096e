/*
 * Entity Framework configuration that maps SignatureLevel onto the SignatureLevel table. Through a
 * join table it also sets up a many-to-many link between levels and roles.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CTG_Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class SignatureLevelMap : EntityTypeConfiguration<SignatureLevel>
    {
        public SignatureLevelMap()
        {
            // Primary Key
            this.ToTable("SignatureLevel");
            this.HasKey(t => t.Id);

            // Properties
            this.Property(t => t.Id)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Name is required and Comments may be null, and both allow up to 256 characters.
            this.Property(t => t.Name).IsRequired().HasMaxLength(256);
            this.Property(t => t.Comments).IsOptional().HasMaxLength(256);

            // Table & Column Mappings
            this.Property(t => t.Id).HasColumnName("Id");
            this.Property(t => t.Name).HasColumnName("Name");
            this.Property(t => t.Comments).HasColumnName("Comments");
            // Order and MaxSignCount are both required. This map places no range limits on them.
            this.Property(t => t.Order).HasColumnName("Order").IsRequired();
            this.Property(t => t.MaxSignCount).HasColumnName("MaxSignCount").IsRequired();

            // Relationships
            this.HasMany(t => t.Roles)
                .WithMany(t => t.SignatureLevels)
                .Map(m =>
                {
                    // Level–role pairs live in SignatureLevelRole. LevelId holds this level's key
                    // and RoleId holds the role's key.
                    m.ToTable("SignatureLevelRole");
                    m.MapLeftKey("LevelId");
                    m.MapRightKey("RoleId");
                });
        }
    }
}
