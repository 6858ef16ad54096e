namespace TelviVel
{
    /// <summary>
    /// This records the working mode an audit log entry was produced in. Its values are the
    /// implicit 0 to 4.
    /// </summary>
    public enum EnumOperateMode
    {
        /// <summary>
        /// 采集
        /// </summary>
        Collect,
        /// <summary>
        /// 分析
        /// </summary>
        Analyze,
        /// <summary>
        /// 补偿管理
        /// </summary>
        CompensationMode,
        /// <summary>
        /// 系统质控
        /// </summary>
        QC,
        /// <summary>
        /// 乳胶珠检查
        /// </summary>
        LJ
    }
}
