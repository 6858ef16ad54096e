/*
 * Describes a tube's collection stage and the tube system settings. TubeCollectState lists three
 * stages, ToBeCollect, CollectStart and DataSaved. TubeCollectStateInfo binds one stage to a tube
 * UID that only its constructor can set, and starts at ToBeCollect. TubeSystemConfigInfo is a
 * plain struct of limits and options.
 */
using System;

namespace VelbeFen
{
    public enum TubeCollectState
    {
        ToBeCollect = 0,   // 待收件
        CollectStart,      // 收件中, 不產生PRM
        DataSaved,         // 已保存, 產生 PRM
    };

    [Serializable]
    public class TubeCollectStateInfo
    {
        public TubeCollectState CollectState { get; set; }
        public string UID { get; private set; }

        public TubeCollectStateInfo(string uid)
        {
            UID = uid;
            CollectState = TubeCollectState.ToBeCollect;
        }
    }

    public struct TubeSystemConfigInfo
    {
        public int TubeNameLengthLimit;
        public int LoadTubeCount;
        public int AnalysisTubeMemoryUpperLimitMB;
        public int SampleIDLength;
        public int RemarksLength;
        public string TubeNameRule;
        public int MaxTubeCount;
        public string TubeListColumns;
        public bool EnableCRCCheck;
    }
}
