/*
 * Hands out a new experiment-audit-record recovery command on each call, typed only as its
 * interface.
 */
using TelviVel.Command;

namespace TelviVel
{
    public static class CommandFactory
    {
        public static ICommand_RecoverExperimentAuditRecord CreateRecoverExperimentAuditRecord()
        {
            return new CTG_Command_RecoverExperimentAuditRecord();
        }
    }
}
