using System;
using ZennoLin.Internal.DbSchema;
using ZennoLin.Internal.DbSchema.Entities;
using ZennoLin.Utils;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    /// <summary>
    /// Represents an experiment electornic signatrue record.
    /// </summary>
    public class ExperimentSignatureRecord
    {
        /// <summary>
        /// Built only from a database entity, and only the display name can be changed afterwards.
        /// </summary>
        public Guid ExperimentId { get; internal set; }

        /// <summary>
        /// Note, if an user deleted, value of this property should be set to <see cref="SystemUserId.Deleted"/>
        /// </summary>
        public long UserId { get; internal set; }

        /// <summary>
        /// Currently it is set by parameter, however, the Users management module should autonatically get it,
        /// and then set to this property for us.
        /// Note, if an user deleted, value of this property should be computed by method GetDisplayNameOf of UserMgtServiceSingleton.
        /// </summary>
        public string UserDisplayName { get; set; }

        public string SignatureName { get; internal set; }

        public DateTime DateTime { get; internal set; }

        public string Comments { get; internal set; }

        /// <summary>
        /// Creates an new instance from a databse entity.
        /// </summary>
        /// <param name="dbEntity"></param>
        internal ExperimentSignatureRecord(ExperimentSignatureRecordEntity dbEntity)
        {
            // The stored id is turned back into a Guid with the project's own conversion.
            ExperimentId = dbEntity.ExperimentId.ToGuidFromDbId();
            UserId = dbEntity.UserId;
            UserDisplayName = dbEntity.UserDisplayName;
            SignatureName = dbEntity.SignatureName;
            Comments = dbEntity.Comments;
            // The time is stored in UTC and shown here in local time, so DateTime changes with the
            // machine's time zone.
            DateTime = dbEntity.UtcTimestamp.ToLocalTime();
        }
    }
}
