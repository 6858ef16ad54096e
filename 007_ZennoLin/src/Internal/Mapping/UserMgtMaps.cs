/*
 * Entity Framework fluent mappings that fix the table names, column names, keys, length limits and
 * relationships of the user-management entities and of the account and user settings. Many-to-many
 * links run through the PermissionFeature, RolePermission and UserRole join tables. The database
 * initializer's seed SQL writes to these same table and column names, so a rename here must be
 * made there as well.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CTG_Entities;

namespace ZennoLin.Internal.Mapping
{
    internal class PermissionMap : EntityTypeConfiguration<Permission>
    {
        public PermissionMap()
        {
            this.ToTable("Permission");
            this.HasKey(t => t.Id);
            // Not generated by the database: callers supply the id, as the seed does with each
            // CTG_PermissionId value.
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(t => t.Name).HasColumnName("Name").IsRequired().HasMaxLength(256);
            this.Property(t => t.Description).HasColumnName("Description").HasMaxLength(1024);
            this.Property(t => t.ParentId).HasColumnName("ParentId");
            // Optional self-reference: a permission with a null ParentId has no parent, and
            // SubPermissions holds the permissions that name it as their parent.
            this.HasOptional(t => t.Parent).WithMany(t => t.SubPermissions).HasForeignKey(t => t.ParentId);
            // Navigable from both sides; the left key column holds the permission id and the right
            // one the feature id.
            this.HasMany(t => t.Functions).WithMany(t => t.Permissions).Map(m =>
            {
                m.ToTable("PermissionFeature");
                m.MapLeftKey("PermissionId");
                m.MapRightKey("FeatureId");
            });
        }
    }

    internal class FeatureMap : EntityTypeConfiguration<Feature>
    {
        public FeatureMap()
        {
            this.ToTable("Feature");
            this.HasKey(t => t.Id);
            // Inserts through the context get their Id from the database; the seed supplies ids
            // explicitly instead.
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            this.Property(t => t.Code).HasColumnName("Code").IsRequired().HasMaxLength(256);
            this.Property(t => t.UIName).HasColumnName("UIName").HasMaxLength(256);
            this.Property(t => t.Path).HasColumnName("Path").HasMaxLength(1024);
        }
    }

    internal class RoleMap : EntityTypeConfiguration<Role>
    {
        public RoleMap()
        {
            this.ToTable("Role");
            this.HasKey(t => t.Id);
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            this.Property(t => t.Name).HasColumnName("Name").IsRequired().HasMaxLength(256);
            this.Property(t => t.Description).HasColumnName("Description").HasMaxLength(1024);
            this.Property(t => t.Enabled).HasColumnName("Enabled");
            this.Property(t => t.Builtin).HasColumnName("Builtin");
            // WithMany() without an argument means Permission has no navigation back to roles; the
            // link is reached only from Role.Permissions.
            this.HasMany(t => t.Permissions).WithMany().Map(m =>
            {
                m.ToTable("RolePermission");
                m.MapLeftKey("RoleId");
                m.MapRightKey("PermissionId");
            });
        }
    }

    internal class UserMap : EntityTypeConfiguration<User>
    {
        public UserMap()
        {
            this.ToTable("User");
            this.HasKey(t => t.UserId);
            // Generated by the database on insert through the context.
            this.Property(t => t.UserId).HasColumnName("UserId").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Name, Salt and SaltedHash are required; no length limits are set on the user
            // columns.
            this.Property(t => t.Name).HasColumnName("Name").IsRequired();
            this.Property(t => t.DisplayName).HasColumnName("DisplayName");
            this.Property(t => t.Salt).HasColumnName("Salt").IsRequired();
            this.Property(t => t.SaltedHash).HasColumnName("SaltedHash").IsRequired();
            this.Property(t => t.Credential).HasColumnName("Credential");
            // UserRole holds UserId on the left and RoleId on the right.
            this.HasMany(t => t.Roles).WithMany(t => t.Users).Map(m =>
            {
                m.ToTable("UserRole");
                m.MapLeftKey("UserId");
                m.MapRightKey("RoleId");
            });
            // One-to-zero-or-one: a user may have a photo, a photo always has its user, and the
            // photo row shares the user's key.
            this.HasOptional(t => t.UserPhoto).WithRequired(t => t.User);
        }
    }

    internal class UserPhotoMap : EntityTypeConfiguration<UserPhoto>
    {
        public UserPhotoMap()
        {
            this.ToTable("UserPhoto");
            this.HasKey(t => t.UserId);
            // The key is the owning user's id, so it is never generated.
            this.Property(t => t.UserId).HasColumnName("UserId").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(t => t.Photo).HasColumnName("Photo");
        }
    }

    internal class RecentFileMap : EntityTypeConfiguration<RecentFile>
    {
        public RecentFileMap()
        {
            this.ToTable("RecentFile");
            this.HasKey(t => t.Id);
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Required, at most 260 characters, the classic Windows MAX_PATH limit.
            this.Property(t => t.FilePath).HasColumnName("FilePath").IsRequired().HasMaxLength(260);
            // Each recent file belongs to exactly one user through UserId and is listed in
            // User.RecentFiles.
            this.HasRequired(t => t.User).WithMany(t => t.RecentFiles).HasForeignKey(t => t.UserId);
        }
    }

    internal class LoginLogMap : EntityTypeConfiguration<LoginLog>
    {
        public LoginLogMap()
        {
            this.ToTable("LoginLog");
            this.HasKey(t => t.Id);
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Each login log row requires a user.
            this.HasRequired(t => t.User).WithMany(t => t.LoginLogs).HasForeignKey(t => t.UserId);
        }
    }

    internal class AccountPoliciesSettingMap : EntityTypeConfiguration<AccountPoliciesSetting>
    {
        public AccountPoliciesSettingMap()
        {
            this.ToTable("AccountPoliciesSetting");
            this.HasKey(t => t.Id);
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // SectionName and Name are required; Value may be null.
            this.Property(t => t.SectionName).HasColumnName("SectionName").IsRequired();
            this.Property(t => t.Name).HasColumnName("Name").IsRequired();
            this.Property(t => t.Value).HasColumnName("Value");
        }
    }

    internal class UserSettingMap : EntityTypeConfiguration<UserSetting>
    {
        public UserSettingMap()
        {
            this.ToTable("UserSetting");
            this.HasKey(t => t.Id);
            this.Property(t => t.Id).HasColumnName("Id").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Same layout as AccountPoliciesSetting; UserId has no explicit mapping here, so it is
            // mapped by convention.
            this.Property(t => t.SectionName).HasColumnName("SectionName").IsRequired();
            this.Property(t => t.Name).HasColumnName("Name").IsRequired();
            this.Property(t => t.Value).HasColumnName("Value");
        }
    }
}
