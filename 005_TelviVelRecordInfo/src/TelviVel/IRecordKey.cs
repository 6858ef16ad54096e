/*
 * Record key contract whose only member is a read-write OperateMode.
 */
namespace TelviVel
{
    public interface IRecordKey
    {
        /// <summary>
        /// 表示操作日志记录来自于哪个模式
        /// </summary>
        EnumOperateMode OperateMode
        {
            get; set;
        }
    }
}
