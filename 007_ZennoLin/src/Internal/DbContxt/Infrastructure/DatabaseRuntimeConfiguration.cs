/*
 * Code-based Entity Framework configuration that registers a command-logging interceptor and wires
 * System.Data.SQLite as both the ADO.NET provider and the EF6 provider under two invariant names.
 * A custom resolver maps SQLiteConnection instances to the SQLite factory and leaves other
 * connections to DbProviderFactories.
 */
using System.Data.Entity.Infrastructure.Interception;

namespace ZennoLin.Internal.DbContxt.Infrastructure
{
    internal class DatabaseRuntimeConfiguration : System.Data.Entity.DbConfiguration
    {
        public DatabaseRuntimeConfiguration()
        {
            // DbInterception.Add registers for the whole application domain, so each construction
            // of this configuration adds another interceptor.
            DbInterception.Add(new DbLogCommandInterceptor());

            // SQLite through Entity Framework 6, registered here instead of in an application config file.
            SetProviderFactory("System.Data.SQLite", System.Data.SQLite.SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", System.Data.SQLite.EF6.SQLiteProviderFactory.Instance);
            SetProviderFactoryResolver(new SQLiteProviderFactoryResolver());
            // One services instance taken from the EF6 factory is registered under both names, so
            // either invariant name found in model metadata resolves to the same services.
            var providerServices = (System.Data.Entity.Core.Common.DbProviderServices)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance.GetService(typeof(System.Data.Entity.Core.Common.DbProviderServices));
            SetProviderServices("System.Data.SQLite", providerServices);
            SetProviderServices("System.Data.SQLite.EF6", providerServices);
        }
    }

    /// <summary>
    /// The netstandard build of SQLiteConnection doesn't name its provider factory to Entity Framework.
    /// </summary>
    internal class SQLiteProviderFactoryResolver : System.Data.Entity.Infrastructure.IDbProviderFactoryResolver
    {
        public System.Data.Common.DbProviderFactory ResolveProviderFactory(System.Data.Common.DbConnection connection)
        {
            // SQLite connections get the factory directly, and any other connection type uses the
            // standard lookup.
            return connection is System.Data.SQLite.SQLiteConnection ? System.Data.SQLite.SQLiteFactory.Instance : System.Data.Common.DbProviderFactories.GetFactory(connection);
        }
    }
}
