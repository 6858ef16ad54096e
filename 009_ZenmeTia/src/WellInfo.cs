/*
 * Describes one well of a sample carrier: index, mix and clean settings with their times, status,
 * group label, naming rule, auto-record flag and well type. The class is serializable, and a
 * version number is written on every save. On load, that number lets older streams be told apart
 * and given the well type they lack. Copy clones the group label and naming rule into new objects
 * instead of sharing them. ClearInfo returns the well to its empty state but keeps its index.
 */
using BeldeVel;
using System;
using System.Runtime.Serialization;

namespace ZenmeTia
{
    /// <summary>
    /// 样品栈孔信息
    /// </summary>
    [Serializable]
    public class WellInfo
    {

        #region props

        /// <summary>
        /// 孔的序列号
        /// </summary>
        public Int32 Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        /// <summary>
        /// 是否进行混匀
        /// </summary>
        public Boolean IsMix
        {
            get { return m_IsMix; }
            set { m_IsMix = value; }
        }

        /// <summary>
        /// 是否进行清洗
        /// </summary>
        public Boolean IsClean
        {
            get { return m_IsClean; }
            set { m_IsClean = value; }
        }

        /// <summary>
        /// 孔的状态
        /// </summary>
        public EnumWellStatusType WellStatus
        {
            get { return m_WellStatus; }
            set { m_WellStatus = value; }
        }

        /// <summary>
        /// 管分组标签
        /// </summary>
        public GroupLabelInfo GroupLabelInfo
        {
            get { return m_groupLabelInfo; }
            set { m_groupLabelInfo = value; }
        }

        /// <summary>
        /// 混匀时间
        /// </summary>
        public int MixTime
        {
            get { return m_mixTime; }
            set { m_mixTime = value; }
        }

        /// <summary>
        /// 清洗时间
        /// </summary>
        public int CleanTime
        {
            get { return m_cleanTime; }
            set { m_cleanTime = value; }
        }

        /// <summary>
        /// 试管命名规则
        /// </summary>
        public TubeNameRuleInfo TubeNameRule
        {
            get { return m_tubeNameRule; }
            set { m_tubeNameRule = value; }
        }

        /// <summary>
        /// 当前孔中的管是否需要自动记录并导出
        /// </summary>
        public bool AutoRecordTarget
        {
            get { return m_autoRecordTarget; }
            set { m_autoRecordTarget = value; }
        }

        /// <summary>
        /// 指示孔状态类型
        /// </summary>
        public EnumWellType WellType
        {
            get { return m_wellType; }
            set { m_wellType = value; }
        }

        #endregion props

        /// <summary>
        /// The value written to m_version before each save. On load, only 0, meaning the field was
        /// absent, is treated specially.
        /// </summary>
        private const int CONST_VERSION = 1;
        #region fields

        private Int32 m_Index;
        private Boolean m_IsClean;
        private Boolean m_IsMix;
        private EnumWellStatusType m_WellStatus;
        private GroupLabelInfo m_groupLabelInfo;
        private Int32 m_mixTime;
        private Int32 m_cleanTime;
        private TubeNameRuleInfo m_tubeNameRule;
        private bool m_autoRecordTarget;

        /// <summary>
        /// Both fields are optional, so streams without them still load, with m_wellType at Empty
        /// and m_version at 0.
        /// </summary>
        [OptionalField( VersionAdded = 2 )]
        private EnumWellType m_wellType;

        [OptionalField( VersionAdded = 2 )]
        private int m_version;//记录数据版本号-用于解决序列化字段是否默认值的情况
        #endregion fields

        public WellInfo( )
        {
            this.m_version = CONST_VERSION;
            // -1 means no index is assigned yet; the group label and naming rule start null, not
            // as empty objects.
            this.m_Index = -1;
            this.m_IsClean = false;
            this.m_IsMix = false;
            this.m_WellStatus = EnumWellStatusType.Empty;
            this.m_groupLabelInfo = null;
            this.m_mixTime = 0;
            this.m_cleanTime = 0;
            this.m_tubeNameRule = null;
            this.m_autoRecordTarget = false;
            this.m_wellType = EnumWellType.Empty;
        }

        /// <summary>
        /// Every field is taken except m_version, which is refreshed at the next save anyway.
        /// </summary>
        public void Copy( WellInfo source )
        {
            this.m_Index = source.Index;
            this.m_IsClean = source.IsClean;
            this.m_IsMix = source.m_IsMix;
            this.m_WellStatus = source.WellStatus;
            this.m_autoRecordTarget = source.AutoRecordTarget;

            // A null source label or rule stays null; otherwise a new object receives the values,
            // so edits to this well's label or rule do not reach the source. The copied label
            // keeps the source's UID.
            if( source.GroupLabelInfo == null )
            {
                this.m_groupLabelInfo = null;
            }
            else
            {
                this.m_groupLabelInfo = new GroupLabelInfo( );

                this.m_groupLabelInfo.Copy( source.GroupLabelInfo );
            }

            this.m_mixTime = source.MixTime;
            this.m_cleanTime = source.CleanTime;

            if( source.TubeNameRule != null )
            {
                this.m_tubeNameRule = new TubeNameRuleInfo( );
                this.m_tubeNameRule.Copy( source.TubeNameRule );
            }
            else
            {
                this.m_tubeNameRule = null;
            }
            this.m_wellType = source.WellType;
        }

        /// <summary>
        /// 还原初始默认状态
        /// </summary>
        public void ClearInfo( )
        {
            // Index and m_version are left alone, so the well keeps its position after clearing.
            this.m_autoRecordTarget = false;
            this.m_cleanTime = 0;
            this.m_groupLabelInfo = null;
            this.m_IsClean = false;
            this.m_IsMix = false;
            this.m_mixTime = 0;
            this.m_tubeNameRule = null;
            this.m_WellStatus = EnumWellStatusType.Empty;
            this.m_wellType = EnumWellType.Empty;
        }

        #region opational
        [OnSerializing]
        private void UpdateVersion( StreamingContext c )
        {
            // Stamped at save time, so instances that never ran the constructor, such as ones
            // loaded from old data, are still written with the current version.
            m_version = CONST_VERSION;
        }

        [OnDeserialized]
        private void InitWellInfo( StreamingContext c )
        {
            // 0 means the stream has no version field, so the well type is inferred from the
            // status. Example: an old well with status HasRunData becomes Sample, while one with
            // Empty status becomes Empty. Newer streams keep their stored type.
            if( m_version == 0 )
            {
                if( m_WellStatus != EnumWellStatusType.Empty )
                {
                    m_wellType = EnumWellType.Sample;//旧数据序列化后，序列化文件中账号WellType信息，默认状态含义为无
                }
                else
                {
                    m_wellType = EnumWellType.Empty;
                }
            }
        }
        #endregion
    }
}
