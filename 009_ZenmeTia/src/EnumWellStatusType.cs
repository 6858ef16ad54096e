namespace ZenmeTia
{
    /// <summary>
    /// 孔的状态
    /// </summary>
    public enum EnumWellStatusType
    {
        // 显示"测试管释放槽"界面指示区的色块颜色
        Empty,// 孔中无试管
        /// <summary>
        /// Status values follow the well's progress from defined, through run data, to recorded
        /// data.
        /// </summary>
        NotCollectedSample,//已定义采集数据
        HasRunData,//已采集原始流式数据
        HasRecordData,//已记录原始流式数据
        Interrupt//保存了阶段标签信息及对应的数据，但是样品计数在达到自己设置条件之前
    }
}
