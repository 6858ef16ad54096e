namespace ZennoLin.Repositories.Internal
{
    internal static class SqlEscapeHelper
    {
        /// <summary>
        /// Escape param value so that it can be embedded in an SQL "LIKE" statement's "front match"
        /// For example: "abcdef%" maching key word "abcd" in a "like 'abc[%]%'" statement
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string EscapeParamValueForLikeSql(string param)
        {
            // Null goes through unchanged as null.
            if (param == null)
            {
                return null;
            }

            // The bracket is escaped first. Done later, it would double the brackets just added
            // for % and _. For example, "a_%" becomes "a[_][%]".
            var escapedStr = param.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");

            return SafeSqlLiteral(escapedStr);
        }

        /// <summary>
        /// All the ' is replaced with '', all malicious SQL will be rendered harmless.
        /// </summary>
        /// <param name="inputSQL"></param>
        /// <returns></returns>
        public static string SafeSqlLiteral(string inputSQL)
        {
            if (inputSQL == null)
            {
                return null;
            }
            // Doubling quotes protects only a value placed inside single quotes. For example,
            // O'Neil becomes O''Neil.
            return inputSQL.Replace("'", "''");
        }
    }
}
