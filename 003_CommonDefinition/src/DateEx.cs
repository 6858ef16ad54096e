/*
 * Date helpers built on resource format strings: the last tick of a given day, and a short
 * localized text for a time span.
 */
using System;
using System.Text;

namespace CommonDefinition
{
    public static class DateEx
    {
        public static DateTime GetLastInstant(DateTime day)
        {
            DateTime t = day.Date;
            t = t.AddHours(23);
            t = t.AddMinutes(59);
            t = t.AddSeconds(59);
            // Adding one second minus one tick to 23:59:59 gives 23:59:59.9999999, exactly one
            // tick before the next midnight.
            t = t.AddTicks(TimeSpan.TicksPerSecond - 1);

            return t;
        }

        public static string GetTimeSpanString(TimeSpan ts)
        {
            var sb = new StringBuilder();

            if (ts.Days > 0)
                sb.Append(string.Format(Properties.Resources.STRING_DAYS, ts.Days) + " ");

            if (ts.Hours > 0)
                sb.Append(string.Format(Properties.Resources.STRING_HOURS, ts.Hours) + " ");

            // Minutes are shown when nonzero or when there are no hours and no days, so a zero
            // span still shows minutes. A span of 2 days, 3 hours and 0 minutes shows only days
            // and hours, and seconds never appear.
            if (ts.Minutes > 0 || (ts.Hours <= 0 && ts.Days <= 0))
                sb.Append(string.Format(Properties.Resources.STRING_MINUTES, ts.Minutes));

            return sb.ToString().Trim();
        }
    }
}
