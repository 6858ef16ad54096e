using ZennoLin.Repositories.Performance.Internal;

namespace ZennoLin.Repositories.Performance
{
    public static class PerformanceFactory
    {
        /// <summary>
        /// Create DbPragmAccessor object.
        /// </summary>
        /// <returns></returns>
        public static IDbPragmAccessor CreateDbPragmAccessor()
        {
            // Each call opens a new context on the real database, and the caller must dispose it.
            return new DbPragmAccessor();
        }
    }
}
