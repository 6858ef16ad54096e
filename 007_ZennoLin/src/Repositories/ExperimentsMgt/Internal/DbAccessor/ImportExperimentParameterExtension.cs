/*
 * Converts an ExperimentParameter into the ExperimentAuditSession that AddNewExperiment passes to
 * the insertion accessor. A null parameter gives null. The other fields are copied by position,
 * with the literal true and null placed in two fixed slots of the constructor call.
 */
using ZennoLin.Repositories.ExperimentAuditTrail;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor
{
    internal static class ImportExperimentParameterExtension
    {
        public static ExperimentAuditSession ToExperimentAuditSession(this ExperimentParameter thisObj)
        {
            if (thisObj == null)
            {
                return null;
            }

            // Arguments are matched by position, so their order must follow the
            // ExperimentAuditSession constructor.
            return new ExperimentAuditSession(thisObj.ExperimentId,
                                         thisObj.ExperimentName,
                                         thisObj.ExperimentFileName,
                                         thisObj.ExperimentConcretePathId,
                                         thisObj.ExperimentVirtualDirId,
                                         true,
                                         thisObj.ExperimentChecksum,
                                         null,
                                         thisObj.TemplateId,
                                         thisObj.RetentionPeriod,
                                         thisObj.Validated);
        }
    }
}
