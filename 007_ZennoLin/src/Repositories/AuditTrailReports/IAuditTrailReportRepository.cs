/*
 * Declares the search contract for audit-trail and experiment-profile reports, along with two of
 * its data types. One is a result holder for user-management records. The other is the criteria
 * object for experiment-profile searches, whose IsSearchAll flag lets the accessor choose an
 * unfiltered query.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZennoLin.Repositories.AuditTrailReports
{
    /// <summary>
    /// Extends IDisposable, so callers are expected to dispose implementations. The experiment
    /// search is offered both as a Task and as a blocking call.
    /// </summary>
    public interface IAuditTrailReportRepository : IDisposable
    {
        Task<ExperiementAuditReportSearchResult> SearchExperimentTrailReportAsync(
                ExperimentAuditReportSearchCriteria criteria);

        ExperiementAuditReportSearchResult SearchExperimentTrailReport(
                ExperimentAuditReportSearchCriteria criteria);

        Task<UserManagementAuditReportSearchResult> SearchUserManagementTrailReportAsync(
                UserManagementAuditReportSearchCriteria criteria);

        Task<SystemAuditReportSearchResult> SearchSystemTrailReportAsync(
                SystemAuditReportSearchCriteria criteria);

        Task<ExperimentProfileReportSearchResult> SearchExperimentProfileReportAsync(
                ExperimentProfileReportSearchCriteria criteria);
    }

    public class UserManagementAuditReportSearchResult
    {
        public UserManagementAuditReportSearchResult()
        {
            // Starts with an empty list, so a fresh result never exposes null Records. The setter
            // is internal, so only this assembly can replace the list.
            Records = new List<AuditRecord>();
        }
        public List<AuditRecord> Records { get; internal set; }
    }

    public class ExperimentProfileReportSearchCriteria
    {
        public Guid? ExperimentId { set; get; }
        public long? CreatorUserId { set; get; }
        public long? LastModifierUserId { set; get; }
        public TimeRange? CreationTimeRange { set; get; }
        public TimeRange? ModificationTimeRange { set; get; }

        /// <summary>
        /// True only when no filter is set, and a time range that is present but IsAnyTime counts
        /// as no filter. Example: setting just CreatorUserId = 7 gives false, while setting just a
        /// CreationTimeRange with IsAnyTime gives true.
        /// </summary>
        public bool IsSearchAll
        {
            get
            {
                return !(ExperimentId.HasValue || CreatorUserId.HasValue ||
                            LastModifierUserId.HasValue || 
                            (CreationTimeRange.HasValue && !CreationTimeRange.Value.IsAnyTime) ||
                            (ModificationTimeRange.HasValue && !ModificationTimeRange.Value.IsAnyTime));
            }
        }
    }
}
