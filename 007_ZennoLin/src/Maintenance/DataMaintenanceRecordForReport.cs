using System;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// The Data Maintenance Record for report
    /// </summary>
    public class DataMaintenanceRecordForReport
    {
        /// <summary>
        /// The Operator's user name
        /// </summary>
        public string Username { get; internal set; }

        /// <summary>
        /// The Operator's full name
        /// </summary>
        public string UserFullName { get; internal set; }

        /// <summary>
        /// The utc timestamp when the maintenance action occurs.
        /// </summary>
        public DateTime UtcTimestamp { get; internal set; }

        /// <summary>
        /// The Maintenance Activity Id
        /// </summary>
        public DataMaintenanceActivityId ActivityId { get; internal set; }

        /// <summary>
        /// The dynamic encoded Record metadata for import history
        /// e.g.: {"Result":"Successes","Action":"Restore","Path":"C:\\Temp\\db\\_Application15.db.bak","modulesImported":"e-Scribe"}
        /// e.g.: {"Result":"Successes","Action":"Backup","Path":"C:\\Temp\\db\\backup\\_Application15_20210806211932.db.bak"}
        /// </summary>
        public string RecordMetadata { get; internal set; }
    }
}
