/*
 * Audit row with a user id, an integer operation code, a UTC time, and common, old and new values
 * stored as strings, with no navigation properties.
 */
using CTG_Entities;
using System;

namespace ZennoLin.Internal.DbSchema.Entities
{
    internal class SystemAuditHistory
    {
        public long Id { get; set; }

        public long UserId { get; set; }

        public int Operation { get; set; }

        public DateTime UtcTimestamp { get; set; }

        public String CommonData { get; set; }

        public String OldValue { get; set; }

        public String NewValue { get; set; }
    }
}
