using System;

namespace ZennoLin.Utils
{
    /// <summary>
    /// Guids are stored as 32 hexadecimal digits without separators.
    /// </summary>
    public static class DbIdExtension
    {
        public static string ToDbIdString(this Guid id)
        {
            return id.ToString("N");
        }

        public static Guid ToGuidFromDbId(this string dbId)
        {
            return Guid.ParseExact(dbId, "N");
        }
    }
}
