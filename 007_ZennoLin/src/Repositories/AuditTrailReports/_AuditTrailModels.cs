/*
 * Plain data models for audit-trail reports. Criteria classes carry filters into a search, and
 * result classes carry lists of AuditRecord or ExperimentProfile rows back out. Records, profiles
 * and results have internal setters, so only code in this assembly fills them, while most criteria
 * filters are public to set. The system and user-management criteria reject a bad time window in
 * their constructors. TimeRange only reports whether its range is valid and leaves any rejection
 * to its caller. Result classes create their list in the constructor, so a fresh result holds an
 * empty list rather than null.
 */
using System;
using System.Collections.Generic;

namespace ZennoLin.Repositories.AuditTrailReports
{
    /// <summary>
    /// One audit-trail entry as returned in report results: who acted (id, login name, full name),
    /// an int operation code, the UTC time, and old, new and common data held as strings.
    /// </summary>
    public class AuditRecord
    {
        public long UserId { get; internal set;}
        public string UserName { get; internal set;}
        public string UserFullName { get; internal set;}
        public int OperationId { get; internal set;}
        public DateTime UtcTimestamp { get; internal set;}
        public string CommonData { get; internal set;}
        public string OldValue { get; internal set;}
        public string NewValue { get; internal set;}
    }

    /// <summary>
    /// Result of an experiment-profile search; the list starts empty and is filled by assembly code
    /// through the internal setter.
    /// </summary>
    public class ExperimentProfileReportSearchResult
    {
        public ExperimentProfileReportSearchResult()
        {
            ExperimentProfiles = new List<ExperimentProfile>();
        }

        public List<ExperimentProfile> ExperimentProfiles { get; internal set; }
    }

    public class ExperimentProfile
    {
        public Guid ExperimentId { get; internal set;}

        public string ExperimentName { get; internal set;}

        public string ExperimentDescription { get; internal set;}
        
        /// <summary>
        /// Path, virtual directory and template ids are nullable, so a profile may have none of
        /// them.
        /// </summary>
        public long? ExperimentConcretePathId { get; internal set;}

        public long? ExperimentVirtualDirId { get; internal set;}

        public Guid? ExperimentTemplateId { get; internal set;}

        public long CreatorUserId { get; internal set;}

        public string CreatorUserName { get; internal set; }

        public string CreatorUserFullName { get; internal set; }

        public long LastModifierUserId { get; internal set; }

        public string LastModifierUserName { get; internal set; }

        public string LastModifierFullName { get; internal set; }

        public DateTime UtcCreationTime { get; internal set; }

        public DateTime UtcLastModificationTime { get; internal set; }

        public bool IsDeleted { get; internal set; }
    }

    /// <summary>
    /// Both ends are optional. As a struct, a default TimeRange has both ends null, so it reports
    /// IsAnyTime true and IsValidRange true.
    /// </summary>
    public struct TimeRange
    {
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }

        public bool HaveBothStartAndEndTime { get { return Start.HasValue && End.HasValue; } }

        // any time means from the very beginning to the end of everything
        public bool IsAnyTime { get { return !Start.HasValue && !End.HasValue; } }

