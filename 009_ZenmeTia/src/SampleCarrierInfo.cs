/*
 * Describes a serializable sample carrier: identity, type and type name, mix placement, name, well
 * order, the wells it holds and which well is current. Copy takes the carrier settings from
 * another instance and, on request, deep-copies its wells through WellInfo.Copy. Copy never copies
 * the UID, so each instance keeps its own identity. A hook that runs after deserialization fills
 * in the type name and mix type for data that lacks them. The auto-record index map is not
 * serialized and is rebuilt lazily.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using BeldeVel;

namespace ZenmeTia
{
    /// <summary>
    /// 样品栈样式信息类
    /// </summary>
    [Serializable]
    public class SampleCarrierInfo
    {
        #region props

        /// <summary>
        /// UID
        /// </summary>
        public string UID
        {
            get { return m_UID; }
            set { m_UID = value; }
        }

        /// <summary>
        /// 样品栈类型
        /// </summary>
        public EnumSampleCarrierType SampleCarrierType
        {
            get { return m_SampleCarrierType; }
            set { m_SampleCarrierType = value; }
        }

        /// <summary>
        /// 样品栈类型字符串
        /// </summary>
        public string SampleCarrierTypeName
        {
            get { return m_SampleCarrierTypeName; }
            set { m_SampleCarrierTypeName = value; }
        }

        /// <summary>
        /// 样品平台摆放方式
        /// </summary>
        public EnumMixType MixType
        {
            get { return m_MixType; }
            set { m_MixType = value; }
        }

        /// <summary>
        /// 样品栈类型名称
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// 孔采集顺序
        /// </summary>
        public EnumSampleOrder SampleOrder
        {
            get { return m_SampleOrder; }
            set { m_SampleOrder = value; }
        }

        /// <summary>
        /// 孔信息
        /// </summary>
        public List<WellInfo> WellsInfo
        {
            get { return m_WellsInfo; }
            set { m_WellsInfo = value; }
        }

        /// <summary>
        /// 当前孔的索引
        /// </summary>
        public int CurrentWellIndex
        {
            get { return m_CurrentWellIndex; }
            set { m_CurrentWellIndex = value; }
        }

        /// <summary>
        /// 指示自动记录的管的孔的索引
        /// </summary>
        public Dictionary<int, int> DicWellIndexToAutoRecordTargetSeq
        {
            // Created on first read, because the field is skipped by serialization and comes back
            // null after loading. The getter never returns null; the setter can still store null,
            // and the next read replaces it with an empty map.
            get
            {
                if( this.m_DicWellIndexToAutoRecordTargetSeq == null )
                {
                    this.m_DicWellIndexToAutoRecordTargetSeq = new Dictionary<int, int>( );
                }
                return this.m_DicWellIndexToAutoRecordTargetSeq;
            }
            set { m_DicWellIndexToAutoRecordTargetSeq = value; }
        }

        #endregion props

        #region fields
        private string m_UID;
        private EnumSampleCarrierType m_SampleCarrierType;
        /// <summary>
        /// Marked optional so that streams written without this field still load. Field
        /// initializers do not run during deserialization, so such data arrives with null here
        /// until OnDeserialized fills it.
        /// </summary>
        [OptionalField]//版本v3.8.200新增
        private string m_SampleCarrierTypeName = string.Empty;
        private List<WellInfo> m_WellsInfo;
        private int m_CurrentWellIndex;
        private string m_Name;
        private EnumSampleOrder m_SampleOrder;
        /// <summary>
        /// Also optional; when absent from the stream it keeps the enum's zero value unless
        /// OnDeserialized overrides it.
        /// </summary>
        [OptionalField]
        private EnumMixType m_MixType;//版本v3.8.700新增
        /// <summary>
        /// 指示自动记录的管的孔的索引
        /// </summary>
        [NonSerialized]
        private Dictionary<int, int> m_DicWellIndexToAutoRecordTargetSeq = null;//序列号不负责序列化，以防止软件升级之后导致旧的文件读入失败
        #endregion fields

        public SampleCarrierInfo( )
        {
            this.m_UID = Guid.NewGuid( ).ToString( );
            this.m_SampleCarrierType = EnumSampleCarrierType.Plate96;
            this.m_SampleCarrierTypeName = SampleCarrierTypeUtils.SampleCarrierTypeToString( this.m_SampleCarrierType );
            this.m_MixType = EnumMixType.AutoMix;
            this.m_Name = string.Empty;
            this.m_SampleOrder = EnumSampleOrder.Regular_Rect_X_Straight;
            this.m_WellsInfo = new List<WellInfo>( );
            // -1 marks that no well is current yet.
            this.m_CurrentWellIndex = -1;
        }

        /// <summary>
        /// 深拷贝
        /// </summary>
        /// <param name="iscopyWellInfo">是否复制WellsInfo和CurrentWellIndex</param>
        public void Copy( SampleCarrierInfo source, bool iscopyWellInfo )
        {
            // Only carrier settings are taken here; the UID and the auto-record map stay as they
            // were in this instance.
            this.m_SampleCarrierType = source.SampleCarrierType;
            this.m_SampleCarrierTypeName = source.SampleCarrierTypeName;
            this.m_MixType = source.m_MixType;
            this.m_SampleOrder = source.SampleOrder;
            this.m_Name = source.m_Name;

            // When false, this instance keeps its own wells list and current index. When true, a
            // null source list stays null and each well is cloned, so edits to the copied wells do
            // not reach the source wells.
            if( iscopyWellInfo )
            {
                if( source.WellsInfo == null )
                {
                    this.m_WellsInfo = null;
                }
                else
                {
                    this.m_WellsInfo = new List<WellInfo>( );
                    foreach( WellInfo item in source.WellsInfo )
                    {
                        WellInfo tmp = new WellInfo( );
                        tmp.Copy( item );
                        this.m_WellsInfo.Add( tmp );
                    }
                }

                this.m_CurrentWellIndex = source.CurrentWellIndex;
            }
        }

        [OnDeserialized]
        private void OnDeserialized( StreamingContext context )
        {
            // A blank or null type name marks data saved before the name existed. The name is then
            // derived from the deserialized type and MixType is reset. A stream that already has a
            // name keeps whatever MixType it carried.
            if( string.IsNullOrWhiteSpace( this.SampleCarrierTypeName ) )
            {
                this.SampleCarrierTypeName = SampleCarrierTypeUtils.SampleCarrierTypeToString( this.SampleCarrierType );
                this.MixType = EnumMixType.AutoMix;
            }
        }

    }
}
