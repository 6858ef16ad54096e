using System;

namespace ZennoLin.Repositories.SystemAuditTrail
{
    /// <summary>
    /// Represents an record holding system audit trail data.
    /// </summary>
    public class SystemAuditRecord
    {
        public SystemAuditRecord(long userId, int operationId) 
        {
            // This timestamp also decides which dated table the record goes to when it is stored.
            UtcTimestamp = DateTime.UtcNow;
            UserId = userId;
            OperationId = operationId;
        }

        /// <summary>
        /// Id of user who issued this operaion. If a user Id is unknown, set it to SystemUserIds.Unknown.
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// UTC timestamp of operation. Please use UTC time.
        /// </summary>
        public DateTime UtcTimestamp { get; set; }

        /// <summary>
        /// Common data of of operation.
        /// </summary>
        public string CommonData { get; set; }

        /// <summary>
        /// Previous value of operation
        /// </summary>
        public string OldValue { get; set; }

        /// <summary>
        /// New value of operation.
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// Operation id defined in namespace SystemAuditOperationId.
        /// A possible value: SystemAuditOperationId.UserAddedOrUpdated
        /// </summary>
        public int OperationId { get; private set; }

        public override string ToString()
        {
            // OperationId is not included in this text.
            return string.Format(@"Audit Record UserId: {0}, Time stamp(UTC): {1}, Common Data: {2}, Old Value: {3}, New Value {4}.",
                UserId, UtcTimestamp, CommonData, OldValue,  NewValue);
        }
    }
}
