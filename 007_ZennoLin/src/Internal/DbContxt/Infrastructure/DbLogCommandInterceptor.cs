/*
 * Hooks into Entity Framework command interception so that failed database commands are written to
 * the log4net error log with their SQL text, parameter values and exception. The Executing
 * overrides only forward to the base class. The Executed overrides pass
 * interceptionContext.Exception to LogMethod, which writes nothing when that exception is null.
 * ReaderExecuted alone can suppress logging, and only for two specific SqlException messages.
 * Apart from the static logger, no state is kept between commands.
 */
using System;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;

namespace ZennoLin.Internal.DbContxt.Infrastructure
{
    internal class DbLogCommandInterceptor : DbCommandInterceptor
    {
        private const string _DebugSqlDbLogHeader = "\r\n======= CytoFLEX Database =======\r\n";
        /// <summary>
        /// Prefixed to each logged failure; the CRLF pairs on both sides put the header on a line
        /// of its own in the log.
        /// </summary>
        private const string _ReleaseSqlDbErrLogHeader = "\r\n*** CytoFLEX Database Error ***\r\n";

        public override void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
            base.ScalarExecuting(command, interceptionContext);
        }
        public override void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
            LogMethod("ScalarExecuted", command, interceptionContext.Exception, true);
            base.ScalarExecuted(command, interceptionContext);
        }
        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            base.NonQueryExecuting(command, interceptionContext);
        }
        public override void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            LogMethod("NonQueryExecuted", command, interceptionContext.Exception, true);
            base.NonQueryExecuted(command, interceptionContext);
        }

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            base.ReaderExecuting(command, interceptionContext);
        }

        public override void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            // Logging is skipped only for a SqlException whose message equals one of these two
            // strings exactly; any other wording, such as a localized message, and any other
            // exception type are still logged.
            bool ignoreReleaseError = ((interceptionContext.Exception is SqlException) &&
                ((interceptionContext.Exception.Message == "Invalid column name 'CreatedOn'.") ||
                (interceptionContext.Exception.Message == "Invalid object name 'dbo.__MigrationHistory'.")));
            LogMethod("ReaderExecuted", command, interceptionContext.Exception, !ignoreReleaseError);
            base.ReaderExecuted(command, interceptionContext);
        }

        /// <summary>
        /// Each parameter value becomes "[value]," in collection order, so values 5 and null give
        /// "[5],[]," with a trailing comma. DBNull.Value also prints as empty brackets, and a
        /// command with no parameters gives an empty string.
        /// </summary>
        private string GetDbCommandParametersValues(DbCommand command)
        {
            StringBuilder builder = new StringBuilder();
            foreach (DbParameter dbParameter in command.Parameters)
            {
                string value = (dbParameter.Value != null) ? dbParameter.Value.ToString() : string.Empty;
                builder.AppendFormat("[{0}],", value);
            }
            return builder.ToString();
        }
        
        private void LogMethod(string methodName, DbCommand command, Exception exception, bool shallLogReleaseExeption = true)
        {
            if (exception != null)
            {
                // Placeholder {3} is methodName, so the message starts with the method name even
                // though it is passed as the last argument.
                string message = _ReleaseSqlDbErrLogHeader + string.Format("{3}, command:\r\n {0}, values: {1} \r\n exception:\r\n {2}", command.CommandText, GetDbCommandParametersValues(command), exception, methodName);
                if (shallLogReleaseExeption)
                {
                    _Logger.Error(message);
                }
            }
        }
        /// <summary>
        /// A single logger is shared by all instances; as a static readonly field it is initialized
        /// before any instance is created.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(typeof(DbLogCommandInterceptor));
    }
}
