/*
 * Holds one tube's acquired event sections and their metadata: sample and run fields, signal
 * definitions, cytometer and compensation settings, recording criteria and history lists. Most
 * setters call Modify on a non-serialized time stamp exposed through ITimeStamp, so callers can
 * tell that the tube changed; some do not, such as Volume, Gating, IsFollow and the record
 * criteria. CopyAttribute and Copy fill this tube from another, rebuilding the signal lists and
 * cytometer and compensation objects through their copy constructors. Both keep this tube's UID,
 * and they differ in how much event data and criteria they bring over. Times are kept as
 * invariant-culture strings and parsed back into DateTime on read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using DORLAFEN_Patterns.TimeStamp;
using Compute;
using BeldeVel;
using TelroVel;

namespace VelbeFen
{
    [Serializable]
    public class TubeInfo : ITimeStamp
    {
        /// <summary>
        /// A new tube gets a fresh GUID string as its UID and empty strings rather than null in its
        /// text fields, so the string getters return "" until set; PlateID is the one text field
        /// left null.
        /// </summary>
        public TubeInfo()
        {
            m_UID = Guid.NewGuid().ToString();
            m_Name = string.Empty;
            m_ListEventSection = new VListEventSection();
            m_ListSignal = new List<SignalInfo>();
            m_CytometerInfo = new CytometerInfo();
            m_TimeStamp = new TimeStamp();

            m_BeginTime = string.Empty;
            m_EndTime = string.Empty;
            m_Date = string.Empty;
            m_Parameters = 0;
            m_Experiment = string.Empty;
            m_Project = string.Empty;
            m_Operator = string.Empty;
            m_Institution = string.Empty;
            m_DataFile = string.Empty;
            m_Cytometer = string.Empty;
            m_SampleNo = string.Empty;
            m_SampleSource = string.Empty;
            m_System = string.Empty;
            m_Cells = string.Empty;
            m_Total = 0;
            m_Lost = 0;
            m_Abort = 0;
            m_Trigger = string.Empty;
            m_Comment = string.Empty;
            m_Gate = 0;
            m_Gating = string.Empty;
            m_Remarks = string.Empty;
            m_IsRecord = false;
            m_tubeType = TubeType.Normal;
            m_CompensationInfoHeight = new CompensationInfo(1);
            m_CompensationInfoArea = new CompensationInfo(1);
            m_bUsingCompensation = false;
            m_bAHCompSync = false;

            m_Volume = 0;
            m_Concentration = 0;

            // Recording criteria start from the shared defaults in VelbeFen_PublicDefines with
            // every Use flag off, so none of the event-count, time or volume limits is active on a
            // new tube.
            RecordCriteriaEventCount = VelbeFen_PublicDefines.DefaultCollectEventCount;
            UseRecordCriteriaEventCount = false;
            CriteriaGateName = string.Empty;
            CriteriaGateNameUID = string.Empty;
            RecordCriteriaTime_Second = VelbeFen_PublicDefines.DefaultCollectEventTime_Second;
            RecordCriteriaVolume_UL = VelbeFen_PublicDefines.DefaultCollectEventVolume_UL;
            UseRecordCriteriaTime = false;
            UseRecordCriteriaVolume = false;
            m_ListAppendHistory = new List<AppendInfo>();
            m_ListSampleFlowHistory = new List<SampleFlowInfo>();
            m_DurationTimeS = 0;
            m_location = string.Empty;
            // Fills the first AdditionalId.Amount of the ten slots, so GetAdditionalId returns an
            // empty string rather than null for them.
            for (int i = 0; i < AdditionalId.Amount; i++)
            {
                _additionalIds[i] = string.Empty;
            }
        }

        /// <summary>
        /// A plain stored value whose setter does not call Modify; CopyAttribute, and Copy without
        /// data, reset it to 0.
        /// </summary>
        public float DurationTimeS
        {
            get { return m_DurationTimeS; }
            set { m_DurationTimeS = value; }
        }
        private float m_DurationTimeS;

        /// <summary>
        /// The history lists are exposed and replaced by reference, without copying or Modify; Copy
        /// with data appends the source's entries, while CopyAttribute and Copy without data start
        /// them empty.
        /// </summary>
        public List<AppendInfo> ListAppendHistory
        {
            get { return m_ListAppendHistory; }
            set { m_ListAppendHistory = value; }
        }
        private List<AppendInfo> m_ListAppendHistory = new List<AppendInfo>();

        public List<SampleFlowInfo> ListSampleFlowHistory
        {
            get { return m_ListSampleFlowHistory; }
            set { m_ListSampleFlowHistory = value; }
        }
        private List<SampleFlowInfo> m_ListSampleFlowHistory = new List<SampleFlowInfo>();

        // 複製與 this 同樣個容量和屬性的 TubeInfo(但事件資料不會被複製), 主要用在資料處理(過濾等等)的 output 用
        public void CopyAttribute(TubeInfo tubeInfo)
        {
            // Besides leaving out the events, this resets counts, volume, concentration, duration
            // and histories and clears Location; UID, PlateID, IsFollow, CustomSampleMetadatas and
            // the record criteria stay as this tube already had them.
            m_Name = tubeInfo.Name;

            m_CytometerInfo = new CytometerInfo(tubeInfo.CytometerInfo);

            // The raw time strings are copied directly, which skips the parse-and-format round
            // trip that the BeginTime, EndTime and Date properties would do.
            m_BeginTime = tubeInfo.m_BeginTime;
            m_EndTime = tubeInfo.m_EndTime;
            m_Date = tubeInfo.m_Date;
            m_Parameters = tubeInfo.Parameters;
            m_Experiment = tubeInfo.Experiment;
            m_Project = tubeInfo.Project;
            m_Operator = tubeInfo.Operator;
            m_Institution = tubeInfo.Institution;
            m_DataFile = tubeInfo.DataFile;
            m_Cytometer = tubeInfo.Cytometer;
            m_SampleNo = tubeInfo.SampleNo;
            m_SampleSource = tubeInfo.SampleSource;
            m_System = tubeInfo.System;
            m_Cells = tubeInfo.Cells;
            m_Total = 0;
            m_Lost = 0;
            m_Abort = 0;
            m_Trigger = tubeInfo.Trigger;
            m_Comment = tubeInfo.Comment;
            m_Gate = tubeInfo.Gate;
            m_Gating = tubeInfo.Gating;
            m_Remarks = tubeInfo.Remarks;
            m_IsRecord = tubeInfo.IsRecord;
            m_tubeType = tubeInfo.TubeType;

            m_Volume = 0;
            m_Concentration = 0;

            // Compensation, cytometer and signal data are rebuilt through copy constructors into
            // new list instances, so adding or removing signals on one tube does not change the
            // other tube's list.
            m_CompensationInfoHeight = new CompensationInfo(tubeInfo.m_CompensationInfoHeight);
            m_CompensationInfoArea = new CompensationInfo(tubeInfo.m_CompensationInfoArea);
            m_bUsingCompensation = tubeInfo.UseCompensation;
            m_bAHCompSync = tubeInfo.AHCompSync;

            m_ListSignal = new List<SignalInfo>(tubeInfo.ListSignal.Count);
            foreach (SignalInfo signalInfo in tubeInfo.ListSignal)
            {
                m_ListSignal.Add(new SignalInfo(signalInfo));
            }

            m_ListCustomSignal = new List<CustomSignalInfo>();
            foreach (CustomSignalInfo customSignal in tubeInfo.ListCustomSignal)
            {
                m_ListCustomSignal.Add(new CustomSignalInfo(customSignal));
            }

            m_ListEventSection = new VListEventSection();

            m_ListAppendHistory = new List<AppendInfo>();
            m_ListSampleFlowHistory = new List<SampleFlowInfo>();
            m_DurationTimeS = 0;

            // Copies all ten slots of the source array into this tube's own array, so the two
            // tubes do not share one array.
            tubeInfo._additionalIds.CopyTo(_additionalIds, 0);
            m_location = string.Empty;
            // Modify is called once at the end because the fields above are written directly,
            // bypassing the setters that would each call it.
            m_TimeStamp.Modify();
        }

        public void Copy(TubeInfo tubeInfo, bool bCopyData)
        {
            // Works like CopyAttribute but also copies the record criteria and IsFollow, and takes
            // event data, counts and times only when bCopyData is true; SampleNo and the
            // additional IDs are not copied, so this tube keeps its own.
            m_Name = tubeInfo.Name;

            m_CytometerInfo = new CytometerInfo(tubeInfo.CytometerInfo);

            m_Parameters = tubeInfo.Parameters;
            m_Experiment = tubeInfo.Experiment;
            m_Project = tubeInfo.Project;
            m_Operator = tubeInfo.Operator;
            m_Institution = tubeInfo.Institution;
            m_DataFile = tubeInfo.DataFile;
            m_Cytometer = tubeInfo.Cytometer;
            m_SampleSource = tubeInfo.SampleSource;
            m_System = tubeInfo.System;
            m_Cells = tubeInfo.Cells;
            m_Trigger = tubeInfo.Trigger;
            m_Comment = tubeInfo.Comment;
            m_Gate = tubeInfo.Gate;
            m_Gating = tubeInfo.Gating;
            m_Remarks = tubeInfo.Remarks;
            m_IsRecord = tubeInfo.IsRecord;
            m_tubeType = tubeInfo.TubeType;

            m_CompensationInfoHeight = new CompensationInfo(tubeInfo.m_CompensationInfoHeight);
            m_CompensationInfoArea = new CompensationInfo(tubeInfo.m_CompensationInfoArea);
            m_bUsingCompensation = tubeInfo.UseCompensation;
            m_bAHCompSync = tubeInfo.AHCompSync;

            RecordCriteriaEventCount = tubeInfo.RecordCriteriaEventCount;
            UseRecordCriteriaEventCount = tubeInfo.UseRecordCriteriaEventCount;
            CriteriaGateName = tubeInfo.CriteriaGateName;
            CriteriaGateNameUID = tubeInfo.CriteriaGateNameUID;
            RecordCriteriaTime_Second = tubeInfo.RecordCriteriaTime_Second;
            UseRecordCriteriaTime = tubeInfo.UseRecordCriteriaTime;
            RecordCriteriaVolume_UL = tubeInfo.RecordCriteriaVolume_UL;
            UseRecordCriteriaVolume = tubeInfo.UseRecordCriteriaVolume;
            m_ListSignal = new List<SignalInfo>(tubeInfo.ListSignal.Count);
            foreach (SignalInfo signalInfo in tubeInfo.ListSignal)
            {
                m_ListSignal.Add(new SignalInfo(signalInfo));
            }
            m_ListAppendHistory = new List<AppendInfo>();
            m_ListSampleFlowHistory = new List<SampleFlowInfo>();
            m_ListCustomSignal = new List<CustomSignalInfo>();
            foreach (CustomSignalInfo customSignal in tubeInfo.ListCustomSignal)
            {
                m_ListCustomSignal.Add(new CustomSignalInfo(customSignal));
            }

            if (bCopyData == true)
            {
                m_ListEventSection = new VListEventSection();
                // Each section is cloned with the EventSection copy constructor, and a clone whose
                // SignalCount differs from its source is dropped; the copy's EventCount can then
                // be smaller than the source's, while Total, Lost and Abort are still copied
                // unchanged.
                for (int i = 0; i < tubeInfo.m_ListEventSection.Count; i++)
                {
                    EventSection section = tubeInfo.m_ListEventSection[i];
                    EventSection section1 = new EventSection(section);
                    if (section1.SignalCount == section.SignalCount) //EventData會出現SignalCount & HeadDataSize不相同問題
                    {
                        m_ListEventSection.Add(section1);
                    }
                }
                m_Total = tubeInfo.Total;
                m_Lost = tubeInfo.Lost;
                m_Abort = tubeInfo.Abort;
                m_Volume = tubeInfo.Volume;
                m_Concentration = tubeInfo.Concentration;
                m_BeginTime = tubeInfo.m_BeginTime;
                m_EndTime = tubeInfo.m_EndTime;
                m_Date = tubeInfo.m_Date;
                m_DurationTimeS = tubeInfo.DurationTimeS;
                // History entries are added with AddRange, not through per-item constructors as
                // the signals are.
                m_ListAppendHistory.AddRange(tubeInfo.ListAppendHistory);
                m_ListSampleFlowHistory.AddRange(tubeInfo.ListSampleFlowHistory);
            }
            else
            {
                // Without data the counts and duration are zeroed, but BeginTime, EndTime and Date
                // are not touched, so this tube keeps whatever time strings it already had.
                m_ListEventSection = new VListEventSection();
                m_Volume = 0;
                m_Concentration = 0;
                m_Total = 0;
                m_Lost = 0;
                m_Abort = 0;
                m_DurationTimeS = 0;
            }
            m_IsFollow = tubeInfo.IsFollow;
            // Location is cleared in both branches rather than copied.
            m_location = string.Empty;
            m_TimeStamp.Modify();
        }

        public float Concentration
        {
            get
            {
                return m_Concentration;
            }
            set
            {
                m_Concentration = value;
            }
        }
        /// <summary>
        /// Concentration is not serialized, so after deserialization it reads 0 until
        /// CalcConcentration runs again; Volume beside it is serialized.
        /// </summary>
        [NonSerialized]
        private float m_Concentration;

        public float Volume
        {
            get
            {
                return m_Volume;
            }
            set
            {
                m_Volume = value;
            }
        }
        private float m_Volume;

        /// <summary>
        /// Returns the live time stamp instance that the setters call Modify on; after
        /// deserialization it is a new instance.
        /// </summary>
        public TimeStamp TimeStamp
        {
            get { return m_TimeStamp; }
        }

        public List<CustomSignalInfo> ListCustomSignal
        {
            get { return m_ListCustomSignal; }
            // The setter empties the current list and refills it with copies made by the
            // CustomSignalInfo constructor, keeping the same list instance. Assigning the getter's
            // own list clears it first and so leaves it empty; a null value throws in the foreach.
            // This setter does not call Modify.
            set
            {
                m_ListCustomSignal.Clear();

                foreach (CustomSignalInfo data in value)
                {
                    m_ListCustomSignal.Add(new CustomSignalInfo(data));
                }
            }
        }

        /// <summary>
        /// 10 string 的 List, 每筆長度不可大於 36
        /// </summary>
        public List<CustomSampleProperty> CustomSampleMetadatas
        {
            get { return _customSampleMetadatas; }
            // Uses the same clear-and-copy pattern as ListCustomSignal, with the same empty result
            // when given its own list; neither copy method carries these entries to another tube.
            set
            {
                _customSampleMetadatas.Clear();

                foreach (CustomSampleProperty data in value)
                {
                    _customSampleMetadatas.Add(new CustomSampleProperty(data));
                }
            }
        }

        /// <summary>
        /// Each limit is paired with a Use flag; Copy carries all eight criteria values across,
        /// CopyAttribute none of them.
        /// </summary>
        public int RecordCriteriaEventCount { get; set; }
        public bool UseRecordCriteriaEventCount { get; set; }

        /// <summary>
        /// 保存的判斷方式的 gate 名稱
        /// </summary>
        public string CriteriaGateName { get; set; }

        /// <summary>
        /// 保存的判斷方式的 gate UID
        /// </summary>
        public string CriteriaGateNameUID { get; set; }

        /// <summary>
        /// 若此 tube 存在記錄時間為收件時間的情況無法直接參考此 tube 的時間設定 . 所以需另存一筆
        /// </summary>
        public int RecordCriteriaTime_Second { get; set; }
        public bool UseRecordCriteriaTime { get; set; }

        /// <summary>
        /// 若此 tube 存在記錄時間為收件體積的情況所以需另存一筆
        /// </summary>
        public float RecordCriteriaVolume_UL { get; set; }
        public bool UseRecordCriteriaVolume { get; set; }

        /// <summary>
        /// The Location and PlateID setters call Modify; both copy methods reset Location to empty
        /// while PlateID is left unchanged.
        /// </summary>
        public string Location
        {
            get { return m_location; }
            set
            {
                m_location = value;
                m_TimeStamp.Modify();
            }
        }

        public string PlateID
        {
            get { return m_plateID; }
            set
            {
                m_plateID = value;
                m_TimeStamp.Modify();
            }
        }

        /// <summary>
        /// ByteOrderFlag is serialized, but OnDeserialized sets it back to true, so a stored false
        /// does not survive a round trip.
        /// </summary>
        public bool ByteOrderFlag
        {
            get { return m_ByteOrderFlag; }
            set
            {
                m_ByteOrderFlag = value;
            }
        }

        /// <summary>
        /// The array has a fixed ten slots; an index outside 0 to 9 in SetAdditionalId or
        /// GetAdditionalId throws IndexOutOfRangeException.
        /// </summary>
        private string[] _additionalIds = new string[10];

        public void SetAdditionalId(int index, string newValue)
        {
            _additionalIds[index] = newValue;
            m_TimeStamp.Modify();
        }

        public string GetAdditionalId(int index)
        {
            return _additionalIds[index];
        }

        /// <summary>
        /// Each access builds a new read-only wrapper over the same array, so later SetAdditionalId
        /// calls show through a wrapper already held.
        /// </summary>
        public ReadOnlyCollection<string> AdditionalIds => Array.AsReadOnly(_additionalIds);

        /// <summary>
        /// 是否顯示於list上
        /// </summary>
        public bool IsFollow
        {
            get { return m_IsFollow; }
            set
            {
                m_IsFollow = value;
            }
        }
        /// <summary>
        /// IsFollow starts true through this initializer; Copy copies it and CopyAttribute leaves
        /// it as it was.
        /// </summary>
        private bool m_IsFollow = true;

        /// <summary>
        /// m_TimeStamp is excluded from serialization and so is null after deserialization; it is
        /// recreated here so that setters calling Modify do not fail.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            m_TimeStamp = new TimeStamp();
            m_ByteOrderFlag = true;
        }

        public bool UseCompensation
        {
            get
            {
                return m_bUsingCompensation;
            }
            set
            {
                m_bUsingCompensation = value;
                m_TimeStamp.Modify();
            }
        }

        public bool AHCompSync
        {
            get
            {
                return m_bAHCompSync;
            }
            set
            {
                m_bAHCompSync = value;
                m_TimeStamp.Modify();
            }
        }

        /// <summary>
        /// Both compensation setters keep the instance they are given, unlike the CytometerInfo
        /// setter, which stores a copy made by its constructor.
        /// </summary>
        public CompensationInfo CompensationInfoHeight
        {
            get { return m_CompensationInfoHeight; }
            set
            {
                m_CompensationInfoHeight = value;
                m_TimeStamp.Modify();
            }
        }

        public CompensationInfo CompensationInfoArea
        {
            get { return m_CompensationInfoArea; }
            set
            {
                m_CompensationInfoArea = value;
                m_TimeStamp.Modify();
            }
        }

        /// <summary>
        /// The section list is stored by reference, not copied, unlike ListSignal.
        /// </summary>
        public VListEventSection ListEventSection
        {
            get
            {
                return m_ListEventSection;
            }
            set
            {
                m_ListEventSection = value;
                m_TimeStamp.Modify();
            }
        }

        /// <summary>
        /// Uses clear-and-copy like ListCustomSignal, but this setter calls Modify afterwards;
        /// passing the getter's own list still leaves it empty.
        /// </summary>
        public List<SignalInfo> ListSignal
        {
            get
            {
                return m_ListSignal;
            }
            set
            {
                m_ListSignal.Clear();

                foreach (SignalInfo data in value)
                {
                    m_ListSignal.Add(new SignalInfo(data));
                }

                m_TimeStamp.Modify();
            }
        }

        /// <summary>
        /// Sums Count over all sections into a long, and an empty list gives 0; sections of 1000
        /// and 250 events give 1250. This is the live count, which may differ from Total.
        /// </summary>
        public long EventCount
        {
            get
            {
                long nCount = 0;

                for (int i = 0; i < m_ListEventSection.Count; i++)
                {
                    EventSection eventSection = m_ListEventSection[i];
                    nCount += eventSection.Count;
                }

                return nCount;
            }
        }

        /// <summary>
        /// Walks the sections like EventCount but sums each section's Capacity, so it is 0 when
        /// there are no sections.
        /// </summary>
        public long Capacity
        {
            get
            {
                long nCount = 0;

                for (int i = 0; i < m_ListEventSection.Count; i++)
                {
                    EventSection eventSection = m_ListEventSection[i];
                    nCount += eventSection.Capacity;
                }

                return nCount;
            }
        }

        /// <summary>
        /// The setter stores a copy made by the CytometerInfo constructor, while the getter hands
        /// out the live instance, whose edits do not call Modify.
        /// </summary>
        public CytometerInfo CytometerInfo
        {
            get
            {
                return m_CytometerInfo;
            }
            set
            {
                m_CytometerInfo = new CytometerInfo(value);

                m_TimeStamp.Modify();
            }
        }

        /// <summary>
        /// Reads and writes m_tubeType rather than a field of its own: it is true only for
        /// TubeType.FCS, so Import reads false. Setting false always gives Normal, which turns an
        /// Import tube into Normal.
        /// </summary>
        public bool IsFCSImport
        {
            get
            {
                if(m_tubeType == TubeType.FCS)
                {
                    return true;
                }
                return false;
            }

            set
            {
                if(value == true)
                {
                    m_tubeType = TubeType.FCS;
                }
                else
                {
                    m_tubeType = TubeType.Normal;
                }

                m_TimeStamp.Modify();
            }
        }

        public string Cells
        {
            get
            {
                return m_Cells;
            }
            set
            {
                m_Cells = value;

                m_TimeStamp.Modify();
            }
        }

        public long Total
        {
            get
            {
                return m_Total;
            }
            set
            {
                m_Total = value;

                m_TimeStamp.Modify();
            }
        }

        public long Lost
        {
            get
            {
                return m_Lost;
            }
            set
            {
                m_Lost = value;

                m_TimeStamp.Modify();
            }
        }

        public long Abort
        {
            get
            {
                return m_Abort;
            }
            set
            {
                m_Abort = value;

                m_TimeStamp.Modify();
            }
        }

        public string Trigger
        {
            get
            {
                return m_Trigger;
            }
            set
            {
                m_Trigger = value;

                m_TimeStamp.Modify();
            }
        }

        public string Comment
        {
            get
            {
                return m_Comment;
            }
            set
            {
                m_Comment = value;

                m_TimeStamp.Modify();
            }
        }

        public int Gate
        {
            get
            {
                return m_Gate;
            }
            set
            {
                m_Gate = value;

                m_TimeStamp.Modify();
            }
        }

        /// <summary>
        /// Unlike most text properties, Gating's setter does not call Modify.
        /// </summary>
        public string Gating
        {
            get
            {
                return m_Gating;
            }
            set
            {
                m_Gating = value;
            }
        }

        /// <summary>
        /// Neither CopyAttribute nor Copy copies the UID, so a copied tube keeps the GUID it got at
        /// construction or was last given.
        /// </summary>
        public string UID
        {
            get
            {
                return m_UID;
            }
            set
            {
                m_UID = value;

                m_TimeStamp.Modify();
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;

                m_TimeStamp.Modify();
            }
        }

        public DateTime BeginTime
        {
            get
            {
                // Parses the stored string with the invariant culture; an empty or unreadable
                // string leaves stTime at DateTime.MinValue, the same value the setter turns into
                // an empty string.
                DateTime stTime = new DateTime(DateTime.MinValue.Ticks);
                DateTime.TryParse(m_BeginTime, global::System.Globalization.CultureInfo.InvariantCulture, global::System.Globalization.DateTimeStyles.None, out stTime);
                return stTime;
            }
            set
            {
                // DateTime.MinValue is stored as an empty string, and any other value keeps only
                // whole seconds, so a time with 750 milliseconds reads back with 0.
                if (value != DateTime.MinValue)
                {
                    m_BeginTime = value.ToString("yyyy-MM-dd HH:mm:ss", global::System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    m_BeginTime = string.Empty;
                }

                m_TimeStamp.Modify();
            }
        }

        public DateTime EndTime
        {
            get
            {
                DateTime stTime = new DateTime(DateTime.MinValue.Ticks);
                DateTime.TryParse(m_EndTime, global::System.Globalization.CultureInfo.InvariantCulture, global::System.Globalization.DateTimeStyles.None, out stTime);
                return stTime;
            }
            set
            {
                if (value != DateTime.MinValue)
                {
                    m_EndTime = value.ToString("yyyy-MM-dd HH:mm:ss", global::System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    m_EndTime = string.Empty;
                }

                m_TimeStamp.Modify();
            }
        }

        public DateTime Date
        {
            get
            {
                DateTime stTime = new DateTime(DateTime.MinValue.Ticks);
                DateTime.TryParse(m_Date, global::System.Globalization.CultureInfo.InvariantCulture, global::System.Globalization.DateTimeStyles.None, out stTime);
                return stTime;
            }
            set
            {
                // Only the date part is stored, so a value with any time of day reads back at
                // midnight; MinValue again becomes an empty string.
                if (value != DateTime.MinValue)
                {
                    m_Date = value.ToString("yyyy-MM-dd", global::System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    m_Date = string.Empty;
                }

                m_TimeStamp.Modify();
            }
        }

        public int Parameters
        {
            get
            {
                return m_Parameters;
            }
            set
            {
                m_Parameters = value;

                m_TimeStamp.Modify();
            }
        }

        public string Experiment
        {
            get
            {
                return m_Experiment;
            }
            set
            {
                m_Experiment = value;

                m_TimeStamp.Modify();
            }
        }

        public string Project
        {
            get
            {
                return m_Project;
            }
            set
            {
                m_Project = value;

                m_TimeStamp.Modify();
            }
        }

        public string Operator
        {
            get
            {
                return m_Operator;
            }
            set
            {
                m_Operator = value;

                m_TimeStamp.Modify();
            }
        }

        public string Institution
        {
            get
            {
                return m_Institution;
            }
            set
            {
                m_Institution = value;

                m_TimeStamp.Modify();
            }
        }

        public string DataFile
        {
            get
            {
                return m_DataFile;
            }
            set
            {
                m_DataFile = value;

                m_TimeStamp.Modify();
            }
        }

        public string Cytometer
        {
            get
            {
                return m_Cytometer;
            }
            set
            {
                m_Cytometer = value;

                m_TimeStamp.Modify();
            }
        }

        public string SampleNo
        {
            get
            {
                return m_SampleNo;
            }
            set
            {
                m_SampleNo = value;

                m_TimeStamp.Modify();
            }
        }

        public string SampleSource
        {
            get
            {
                return m_SampleSource;
            }
            set
            {
                m_SampleSource = value;

                m_TimeStamp.Modify();
            }
        }

        public string System
        {
            get
            {
                return m_System;
            }
            set
            {
                m_System = value;

                m_TimeStamp.Modify();
            }
        }

        public string Remarks
        {
            get
            {
                return m_Remarks;
            }
            set
            {
                m_Remarks = value;

                m_TimeStamp.Modify();
            }
        }

        public bool IsRecord
        {
            get
            {
                return m_IsRecord;
            }
            set
            {
                m_IsRecord = value;

                m_TimeStamp.Modify();
            }
        }

        public TubeType TubeType
        {
            get
            {
                return m_tubeType;
            }

            set
            {
                m_tubeType = value;

                m_TimeStamp.Modify();
            }
        }

        /// <summary>
        /// Divides the live EventCount, not Total, by Volume as a float; 5000 events and a Volume
        /// of 2 give 2500. A Volume of 0 gives 0 instead of an infinite value, and setting Volume
        /// does not recalculate this.
        /// </summary>
        public void CalcConcentration()
        {
            if (m_Volume != 0)
            {
                m_Concentration = EventCount / m_Volume; //10^4/UL
            }
            else
            {
                m_Concentration = 0;
            }
        }

        /// <summary>
        /// Hands the current section list to a temporary ComputeEngineEventSection for release and
        /// then disposes the engine; ListEventSection still refers to the same list object
        /// afterwards.
        /// </summary>
        public void Release()
        {
            ComputeEngineEventSection engine = new ComputeEngineEventSection();
            engine.ReleaseListSection(ListEventSection);
            engine.Dispose();
        }

        private string m_UID;
        private string m_Name;

        /// <summary>
        /// Hold invariant-culture text, empty when unset, which is turned into DateTime only by the
        /// BeginTime, EndTime and Date getters.
        /// </summary>
        private string m_BeginTime;
        private string m_EndTime;
        private string m_Date;

        private int m_Parameters;
        private string m_Experiment;
        private string m_Project;
        private string m_Operator;
        private string m_Institution;
        private string m_DataFile;
        private string m_Cytometer;
        private string m_SampleNo;
        private string m_SampleSource;
        private string m_System;
        private string m_Cells;
        /// <summary>
        /// These counts are stored as given, while EventCount is computed from the sections
        /// instead.
        /// </summary>
        private long m_Total;
        private long m_Lost;
        private long m_Abort;
        private string m_Trigger;
        private string m_Comment;
        private int m_Gate;
        private string m_Gating;

        private string m_location;
        private string m_plateID;

        [NonSerialized]
        private DORLAFEN_Patterns.TimeStamp.TimeStamp m_TimeStamp = new DORLAFEN_Patterns.TimeStamp.TimeStamp();

        private VListEventSection m_ListEventSection;

        private List<SignalInfo> m_ListSignal;
        private List<CustomSignalInfo> m_ListCustomSignal = new List<CustomSignalInfo>();
        private List<CustomSampleProperty> _customSampleMetadatas = new List<CustomSampleProperty>();

        private CytometerInfo m_CytometerInfo;

        // Remarks, IsRecord是用於檔案分類, 還不需顯示(21/4/16)
        private string m_Remarks;
        private bool m_IsRecord;
        private bool m_ByteOrderFlag = true;

        private CompensationInfo m_CompensationInfoHeight;
        private CompensationInfo m_CompensationInfoArea;
        private bool m_bUsingCompensation;
        private bool m_bAHCompSync;

        /// <summary>
        /// IsFCSImport reads and writes this same field, so it and TubeType always agree.
        /// </summary>
        private TubeType m_tubeType;
    }
}
