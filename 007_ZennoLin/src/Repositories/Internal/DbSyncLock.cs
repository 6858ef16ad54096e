/*
 * Single static lock object that repositories hold around database calls.
 */
namespace ZennoLin.Repositories.Internal
{
    internal static class DbSyncLock
    {
        static DbSyncLock()
        {
            Locker = new object();
        }

        public static object Locker { get; private set; }
    }
}
