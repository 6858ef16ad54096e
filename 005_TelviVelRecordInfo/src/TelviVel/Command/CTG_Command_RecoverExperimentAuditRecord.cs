using CTG_Entities;
using CTG_Entities.Utilities;
using System;

namespace TelviVel.Command
{
    /// <summary>
    /// Startup command that closes out experiments that were cut off abnormally, and raises start
    /// and stop events around the recovery.
    /// </summary>
    internal class CTG_Command_RecoverExperimentAuditRecord : DORLAFEN_Command.DORLAFEN_Command, ICommand_RecoverExperimentAuditRecord
    {
        /// <summary>
        /// 当前命令开始事件
        /// </summary>
        public Action StartRecoverEvent { private get; set; }

        /// <summary>   
        /// 当前命令结束事件
        /// </summary>
        public Action StopRecoverEvent { private get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CTG_Command_RecoverExperimentAuditRecord()
        {

        }

        /// <summary>
        /// 命令操作
        /// </summary>
        public override void Do()
        {
            // 只在实验模式下处理
            if (AppUtility.ApplicationMode != EnumApplicationMode.CFR) 
            {
                // Only the CFR mode keeps experiment audit sessions; in any other mode there is
                // nothing to recover, so neither event is raised.
                return;
            }

            // 判断是否文件中还有异常中断的未打包数据
            if (!TelviVel_Factory.AuditTrailManage.IsThereAnyAbnormalExperiment)
            {
                // If no interrupted experiment is left, it returns before StartRecoverEvent, so
                // listeners only see events when recovery actually runs.
                return;
            }

            // 进入恢复功能
            if (StartRecoverEvent != null)
                StartRecoverEvent();

            // StopRecoverEvent is raised after this block whether the close-out succeeds or
            // throws, so a listener that reacted to the start event is always released.
            try
            {
                // 恢复中断的实验
                TelviVel_Factory.AuditTrailManage.CloseAbnormalExperiment();
                // Holds the thread for 20000 ms (20 s) after the close-out and before the stop
                // event is raised.
                System.Threading.Thread.Sleep(20000);

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("CloseAbnormalExperiment failed: " + ex);
            }

            // 结束恢复功能
            if (StopRecoverEvent != null)
                StopRecoverEvent();
        }
    }
}
