using System.Data.Entity.Infrastructure.Interception;

namespace ZennoLin.Internal.DbContxt.Infrastructure
{
    internal class DatabaseRuntimeConfiguration : System.Data.Entity.DbConfiguration
    {
        public DatabaseRuntimeConfiguration()
        {
            // DbInterception is global, so every context in the process logs commands, and each
            // new instance adds another interceptor.
            DbInterception.Add(new DbLogCommandInterceptor());
        }
    }
}
