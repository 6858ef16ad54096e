using System.Collections.Generic;

namespace VelbeFen
{
    //Tube Set 资料
    public struct SetTubeInfo
    {
        /// <summary>
        /// Being a struct, copies share the same List instances, so editing a list through one copy
        /// changes it for every copy.
        /// </summary>
        public SetTubeType Type { get; set; }           //Set 类型
        public List<string> SetTubeName { get; set; }   //set 属于的Tube(s) ※Type == SetTubeType.Group用※
                                                        //StatisticsLib::IStatisticSource.TubeGUID
        public List<string> PreviousOwnedTubeNameList { get; set; } //指定Set的起源Tubes ※here is NULL.※
                                                                    //Project Settings::Compensation::OwnedTubeName2SignalName
        public List<string> ListSelectedPlotViewID { get; set; } //若有選中機台 , 則要填 STATISTICS_CONSTANT.DATA_FILTER_CYTOMETER
    }
}
