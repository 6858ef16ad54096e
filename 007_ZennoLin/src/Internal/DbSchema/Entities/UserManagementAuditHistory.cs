/*
 * Has the same columns as SystemAuditHistory and is registered in AppDbContext through
 * UserManagementAuditHistoryMap.
 */
using CTG_Entities;
using System;


namespace ZennoLin.Internal.DbSchema.Entities
{
    internal class UserManagementAuditHistory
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
