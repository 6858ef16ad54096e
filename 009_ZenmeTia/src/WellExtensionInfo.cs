/*
 * Carries per-well result details: tube name, SampleID, event count, time, compensation and
 * lost-data flags, and custom metadata. The constructor leaves nothing null: the strings are
 * empty, the count is zero, the time is DateTime.MinValue and the metadata list is empty. Equals
 * compares field by field and returns false at the first difference.
 */
using VelbeFen;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeTia
{
    public class WellExtensionInfo
    {
        #region props

        /// <summary>
        /// 管名称
        /// </summary>
        public string WellName { get; set; }

        /// <summary>
        /// 样本ID
        /// </summary>
        public string SampleID { get; set; }

        /// <summary>
        ///  事件数
        /// </summary>
        public long EventsCount { get; set; }

        /// <summary>
        /// 采集时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 使用补偿信息
        /// </summary>
        public bool UseCompensation { get; set; }

        /// <summary>
        /// 是否丢失数据
        /// </summary>
        public bool IsloseData { get; set; }
        public List<CustomSampleProperty> CustomSampleMetadatas { get; set; }

        #endregion props
        public WellExtensionInfo( )
        {
            this.WellName = string.Empty;
            this.SampleID = string.Empty;
            this.EventsCount = 0;
            this.Time = DateTime.MinValue;
            this.UseCompensation = false;
            this.IsloseData = false;
            this.CustomSampleMetadatas = new List<CustomSampleProperty>();
        }

        /// <summary>
        /// A null source throws at its first property read.
        /// </summary>
        public bool Equals( WellExtensionInfo source )
        {
            // Ordinal comparison makes names that differ only in case unequal; static
            // string.Equals treats two nulls as equal.
            if( !string.Equals( this.WellName, source.WellName, StringComparison.Ordinal ) )
            {
                return false;
            }
            if( !string.Equals( this.SampleID, source.SampleID, StringComparison.Ordinal ) )
            {
                return false;
            }
            if( this.EventsCount != source.EventsCount )
            {
                return false;
            }
            if( this.Time != source.Time )
            {
                return false;
            }
            if( this.UseCompensation != source.UseCompensation )
            {
                return false;
            }
            if( this.IsloseData != source.IsloseData )
            {
                return false;
            }
            // The metadata comparison ignores order: the counts must agree and each item here must
            // equal some item in source. A null list on either side throws.
            if (this.CustomSampleMetadatas.Count!= source.CustomSampleMetadatas.Count)
            {
                return false;
            }
            foreach (var metadata in this.CustomSampleMetadatas)
            {
                if (!source.CustomSampleMetadatas.Any(item => item.Equals(metadata)))
                {
                    return false;
                }
            }
            return true;

        }
    }
}
