using System;

namespace ZennoLin.Repositories.UserMgt
{
    /// <summary>
    /// The purpose of this class is to hold user management audit data.
    /// </summary>
    /// <since>17.0.0.0</since>
    public class UserManagementAuditRecord
    {
        /// <summary>
        /// The value specifies the identifier of the user that the operation denoted in
        /// <see cref="OperationId" /> applied to.
        /// </summary>
        /// <since>17.0.0.0</since>
        public long UserId { get; set; }

        /// <summary>
        /// The instance that the operation is invoked.
        /// </summary>
        /// <since>17.0.0.0</since>
        public DateTime UtcTimestamp { get; set; }

        /// <summary>
        /// Additional information pertinent of the operation denoted in
        /// <see cref="OperationId" /> .
        /// This property may be set to null.
        /// </summary>
        /// <since>17.0.0.0</since>
        public string CommonData { get; set; }

        /// <summary>
        /// The old value of the property being modified.
        /// It may or may not be serialized to e.g.
        /// JSON.
        /// </summary>
        /// <since>17.0.0.0</since>
        public string OldValue { get; set; }

        /// <summary>
        /// The new value of the property being modified.
        /// </summary>
        /// <since>17.0.0.0</since>
        public string NewValue { get; set; }

        /// <summary>
        /// The value specifies the nature of the operation being performed.
        /// </summary>
        /// <since>17.0.0.0</since>
        public int OperationId { get; private set; }

        /// <summary>
        /// Initializes a new instance of this class with the specified user ID
        /// and the operation ID.
        /// The remaining properties are initialized with default values.
        /// The property <see cref="UtcTimestamp" /> is set to <see cref="DateTime.UtcNow" />.
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="operationId">CFR operation ID</param>
        /// <since>17.0.0.0</since>
        public UserManagementAuditRecord(long userId, int operationId)
        {
            this.UtcTimestamp = DateTime.UtcNow;
            this.UserId = userId;
            this.OperationId = operationId;
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        /// <returns>
        /// A String that represents the current Object.
        /// </returns>
        /// <since>17.0.0.0</since>
        public override string ToString()
        {
            return string.Format("User Management Audit Record UserId: {0}, Time stamp(UTC): {1}, Common Data: {2}, Old Value: {3}, New Value {4}.",
                this.UserId, this.UtcTimestamp, this.CommonData, this.OldValue, this.NewValue);
        }
    }
}
