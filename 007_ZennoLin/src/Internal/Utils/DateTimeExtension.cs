/*
 * Converts DateTime values to and from the round-trip text stored in the settings table. Null,
 * blank or unparsable text yields null instead of throwing.
 */
using System;
using System.Globalization;

namespace ZennoLin.Internal.Utils
{
    internal static class DateTimeExtension
    {
        public static string ToDbStringFormat(this DateTime thisDt)
        {
            // https://docs.microsoft.com/en-us/dotnet/standard/base-types/standard-date-and-time-format-strings
            return thisDt.ToString(@"O");
        }

        public static DateTime? DbTimeString2DateTime(this string dtStr)
        {
            if (string.IsNullOrWhiteSpace(dtStr))
            {
                return default;
            }

            // RoundtripKind restores the Kind written by the "O" format, so a UTC value comes back
            // as UTC; the null provider means the current culture.
            if (!DateTime.TryParse(dtStr, null, DateTimeStyles.RoundtripKind, out DateTime dt))
            {
                return default;
            }

            return dt;
        }
    }
}
