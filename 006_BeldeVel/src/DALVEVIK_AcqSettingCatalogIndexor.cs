/*
 * Catalog entry for one saved acquisition setting, with its ID, name, file, timestamp, detector
 * configuration and custom-store flag. The creation date is stored as a string, and
 * AcqSettingCreateDate_DateTime converts it to and from DateTime using the invariant culture, with
 * DateTime.MinValue meaning "no date".
 */
using System;
using BeldeVel.HardWare;
using System.ComponentModel;
using System.Globalization;

namespace BeldeVel
{
    /// <summary>
    /// 对应　acqSettingCatalog中的item
    /// </summary>
    [Serializable]
    public class DALVEVIK_AcqSettingCatalogIndexor
    {
        /// <summary>
        /// Id
        /// </summary>
        public string AcqSettingID { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string AcqSettingName { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string AcqSettingFileName { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public string AcqSettingCreateDate { get; set; }

        /// <summary>
        /// 更新时间戳
        /// </summary>
        public long AcqSettingTimeStamp { get; set; }

        /// <summary>
        /// 机器配置信息
        /// </summary>
        public string DetectorConfiguration { get; set; }

        /// <summary>
        ///  自定义存储
        /// </summary>
        [DefaultValue(false)]
        public bool CustomStore { get; set; }

        public DateTime AcqSettingCreateDate_DateTime
        {
            get
            {
                DateTime ret = DateTime.MinValue;
                // A null, empty or unparsable string gives DateTime.MinValue. A failed TryParse
                // writes default(DateTime) to ret, which is MinValue.
                if (!string.IsNullOrEmpty(AcqSettingCreateDate))
                {
                    DateTime.TryParse(AcqSettingCreateDate, CultureInfo.InvariantCulture,
                          DateTimeStyles.None, out ret);
                }

                return ret;
            }

            set
            {
                // MinValue is stored as an empty string, so it reads back as MinValue and the
                // round trip holds.
                if (value == DateTime.MinValue)
                {
                    AcqSettingCreateDate = string.Empty;
                }
                else
                {
                    // Stored with second precision, so fractional seconds are lost when the value
                    // is read back.
                    AcqSettingCreateDate = value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
            }
        }

    }
}
