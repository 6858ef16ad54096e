using System.Linq;
using ZennoLin.Repositories.Internal;

namespace ZennoLin.Repositories.Performance.Internal
{
    internal class DbPragmAccessor : RepositoryBase, IDbPragmAccessor
    {
        public DbPragmAccessor()
            : base(useTestDb: false)
        {
        }

        /// <summary>
        /// Get Pragma value for specified pragm name
        /// </summary>
        /// <param name="pragmaName"></param>
        /// <returns></returns>
        public string GetPragma(string pragmaName)
        {
            // Note: On .NET framework, only those query resulting in 
            // and interger can be returned successfully, otherwise, 
            // an exception will be thrown out. When we do first query,
            // we can expect that "journal_mode" could cause an exception,
            // however, please do not remove try/catch clause
            try
            {
                long res = DbContext.Database.SqlQuery<long>(
                        string.Format(@"PRAGMA {0};", pragmaName))
                    .FirstOrDefault();
                    return res.ToString();
            }
            catch (System.Exception)
            {
                return DbContext.Database.SqlQuery<string>(
                        string.Format(@"PRAGMA {0};", pragmaName))
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Set Pragma value 
        /// </summary>
        /// <param name="pragmaNewSetting"></param>
        public void SetPragma(string pragmaNewSetting)
        {
            // The argument is the full setting, for example "journal_mode=WAL", and not just a
            // name.
            DbContext.Database.ExecuteSqlCommand(
                string.Format(@"PRAGMA {0};", pragmaNewSetting));
        }
    }
}
