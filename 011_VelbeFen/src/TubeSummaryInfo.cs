/*
 * Holds one tube's summary (name, file, a unique ID, flags, a timestamp string, a checksum, sample
 * number, volume, event count and tube type) as a binary-serializable record. Most property
 * setters call Modify on a non-serialized TimeStamp, so that change tracker lives only in memory
 * and a fresh one is made after deserialization. Volume and EventCount setters skip that call.
 * Copy and the copy constructor take field values directly and do not touch the timestamp.
 */
using System;

using System.Runtime.Serialization;
using System.Globalization;

using DORLAFEN_Patterns.TimeStamp;

namespace VelbeFen
{
    [Serializable()]
    public class TubeSummaryInfo : ITimeStamp
    {
        #region private property
        private String m_Name;
        private String m_FileName;
        private String m_UID;
        private Boolean m_IsEmptyEvent;
        private String m_DateTime;
        private Int32 m_CRCCode;
        private Boolean m_IsRecord;
        private String m_SampleNO;
        /// <summary>
        /// Streams written before this field existed deserialize without it, so it keeps its
        /// default of 0.
        /// </summary>
        [OptionalField(VersionAdded = 1)]
        private float m_Volume;
        [OptionalField(VersionAdded = 2)]
        private Int64 m_EventCount;
        private TubeType m_tubeType;

        /// <summary>
        /// Excluded from serialization, so the OnDeserialized hook below must rebuild it or it
        /// would stay null after loading.
        /// </summary>
        [NonSerialized]
        private TimeStamp m_TimeStamp = new TimeStamp();
        public TimeStamp TimeStamp { get { return m_TimeStamp; } }
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            m_TimeStamp = new TimeStamp();
        }

        #endregion

        #region creator/distructor/copy
        public TubeSummaryInfo()
        {
            this.m_Name = string.Empty;
            this.m_FileName = string.Empty;
            // Each new instance gets a fresh GUID string; only Copy or the UID setter carries an
            // existing one over.
            this.m_UID = System.Guid.NewGuid().ToString();
            this.m_IsEmptyEvent = false;
            this.m_CRCCode = 0;
            this.m_DateTime = string.Empty;
            this.m_IsRecord = false;
            this.m_tubeType = TubeType.Normal;
            this.m_SampleNO = string.Empty;
            this.m_Volume = 0;
            this.m_EventCount = 0;
        }
        public TubeSummaryInfo(TubeSummaryInfo tubeSummaryInfo)
        {
            // The field initializer has already given this copy its own TimeStamp, and Copy writes
            // fields directly, so no Modify is recorded.
            this.Copy(tubeSummaryInfo);
        }

        ~TubeSummaryInfo()
        {
        }
        #endregion

        public void Copy(TubeSummaryInfo tubeSummaryInfo)
        {
            this.m_Name = tubeSummaryInfo.Name;
            this.m_FileName = tubeSummaryInfo.FileName;
            this.m_UID = tubeSummaryInfo.UID;
            this.m_IsEmptyEvent = tubeSummaryInfo.IsEmptyEvent;
            this.m_CRCCode = tubeSummaryInfo.CRCCode;
            this.m_DateTime = tubeSummaryInfo.m_DateTime;
            this.m_IsRecord = tubeSummaryInfo.m_IsRecord;
            this.m_tubeType = tubeSummaryInfo.m_tubeType;
            this.m_SampleNO = tubeSummaryInfo.m_SampleNO;
            this.m_Volume = tubeSummaryInfo.m_Volume;
            this.m_EventCount = tubeSummaryInfo.m_EventCount;
        }       
        public virtual void Dispose()
        {
        }

        #region Property
        /// <summary>
        /// Tube Name
        /// </summary>
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; m_TimeStamp.Modify(); }
        }

        public String FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; m_TimeStamp.Modify(); }
        }

        /// <summary>
        /// UID to Distinguish created Tube info
        /// </summary>
        public String UID
        {
            get { return m_UID; }
            set { m_UID = value; m_TimeStamp.Modify(); }
        }
        public Boolean IsEmptyEvent 
        {
            get { return m_IsEmptyEvent; }
            set { m_IsEmptyEvent = value; m_TimeStamp.Modify(); }
        }

        /// <summary>
        /// Reads true only for TubeType.FCS. Setting false forces Normal, so any other tube type is
        /// overwritten too.
        /// </summary>
        public Boolean IsFCSImport
        {
            get
            {
                if (m_tubeType == TubeType.FCS)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            { 
                if (value)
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

        public DateTime DateTime
        {
            get
            {
                // TryParse sets Dt to its default on failure, so an empty or malformed string
                // reads back as DateTime.MinValue.
                DateTime Dt = DateTime.MinValue;
                DateTime.TryParse(m_DateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out Dt);
                return Dt;
            }
            set
            {
                // MinValue is stored as an empty string, which the getter turns back into
                // MinValue. Other values keep only whole seconds in the invariant format, so
                // milliseconds and Kind are lost on a round trip.
                if (value != DateTime.MinValue)
                {
                    m_DateTime = value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else
                {
                    this.m_DateTime = string.Empty;
                }
                m_TimeStamp.Modify();
            }
        }
   
		public String SampleNO
        {
            get { return m_SampleNO; }
            set { m_SampleNO = value; m_TimeStamp.Modify(); }
        }
        
        /// <summary>
        /// Backed by an Int32 field; the UInt16 setter widens, and the getter casts back to 16
        /// bits.
        /// </summary>
        public UInt16 CRCCode
        {
            get { return (UInt16)m_CRCCode; }
            set { m_CRCCode = value; m_TimeStamp.Modify(); }
        }

        public Boolean IsRecord
        {
            get { return m_IsRecord; }
            set { m_IsRecord = value; m_TimeStamp.Modify(); }
        }

        public TubeType TubeType
        {
            get { return m_tubeType; }
            set
            {
                m_tubeType = value;
                m_TimeStamp.Modify();
            }
        }

        public float Volume
        {
            get { return m_Volume; }
            // Unlike the other setters, this does not call Modify, so changes here leave the
            // timestamp untouched.
            set { m_Volume = value; }
        }

        public Int64 EventCount
        {
            get { return m_EventCount; }
            set { m_EventCount = value; }
        }
        #endregion
    }
}
