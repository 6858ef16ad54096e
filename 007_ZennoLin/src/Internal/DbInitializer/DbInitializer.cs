/*
 * Builds the SQLite schema straight from the Entity Framework store model and seeds a fresh
 * database. InitializeDatabase compiles the model on the context's connection, issues one CREATE
 * TABLE IF NOT EXISTS per entity set, and seeds only when the stored database version is 0, then
 * raises it to the latest schema version, all inside one transaction. Seed writes permission,
 * feature, role and user rows with parameterized raw SQL and the backup settings through the
 * settings repository. The test variant first drops every table and resets the version to 0, so
 * the base path seeds again.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SQLite;
using System.Linq;
using CommonDefinition;
using CTG_Entities.Constants;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Repositories;

namespace ZennoLin.Internal.DbInitializer
{
    /// <summary>
    /// Creates the tables of the model that don't exist yet and, on a new database (user_version 0),
    /// seeds the built-in Admin user, its role, the permissions, the features and the backup settings.
    /// </summary>
    internal class ProductionDbInitializer : IDatabaseInitializer<AppDbContext>
    {
        /// <summary>
        /// Password of the built-in Admin user until it is changed; PasswordChanged stays false.
        /// </summary>
        internal const string DefaultAdminPassword = "Admin";

        /// <summary>
        /// Used for the Role row, every RolePermission row and the Admin user's UserRole row.
        /// </summary>
        private const long BuiltinAdminRoleId = 1;

        private readonly DbModelBuilder _ModelBuilder;

        public ProductionDbInitializer(DbModelBuilder modelBuilder)
        {
            _ModelBuilder = modelBuilder;
        }

        public virtual void InitializeDatabase(AppDbContext context)
        {
            // Build compiles the fluent configuration for this connection's provider; its store
            // model lists the physical tables and columns to create.
            var model = _ModelBuilder.Build(context.Database.Connection);
            // Table creation, seeding and the version update commit together; if any step throws,
            // the transaction is disposed without Commit and rolled back, so the version stays 0
            // and the next start tries again.
            using (var transaction = context.Database.BeginTransaction())
            {
                foreach (var entitySet in model.StoreModel.Container.EntitySets)
                {
                    // IF NOT EXISTS leaves tables that already exist untouched, so new columns are
                    // never added to an existing table this way.
                    context.Database.ExecuteSqlCommand(BuildSqlCreateTable(entitySet));
                }

                // Only a database at version 0 is seeded, so later starts don't insert the
                // built-in rows twice.
                if (context.Database.GetDatabaseVersion() == 0)
                {
                    Seed(context);
                    context.Database.UpdateDatabaseVersion(DatabaseSchemaInfo.LatestSchemaVersion);
                }
                transaction.Commit();
            }
        }

        private static string BuildSqlCreateTable(EntitySet entitySet)
        {
            // Example: a non-nullable Id gives "[Id] <type> NOT NULL" and a nullable Description
            // gives "[Description] <type>", where <type> is the store type name from the model.
            var columns = entitySet.ElementType.Properties.Select(p => string.Format("[{0}] {1}{2}", p.Name, p.TypeName, p.Nullable ? "" : " NOT NULL"));
            var keys = entitySet.ElementType.KeyProperties.Select(p => "[" + p.Name + "]");
            // The table name falls back to the entity set name when Table is null; every key
            // property goes into PRIMARY KEY, and no foreign keys are declared.
            return string.Format("CREATE TABLE IF NOT EXISTS [{0}] ({1}, PRIMARY KEY ({2}));",
                entitySet.Table ?? entitySet.Name, string.Join(", ", columns), string.Join(", ", keys));
        }

        private static void Seed(AppDbContext context)
        {
            var database = context.Database;
            // Each CTG_PermissionId value yields a Permission and a Feature with the same numeric
            // id and the enum name, a PermissionFeature link between them, and a grant to the
            // built-in role.
            foreach (CTG_PermissionId permissionId in Enum.GetValues(typeof(CTG_PermissionId)))
            {
                Execute(database, "INSERT INTO [Permission]([Id], [Name]) VALUES (@Id, @Name);", new SQLiteParameter("@Id", (long)permissionId), new SQLiteParameter("@Name", permissionId.ToString()));
                // @Name is bound once and used for both Code and UIName.
                Execute(database, "INSERT INTO [Feature]([Id], [Code], [UIName]) VALUES (@Id, @Name, @Name);", new SQLiteParameter("@Id", (long)permissionId), new SQLiteParameter("@Name", permissionId.ToString()));
                Execute(database, "INSERT INTO [PermissionFeature]([PermissionId], [FeatureId]) VALUES (@Id, @Id);", new SQLiteParameter("@Id", (long)permissionId));
                Execute(database, "INSERT INTO [RolePermission]([RoleId], [PermissionId]) VALUES (@RoleId, @Id);", new SQLiteParameter("@RoleId", BuiltinAdminRoleId), new SQLiteParameter("@Id", (long)permissionId));
            }

            // The role row is inserted after its RolePermission rows; this works only because the
            // created tables declare no foreign keys.
            Execute(database, "INSERT INTO [Role]([Id], [Name], [Description], [Enabled], [Builtin]) VALUES (@Id, @Name, @Name, 1, 1);",
                new SQLiteParameter("@Id", BuiltinAdminRoleId), new SQLiteParameter("@Name", "Administrator"));

            // A new salt per seeded database; only the salted hash of the default password is
            // stored, never the password.
            var salt = HashUtils.NewSalt();
            var utcNow = DateTime.UtcNow;
            // Name and DisplayName both get the encrypted user name; the flags are enabled, not
            // locked, not expired, password not yet changed and built-in, and all three UTC times
            // share one instant.
            Execute(database, "INSERT INTO [User]([UserId], [Name], [DisplayName], [Salt], [SaltedHash], [Enabled], [Locked], [PasswordExpired], [PasswordChanged], [Builtin], " +
                "[UtcCreationTime], [UtcLockOrUnlockTime], [UtcLastPasswordChangedTime]) VALUES (@UserId, @Name, @Name, @Salt, @SaltedHash, 1, 0, 0, 0, 1, @UtcNow, @UtcNow, @UtcNow);",
                new SQLiteParameter("@UserId") { Value = DbConstants.UserId_DefaultAdmin }, new SQLiteParameter("@Name", CryptoStringHelper.EncryptString("Admin")),
                new SQLiteParameter("@Salt", salt), new SQLiteParameter("@SaltedHash", HashUtils.SaltedHash256(DefaultAdminPassword, salt)), new SQLiteParameter("@UtcNow", utcNow));
            // Links the Admin user to the built-in role, which holds every seeded permission.
            Execute(database, "INSERT INTO [UserRole]([UserId], [RoleId]) VALUES (@UserId, @RoleId);",
                new SQLiteParameter("@UserId") { Value = DbConstants.UserId_DefaultAdmin }, new SQLiteParameter("@RoleId", BuiltinAdminRoleId));

            // The backup flag starts as Installed and the last backup date as an empty string.
            SystemSettingRepository.UpdateValues(SystemSettingRepository.BackupSection, new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(SystemSettingRepository.DatabaseBackupFlag, ((int)DatabaseBackupFlag.Installed).ToString()),
                new KeyValuePair<string, string>(SystemSettingRepository.LastDatabaseBackupDate, string.Empty),
            }, context);
        }

        /// <summary>
        /// Lets each insert be written as one call with its parameters.
        /// </summary>
        private static void Execute(Database database, string sql, params SQLiteParameter[] parameters)
        {
            database.ExecuteSqlCommand(sql, parameters);
        }
    }

    /// <summary>
    /// Drops every table of the test database, then creates and seeds it again.
    /// </summary>
    internal class TestDbInitializer : ProductionDbInitializer
    {
        public TestDbInitializer(DbModelBuilder modelBuilder) : base(modelBuilder)
        {
        }

        public override void InitializeDatabase(AppDbContext context)
        {
            // ToList reads every name before the first drop; names starting with sqlite_ are
            // SQLite's own tables and are kept.
            foreach (var table in context.Database.SqlQuery<string>("SELECT [name] FROM [sqlite_master] WHERE [type] = 'table' AND [name] NOT LIKE 'sqlite_%';").ToList())
            {
                context.Database.DropTableIfExists(table);
            }
            // Resetting the version to 0 makes the base initializer seed the emptied database.
            context.Database.UpdateDatabaseVersion(0);
            base.InitializeDatabase(context);
        }
    }
}
