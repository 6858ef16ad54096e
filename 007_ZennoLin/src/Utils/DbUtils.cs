using System;

namespace ZennoLin.Utils
{
    /// <summary>
    /// Guids are stored as 32 hexadecimal digits without separators; a missing id (null) reads as
    /// Guid.Empty.
    /// </summary>
    public static class DbIdExtension
    {
        public static string ToDbIdString(this Guid id)
        {
            return id.ToString("N");
        }

        public static Guid ToGuidFromDbId(this string dbId)
        {
            return dbId == null ? Guid.Empty : Guid.ParseExact(dbId, "N");
        }
    }
}
