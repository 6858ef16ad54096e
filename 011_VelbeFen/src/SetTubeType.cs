namespace VelbeFen
{
    public enum SetTubeType               //Tube Set 的类型
    {
        /// <summary>
        /// Previous is 0 and is the default for a new SetTubeInfo.
        /// </summary>
        Previous = 0,   // 前置 : 参考来(一个)源(多为前次别染或未补偿前)的数据分布
        Group,          // 分群 : Comp用. OwnedTubeName2SignalName中的index[1]是原本的Tube, [2]~是已別染的Owner.
        Next,           // 后置 : 经操作后的数据分布
    };
}
