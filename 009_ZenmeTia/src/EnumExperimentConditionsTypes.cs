namespace ZenmeTia
{
    /// <summary>
    /// 实验条件
    /// </summary>
    public enum EnumExperimentConditionsTypes
    {
        /// <summary>
        /// The order sets the underlying values; if they are stored anywhere, add new entries
        /// before EndOfDefine only.
        /// </summary>
        None ,    //无
        Group,//分组
        NameRule,//试管命名规则
        SampleID,//管SampleID
        Channel,//通道参数设置
        Label,//图表标签
        Acq,//PMT与阈值
        Compensation,//补偿
        StoppingRule,//采集停止规则
        Mix, //翻转混匀
        Backflush,//自动清洗
        CustomSampleMetadatas, //自定义元数据信息
        /// <summary>
        /// Marks the end of the range, for loops over the valid types; it is not a real condition.
        /// </summary>
        EndOfDefine//边界值
    }
}
