using System;
using CTG_Entities;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// Represents the Data Maintenance Record base class
    /// </summary>
    public class DataMaintenanceRecord
    {
        /// <summary>
        /// This api is for inherited class
        /// </summary>
        /// <param name="user">The user who did the Operation</param>
        /// <param name="activityId">The Activity id</param>
        /// <param name="recordMetadata">The Operation data</param>
        public DataMaintenanceRecord(User user, DataMaintenanceActivityId activityId, string recordMetadata)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            // The default enum value, zero, is rejected as Unknown.
            if (activityId == default(DataMaintenanceActivityId))
            {
                throw new ArgumentException($"The {nameof(activityId)} shall not be Unknown.", nameof(activityId));
            }
            if (string.IsNullOrWhiteSpace(recordMetadata))
            {
                throw new ArgumentException($"The {nameof(recordMetadata)} shall not be null, empty or white space.", nameof(recordMetadata));
            }

            ActivityId          = activityId;
            RecordMetadata      = recordMetadata;
            User                = user;
            // The timestamp is taken at construction. Its setter is public, so callers may
            // overwrite it.
            UtcTimestamp        = DateTime.UtcNow;
        }

        /// <summary>
        /// The Activity id
        /// </summary>
        public DataMaintenanceActivityId ActivityId { get; internal set; }
        
        /// <summary>
        /// The Operation data
        /// </summary>
        public string RecordMetadata { get; internal set; }

        /// <summary>
        /// The user who did the Operation
        /// </summary>
        public User User { get; internal set; }

        /// <summary>
        /// The UTC timestamp when the action occurs
        /// </summary>
        public DateTime UtcTimestamp { get; set; }
    }
}
