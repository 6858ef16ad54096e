/*
 * Entity Framework context over a SQLite connection that exposes sets for users, roles,
 * permissions, settings, recent files, login logs, features and signature levels. It registers a
 * mapping configuration for each of those sets, and also for experiment, audit, storage-path and
 * maintenance types that have no set here. OnModelCreating adds every map and then hands the
 * builder to a virtual hook that installs the database initializer, so a subclass can change or
 * skip the initializer while keeping the same model. Dispose removes the context from the
 * factory's tracking list and closes the underlying connection.
 */
using ZennoLin.Internal.DbInitializer;
using ZennoLin.Internal.Mapping;
using CTG_Entities;
using System.Data.Entity;
using System.Data.SQLite;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Internal.DbContxt
{
    public class AppDbContext : DbContext
    {
        /// <summary>
        /// contextOwnsConnection goes straight to DbContext; the default true lets the base own the
        /// connection, while AppDbContextFactory's internal path passes false and relies on this
        /// class's Dispose to close it.
        /// </summary>
        internal AppDbContext(SQLiteConnection sqliteConnection, bool contextOwnsConnection = true)
            : base(sqliteConnection, contextOwnsConnection)
        {
        }

        // Entities
        public virtual DbSet<Permission> Permissions { get; set; }
        public virtual DbSet<Role> Roles { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<UserPhoto> UserPhotoes { get; set; }
        public virtual DbSet<PasswordHistory> PasswordHistories { get; set; }
        public virtual DbSet<UserSetting> UserSettings { get; set; }
        public virtual DbSet<RecentFile> RecentFiles { get; set; }
        public virtual DbSet<LoginLog> LoginLogs { get; set; }
        public virtual DbSet<AccountPoliciesSetting> AccountPoliciesSettings { get; set; }
        public virtual DbSet<Feature> Features { get; set; }
        public virtual DbSet<SignatureLevel> SignatureLevels { get; set; }
        public virtual DbSet<SystemSetting> SystemSettings { get; set; }

        // Configurations
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new PermissionMap());
            modelBuilder.Configurations.Add(new RecentFileMap());
            modelBuilder.Configurations.Add(new AccountPoliciesSettingMap());
            modelBuilder.Configurations.Add(new LoginLogMap());
            modelBuilder.Configurations.Add(new RoleMap());
            modelBuilder.Configurations.Add(new UserMap());
            modelBuilder.Configurations.Add(new UserPhotoMap());
            modelBuilder.Configurations.Add(new PasswordHistoryMap());
            modelBuilder.Configurations.Add(new UserSettingMap());
            modelBuilder.Configurations.Add(new FeatureMap());
            modelBuilder.Configurations.Add(new UserManagementAuditHistoryMap());
            modelBuilder.Configurations.Add(new ExperimentMap());
            modelBuilder.Configurations.Add(new ActiveExperimentAuditSessionMap());
            modelBuilder.Configurations.Add(new ExperimentStoragePathMap());
            modelBuilder.Configurations.Add(new ExperimentVirtualDirMap());
            modelBuilder.Configurations.Add(new DataMaintenanceSettingMap());
            modelBuilder.Configurations.Add(new DataMaintenanceHistoryMap());
            modelBuilder.Configurations.Add(new ExperimentSignatureRecordMap());
            modelBuilder.Configurations.Add(new SignatureLevelMap());
            modelBuilder.Configurations.Add(new SystemSettingMap());

            // Called last so the builder handed to the initializer already holds every map
            // registered above.
            OnModelCreatingSetupDatabaseInitializer(modelBuilder);
        }

        protected virtual void OnModelCreatingSetupDatabaseInitializer(DbModelBuilder modelBuilder)
        {
            Database.SetInitializer(new ProductionDbInitializer(modelBuilder));
        }

        /// <summary>
        ///  AppDbContext's SqliteConnection is under its control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unregisters first so that DisposeAllDbContext, which iterates over a copy of the
            // list, sees the factory list shrink by one for each context disposed.
            AppDbContextFactory.RemoveDbContext(this);

            // Database.Connection is the SQLite connection passed to the constructor; it is closed
            // here rather than disposed, and the factory's comments rely on this close to ensure
            // data has been written to the database.
            Database.Connection.Close();
        }
    }
}
