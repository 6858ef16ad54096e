/*
 * Bundles the conditions a tube or well can carry: group label, naming rule, cytometer data,
 * stopping rules, compensation, mix and clean settings, SampleID and custom metadata. Most of
 * these come with a Use flag that says whether that part is applied. A new instance gets a fresh
 * UID, new group, name-rule and stopping-rule objects, and all nine Use flags on. Copy takes every
 * setting except the UID. HasUseConditons and HasUseTubeConditions report whether any flag in
 * their set is on. SampleWellConditionsForApply pairs one conditions object with the condition
 * types chosen to apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeldeVel;
using VelbeFen;

namespace ZenmeTia
{
    /// <summary>
    /// 试管使用的通道信息
    /// </summary>
    public class SampleWellConditions
    {
        private string m_uid;
        /// <summary>
        /// The Use flags start true here and are set true again in the constructor, so both places
        /// must change to alter a default.
        /// </summary>
        private bool m_useGroupInfo = true;//false表示应用时不处理分组信息
        private GroupLabelInfo m_groupLabelInfo;
        private bool m_useNameRule = true;//false表示应用时不处理命名规则
        private TubeNameRuleInfo m_tubeNameRule;
        private Boolean m_useChannelInfo = true;//false表示不应用此属性信息
        private bool m_useLabel = true;//false表示不应用此属性信息
        private Boolean m_useAcqInfo = true;//false表示不应用此属性信息
        /// <summary>
        /// The constructor does not create this, so CytometerInfo is null until it is assigned or
        /// copied.
        /// </summary>
        private CytometerInfo m_cytometerInfo;
        private Boolean m_useStoppingRule = true;//false表示不应用此属性信息
        private CollectStoppingRules m_collectStoppingRules;
        private Boolean m_useCompensationInfo = true;//false表示不应用此属性信息

        private bool m_useMixInfo = true;
        private bool m_isMix;
        private int m_mixTime;

        private bool m_useCleanInfo = true;
        private bool m_isClean;
        private int m_cleanTime;
        /// <summary>
        /// Unlike the nine Use flags, UseSampleID starts false.
        /// </summary>
        private bool m_useSampleID;
        private string m_sampleID = string.Empty;
        private bool m_applyGroupToSampleID;
        /// <summary>
        /// Created here, so CustomSampleMetadatas is empty rather than null on a new instance; the
        /// setter can still store null.
        /// </summary>
        private List<CustomSampleProperty> _customSampleMetadatas= new List<CustomSampleProperty>();
        #region prop

        /// <summary>
        /// 条件的UID
        /// </summary>
        public string UID
        {
            get { return m_uid; }
            set { m_uid = value; }
        }

        /// <summary>
        /// 是否应用试管分组信息
        /// </summary>
        public bool UseGroupInfo
        {
            get { return m_useGroupInfo; }
            set { m_useGroupInfo = value; }
        }

        /// <summary>
        /// 分组信息
        /// </summary>
        public GroupLabelInfo GroupLabelInfo
        {
            get { return m_groupLabelInfo; }
            set { m_groupLabelInfo = value; }
        }

        /// <summary>
        /// 是否应用试管命名规则
        /// </summary>
        public bool UseNameRule
        {
            get { return m_useNameRule; }
            set { m_useNameRule = value; }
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
        /// 是否使用通道信息
        /// </summary>
        public bool UseChannelInfo
        {
            get { return m_useChannelInfo; }
            set { m_useChannelInfo = value; }
        }

        /// <summary>
        /// 是否使用标签信息
        /// </summary>
        public bool UseLabel
        {
            get { return m_useLabel; }
            set { m_useLabel = value; }
        }

        /// <summary>
        /// 是否使用采集信息
        /// </summary>
        public bool UseAcqInfo
        {
            get { return m_useAcqInfo; }
            set { m_useAcqInfo = value; }
        }

        /// <summary>
        /// 仪器信息
        /// </summary>
        public CytometerInfo CytometerInfo
        {
            get { return m_cytometerInfo; }
            set { m_cytometerInfo = value; }
        }

        /// <summary>
        /// 是否使用采集信息
        /// </summary>
        public bool UseStoppingRule
        {
            get { return m_useStoppingRule; }
            set { m_useStoppingRule = value; }
        }

        /// <summary>
        /// 采集信息
        /// </summary>
        public CollectStoppingRules CollectStoppingRules
        {
            get { return m_collectStoppingRules; }
            set { m_collectStoppingRules = value; }
        }

        /// <summary>
        /// 是否使用混匀信息
        /// </summary>
        public bool UseMixInfo
        {
            get { return m_useMixInfo; }
            set { m_useMixInfo = value; }
        }

        /// <summary>
        /// 是否使用清洗信息
        /// </summary>
        public bool UseCleanInfo
        {
            get { return m_useCleanInfo; }
            set { m_useCleanInfo = value; }
        }

        /// <summary>
        /// 是否进行混匀
        /// </summary>
        public bool IsMix
        {
            get { return m_isMix; }
            set { m_isMix = value; }
        }

        /// <summary>
        /// 是否进行清洗
        /// </summary>
        public bool IsClean
        {
            get { return m_isClean; }
            set { m_isClean = value; }
        }

        /// <summary>
        /// 混匀的时间
        /// </summary>
        public int MixTime
        {
            get { return m_mixTime; }
            set { m_mixTime = value; }
        }

        /// <summary>
        /// 清洗的时间
        /// </summary>
        public int CleanTime
        {
            get { return m_cleanTime; }
            set { m_cleanTime = value; }
        }

        /// <summary>
        /// 是否应用补偿信息
        /// </summary>
        public bool UseCompensationInfo
        {
            get { return m_useCompensationInfo; }
            set { m_useCompensationInfo = value; }
        }

        /// <summary>
        /// 三位优化：高度补偿参数
        /// </summary>
        public CompensationInfo CompensationInfoHeight { get; set; }

        /// <summary>
        /// 三位优化：面积补偿参数
        /// </summary>
        public CompensationInfo CompensationInfoArea { get; set; }

        /// <summary>
        /// 是否使用补偿
        /// </summary>
        public bool TubeUseCompensation { get; set; }

        /// <summary>
        /// 采吸样开始计数完成后执行"联动相机拍摄采集"模块
        /// </summary>
        public bool AHCompSync { get; set; }

        /// <summary>
        /// 仪器是否支持使用SampleID
        /// </summary>
        public bool UseSampleID
        {
            get { return m_useSampleID; }
            set { m_useSampleID = value; }
        }

        /// <summary>
        /// 采集管定义SampleID
        /// </summary>
        public string SampleID
        {
            // Starts as an empty string rather than null.
            get { return m_sampleID; }
            set { m_sampleID = value; }
        }

        /// <summary>
        /// 是否应用试管分组信息
        /// </summary>
        public bool ApplyGroupToSampleID
        {
            get { return m_applyGroupToSampleID; }
            set { m_applyGroupToSampleID = value; }
        }

        /// <summary>
        /// 自定义元数据定义
        /// </summary>
        public List<CustomSampleProperty> CustomSampleMetadatas
        {
            get { return _customSampleMetadatas; }
            set { _customSampleMetadatas = value; }
        }
        #endregion prop
        public SampleWellConditions( )
        {
            // A fresh GUID string per instance; Copy skips it, so a copied conditions object keeps
            // its own identity.
            this.m_uid = Guid.NewGuid( ).ToString( );
            this.m_groupLabelInfo = new GroupLabelInfo( );
            this.m_tubeNameRule = new TubeNameRuleInfo( );
            this.m_collectStoppingRules = new CollectStoppingRules( );
            this.m_useGroupInfo = true;
            this.m_useNameRule = true;
            this.m_useChannelInfo = true;
            this.m_useAcqInfo = true;
            this.m_useLabel = true;
            this.m_useCompensationInfo = true;
            this.m_useStoppingRule = true;
            this.m_useMixInfo = true;
            this.m_useCleanInfo = true;
            // ApplyGroupToSampleID is the only flag the constructor sets false; UseSampleID is
            // left at its field default, which is also false.
            this.m_applyGroupToSampleID = false;
        }

        /// <summary>
        /// 深拷贝
        /// </summary>
        /// <param name="source"></param>
        public void Copy( SampleWellConditions source )
        {
            // Every member is assigned, not cloned. GroupLabelInfo, TubeNameRule, CytometerInfo,
            // CollectStoppingRules, both compensation sets and the metadata list end up shared, so
            // editing them through one instance changes the other.
            this.m_useGroupInfo = source.UseGroupInfo;
            this.m_groupLabelInfo = source.GroupLabelInfo;
            this.m_useNameRule = source.UseNameRule;
            this.m_tubeNameRule = source.TubeNameRule;
            this.m_useChannelInfo = source.UseChannelInfo;
            this.m_useAcqInfo = source.UseAcqInfo;
            this.m_useLabel = source.UseLabel;
            this.m_useCompensationInfo = source.UseCompensationInfo;
            this.m_useStoppingRule = source.UseStoppingRule;

            this.m_cytometerInfo = source.CytometerInfo;

            this.m_collectStoppingRules = source.CollectStoppingRules;

            this.m_useMixInfo = source.m_useMixInfo;
            this.m_isMix = source.IsMix;
            this.m_mixTime = source.MixTime;

            this.m_useCleanInfo = source.UseCleanInfo;
            this.m_isClean = source.IsClean;
            this.m_cleanTime = source.CleanTime;
            this.CompensationInfoHeight = source.CompensationInfoHeight;
            this.CompensationInfoArea = source.CompensationInfoArea;
            this.TubeUseCompensation = source.TubeUseCompensation;
            this.AHCompSync = source.AHCompSync;
            this.m_applyGroupToSampleID = source.ApplyGroupToSampleID;
            this.m_useSampleID = source.UseSampleID;
            this.m_sampleID = source.SampleID;
            this._customSampleMetadatas = source.CustomSampleMetadatas;
        }

        /// <summary>
        /// 是否还存在使用条件
        /// </summary>
        /// <returns></returns>
        public bool HasUseConditons( )
        {
            // True when any of the nine Use flags is on; UseSampleID, ApplyGroupToSampleID and the
            // custom metadata do not count. Example: with every flag off except UseMixInfo the
            // result is true.
            if( m_useGroupInfo || m_useNameRule || m_useAcqInfo || m_useChannelInfo || m_useCleanInfo || m_useCompensationInfo
                || m_useLabel || m_useMixInfo || m_useStoppingRule )
            {
                return true;
            }

            return false;
        }

        public bool HasUseTubeConditions( )
        {
            // Checks only six flags and leaves out group, mix and clean. An instance with only
            // UseGroupInfo, UseMixInfo or UseCleanInfo on returns false here but true from
            // HasUseConditons.
            if( m_useNameRule || m_useAcqInfo || m_useChannelInfo || m_useCompensationInfo || m_useLabel || m_useStoppingRule )
            {
                return true;
            }

            return false;
        }
    }
    /// <summary>
    /// Pairs a conditions object with the condition types selected for applying.
    /// SampleWellConditions starts null and the type list starts empty.
    /// </summary>
    public class SampleWellConditionsForApply
    {

        public SampleWellConditionsForApply( )
        {
            // Created here so that IsConditionToApply works on a fresh instance.
            this.ConditionsToApply = new List<EnumExperimentConditionsTypes>( );
        }
        public SampleWellConditions SampleWellConditions { get; set; }
        public List<EnumExperimentConditionsTypes> ConditionsToApply { get; set; }

        /// <summary>
        /// A linear search of the list. Duplicate entries do not change the result, and a null list
        /// throws.
        /// </summary>
        public bool IsConditionToApply( EnumExperimentConditionsTypes condition )
        {
            return this.ConditionsToApply.Contains( condition );
        }

        /// <summary>
        /// 将最新的CompensationInfo信息换算为旧版的CompensationInfo，兼容旧数据上传
        /// 换算公式：当补偿通道的检测器为面积时-》公式为 Height.NegtiveValue*Height.NegtivePDFactor = NegtiveValue*NegtivePDFactor*NegtiveGain
        /// 换算公式：当补偿通道的检测器为高度时-》公式为 Area.NegtiveValue/Area.NegtivePDFactor = NegtiveValue*NegtivePDFactor*NegtiveGain
        /// 说明：根据试管使用的PMT增益数据做换算
        /// </summary>
        public bool IsNeedConvertCompensationByGain
        {
            get;
            set;
        }
    }

}
