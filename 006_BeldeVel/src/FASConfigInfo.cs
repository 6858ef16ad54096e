
/*
 * Daily-clean durations per well and for the clean swab, which default to 60 and 180.
 */
namespace BeldeVel
{
    /// <summary>
    /// 每日清洗时长配置
    /// </summary>
    public class FASConfigInfo
    {
        public int DailyClean_Duration_PerWell { get; set; }
        public int DailyClean_Duration_CleanSwab { get; set; }

        public FASConfigInfo()
        {
            this.DailyClean_Duration_PerWell = 60;
            this.DailyClean_Duration_CleanSwab = 180;
        }
    }
}