        /// <summary>
        /// A range with either end missing counts as valid, and only two set ends are compared.
        /// Equal ends pass: Start = End = 10:00 gives true, while Start 11:00 with End 10:00 gives
        /// false.
        /// </summary>
        public bool IsValidRange 
        {
            get 
            {
                if (!Start.HasValue) { return true; }
                if (!End.HasValue) { return true; }
                return Start.Value <= End.Value;
            }
        }
    }

    public class ExperiementAuditReportSearchResult
    {
        public ExperiementAuditReportSearchResult()
        {
            Records = new List<AuditRecord>();
        }

        public List<AuditRecord> Records { get; internal set; }

        /// <summary>
        /// Non-null when some records were deleted up to this UTC time; HaveRecordsDeleted is
        /// derived from it alone and does not look at AreAllRecordsDeleted.
        /// </summary>
        public DateTime? RecordsDeletedUntilUtcTimestamp { get; internal set; }

        public bool AreAllRecordsDeleted { get; internal set; }

        public bool HaveRecordsDeleted { get { return RecordsDeletedUntilUtcTimestamp.HasValue; } }
    }

    public class ExperimentAuditReportSearchCriteria
    {
        /// <summary>
        /// The experiment id must be given here and has only an internal setter afterwards; all
        /// other filters are nullable or strings that callers set as needed.
        /// </summary>
        public ExperimentAuditReportSearchCriteria(Guid experimentId)
        {
            this.ExperimentId = experimentId;
        }

        public Guid ExperimentId { get; internal set; }

        public DateTime? UtcStartTime { get; set; }

        public DateTime? UtcEndTime { get; set; }

        public long? UserId { get; set; }

        public int? OperationId { get; set; }

        /// <summary>
        /// Nullable, so a caller can leave the sort direction unset instead of choosing ascending
        /// or descending.
        /// </summary>
        public bool? UtcTimestampOrderByAsc { get; set; }

        public bool? OnlyQuerySignatureRecords { get; set; }

        public string LikeUserName { get; set; }

        public string LikeUserFullName { get; set; }

        public string LikeUserNameOrFullName { get; set; }
    }

    public class SystemAuditReportSearchCriteria
    {
        public SystemAuditReportSearchCriteria(DateTime startTimeUtc, DateTime endTimeUtc)
        {
            // The window must be ordered and span at most one calendar year via AddYears. Equal
            // start and end passes, and an end exactly one year after the start passes. One tick
            // later throws for endTimeUtc, and an end before the start throws for startTimeUtc.
            if (startTimeUtc > endTimeUtc) { throw new ArgumentOutOfRangeException("startTimeUtc"); }
            if (endTimeUtc > startTimeUtc.AddYears(1)) { throw new ArgumentOutOfRangeException("endTimeUtc"); }

            this.UtcStartTime = startTimeUtc;
            this.UtcEndTime = endTimeUtc;
        }

        /// <summary>
        /// Private setters keep the checked window fixed after construction; only UserId and
        /// OperationId can be changed later.
        /// </summary>
        public DateTime UtcStartTime { get; private set; }

        public DateTime UtcEndTime { get; private set; }

        public long? UserId { get; set; }

        public int? OperationId { get; set; }
    }

    public class SystemAuditReportSearchResult
    {
        public SystemAuditReportSearchResult()
        {
            Records = new List<AuditRecord>();
        }
        
        public List<AuditRecord> Records { get; internal set; }        

        /// <summary>
        /// Same role as RecordsDeletedUntilUtcTimestamp in the experiment result;
        /// HaveRecordsDeleted reads only this value.
        /// </summary>
        public DateTime? RecordsDeletedUntillUtcTimestamp { get; internal set; }

        public bool AreAllRecordsDeleted { get; internal set; }

        public bool HaveRecordsDeleted { get { return RecordsDeletedUntillUtcTimestamp.HasValue; } }
    }

    public class UserManagementAuditReportSearchCriteria
    {
        /// <summary>
        /// The same ordering and one-year limit as the system criteria, checked in the same order.
        /// </summary>
        public UserManagementAuditReportSearchCriteria(DateTime startTimeUtc, DateTime endTimeUtc)
        {
            if (startTimeUtc > endTimeUtc) { throw new ArgumentOutOfRangeException("startTimeUtc"); }
            if (endTimeUtc > startTimeUtc.AddYears(1)) { throw new ArgumentOutOfRangeException("endTimeUtc"); }

            this.UtcStartTime = startTimeUtc;
            this.UtcEndTime = endTimeUtc;
        }

        public DateTime UtcStartTime { get; private set; }

        public DateTime UtcEndTime { get; private set; }

        public long? UserId { get; set; }

        public int? OperationId { get; set; }
    }
}
