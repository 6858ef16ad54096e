using System.Data;
using log4net;
using ZennoLin.Internal.DbContxt;

namespace ZennoLin
{
    /// <summary>
    /// The context that the user-management components share, opened on first use.
    /// </summary>
    public static class ZennoLin_Factory
    {
        private static AppDbContext _AppDbContext;

        public static AppDbContext AppDbContext
        {
            get
            {
                if (_AppDbContext == null)
                {
                    _AppDbContext = AppDbContextFactory.CreateAppDbContext();
                }
                return _AppDbContext;
            }
        }

        /// <summary>
        /// Logs a data exception and returns its message.
        /// </summary>
        public static string OutputDataException(ILog logger, DataException ex)
        {
            logger.Error(ex.Message, ex);
            return ex.Message;
        }
    }
}
