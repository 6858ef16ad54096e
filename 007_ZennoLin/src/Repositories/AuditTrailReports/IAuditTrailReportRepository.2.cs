/*
 * Runs audit trail report searches; each takes a criteria object and returns a matching result
 * object, covering experiment, system, user management and experiment profile reports. Only the
 * experiment search has both a Task-returning and a blocking form.
 */
using CTG_Entities;
using System;
using System.Threading.Tasks;

namespace ZennoLin.Repositories.AuditTrailReports
{
    public interface IAuditTrailReportRepository : IDisposable
    {
        Task<ExperiementAuditReportSearchResult> SearchExperimentTrailReportAsync(ExperimentAuditReportSearchCriteria criteria);
        ExperiementAuditReportSearchResult SearchExperimentTrailReport(ExperimentAuditReportSearchCriteria criteria);
        Task<SystemAuditReportSearchResult> SearchSystemTrailReportAsync(SystemAuditReportSearchCriteria criteria);
        Task<UserManagementAuditReportSearchResult> SearchUserManagementTrailReportAsync(UserManagementAuditReportSearchCriteria criteria);
        Task<ExperimentProfileReportSearchResult> SearchExperimentProfileReportAsync(ExperimentProfileReportSearchCriteria criteria);
    }
}
