/*
 * Extends ICommand with two set-only Action properties, so callers can attach start and stop
 * callbacks but never read them back.
 */
using DORLAFEN_Command;
using System;
namespace TelviVel.Command
{
    public interface ICommand_RecoverExperimentAuditRecord : ICommand
    {
        Action StartRecoverEvent { set; }

        Action StopRecoverEvent { set; }
    }
}
