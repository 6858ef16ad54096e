/*
 * Holds one sample carrier's sampler settings: its type and name, mixing and sampling heights,
 * four corner well positions and mixing options, and keeps them loadable across serialized
 * versions. Serialization hooks stamp a version and fill a missing type name on save. On load they
 * repair fields that older streams lack, deriving the corner wells and the mixing offset from the
 * stored sampling height. IsEqual compares every setting, each corner through
 * DALVEVIK_WellSetting.IsEqual. The three copy methods each overwrite a different subset of this
 * instance from another, copying corner values into the existing corner objects instead of sharing
 * them.
 */
using System;
using System.Runtime.Serialization;

namespace BeldeVel.HardWare
{
    [Serializable]
    public class DALVEVIK_SampleCarrierSetting
    {
        /// <summary>
        /// Written into m_Version on every save; OnDeserialized treats a stored 0 as data saved
        /// without a version.
        /// </summary>
        private const int CONST_Version = 1;
        /// <summary>
        /// Default mixing time, used by the field initializer and when OnDeserialized resets the
        /// mixing options of data saved without a type name.
        /// </summary>
        private const int CONST_MixTime = 3000;

        #region [v1]
        /// <summary>
        /// Left at 0 when a stream lacks this field, because field initializers and the constructor
        /// do not run during deserialization; OnDeserialized relies on that 0.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private int m_Version;
        [OptionalField(VersionAdded = 2)]
        private int m_MixingPosition_Offset;
        #endregion

        #region [v3]
        private int m_MaxExeculeSeconds = 20;
        [OptionalField(VersionAdded = 3)]
        private int m_SamplingPositionShift = 2;
        
        /// <summary>
        /// The four corner wells start as fresh objects here but come back null from streams that
        /// predate them, which OnDeserialized detects and repairs one corner at a time.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private DALVEVIK_WellSetting m_TopLeft = new DALVEVIK_WellSetting();
        [OptionalField(VersionAdded = 2)]
        private DALVEVIK_WellSetting m_TopRight = new DALVEVIK_WellSetting();
        [OptionalField(VersionAdded = 2)]
        private DALVEVIK_WellSetting m_BottomLeft = new DALVEVIK_WellSetting();
        [OptionalField(VersionAdded = 2)]
        private DALVEVIK_WellSetting m_BottomRight = new DALVEVIK_WellSetting();
        #endregion

        #region [v4]
        /// <summary>
        /// The v4 fields are handled as a group: a blank type name on load marks all of them as
        /// absent, and OnDeserialized resets them together.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private string _sampleCarrierTypeName = string.Empty;
        [OptionalField(VersionAdded = 4)]
        private bool _isBuiltinPlate = true;
        [OptionalField(VersionAdded = 4)]
        private bool _useMix = true;
        [OptionalField(VersionAdded = 4)]
        private int _mixTime = CONST_MixTime;
        [OptionalField(VersionAdded = 4)]
        private string _comment = string.Empty;
        [OptionalField(VersionAdded = 4)]
        private string _lastCalTime = string.Empty;
        [OptionalField(VersionAdded = 4)]
        private bool _isDefault = false;
        [OptionalField(VersionAdded = 4)]
        private EnumMixType _mixType;
        #endregion

        /// <summary>
        /// Sets up a 96 well flat plate with both heights at 0; the corner wells and the v4 fields
        /// take their values from the field initializers.
        /// </summary>
        public DALVEVIK_SampleCarrierSetting()
        {
            m_Version = CONST_Version;
            this.Use = true;
            this.SampleCarrierType = EnumSampleCarrierType.Plate_Well_96_flat;
            this.MixingPosition_Z = 0;
            this.SamplingPosition_Z = 0;
            this.IsDefault = false;
        }
        public bool Use { get; set; }
        public EnumSampleCarrierType SampleCarrierType { get; set; }
        public int MixingPosition_Z { get; set; }
        public int SamplingPosition_Z { get; set; }

        public int MaxExeculeSeconds { get => m_MaxExeculeSeconds; set => m_MaxExeculeSeconds = value; }
        public int SamplingPositionShift { get => m_SamplingPositionShift; set => m_SamplingPositionShift = value; }
        /// <summary>
        /// v2 : Add
        /// </summary>
        public int MixingPosition_Offset { get => m_MixingPosition_Offset; set => m_MixingPosition_Offset = value; }
        public DALVEVIK_WellSetting TopLeft { get => m_TopLeft; set => m_TopLeft = value; }
        public DALVEVIK_WellSetting TopRight { get => m_TopRight; set => m_TopRight = value; }
        public DALVEVIK_WellSetting BottomLeft { get => m_BottomLeft; set => m_BottomLeft = value; }
        public DALVEVIK_WellSetting BottomRight { get => m_BottomRight; set => m_BottomRight = value; }
        public string SampleCarrierTypeName
        {
            get
            {
                return this._sampleCarrierTypeName;
            }
            set
            {
                this._sampleCarrierTypeName = value;
            }
        }
        public bool IsBuiltinPlate
        {
            get
            {
                return this._isBuiltinPlate;
            }
            set
            {
                this._isBuiltinPlate = value;
            }
        }
        public bool IsDefault { get => _isDefault; set => _isDefault = value; }
        public bool UseMix
        {
            get
            {
                return this._useMix;
            }
            set
            {
                this._useMix = value;
            }
        }
        public int MixTime
        {
            get
            {
                return _mixTime;
            }
            set
            {
                this._mixTime = value;
            }
        }
        public EnumMixType MixType { get => _mixType; set => _mixType = value; }

        public string Comment { get => _comment; set => _comment = value; }
        public string LastCalTime { get => _lastCalTime; set => _lastCalTime = value; }

        #region [Serialize & Deserialize]
        /// <summary>
        /// Runs just before the object is written, so each saved copy carries the current version
        /// number and, when no name was set, a name derived from SampleCarrierType by
        /// SampleCarrierTypeUtils.
        /// </summary>
        [OnSerializing]
        private void OnSerializing(StreamingContext c)
        {
            m_Version = CONST_Version;

            if (string.IsNullOrWhiteSpace(this._sampleCarrierTypeName))
            {
                this._sampleCarrierTypeName = SampleCarrierTypeUtils.SampleCarrierTypeToString(
                    this.SampleCarrierType);
            }
        }

        /// <summary>
        /// Runs after the stored fields are loaded. Each step is triggered by a field still at 0,
        /// null or blank, the values an older stream leaves behind.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext c)
        {
            // A zero version means the stream held no version field, so the shift loaded with it
            // is replaced by the default 2.
            if (m_Version == 0)
            {
                m_SamplingPositionShift = 2;
            }

            // A missing top-left corner marks data from before the corner wells. The mixing offset
            // is then derived as sampling height minus mixing height, so sampling 500 and mixing
            // 300 give an offset of 200, and the new corner takes the sampling height.
            if (m_TopLeft == null )
            {
                m_MixingPosition_Offset = this.SamplingPosition_Z - this.MixingPosition_Z;
                m_TopLeft = new DALVEVIK_WellSetting();
                m_TopLeft.SamplingPosition_Z = this.SamplingPosition_Z;
            }

            // Each remaining corner is created only if it is missing and takes the carrier's
            // sampling height, so a stream that holds some corners keeps the ones it has.
            if (m_TopRight == null)
            {
                m_TopRight = new DALVEVIK_WellSetting();
                m_TopRight.SamplingPosition_Z = this.SamplingPosition_Z;
            }

            if (m_BottomLeft == null)
            {
                m_BottomLeft = new DALVEVIK_WellSetting();
                m_BottomLeft.SamplingPosition_Z = this.SamplingPosition_Z;
            }

            if (m_BottomRight == null)
            {
                m_BottomRight = new DALVEVIK_WellSetting();
                m_BottomRight.SamplingPosition_Z = this.SamplingPosition_Z;
            }
            // A blank type name marks data from before the v4 fields. The name is derived from
            // SampleCarrierType, and every v4 field is reset to its default, overriding anything
            // the stream held for them.
            if (string.IsNullOrWhiteSpace(this._sampleCarrierTypeName))
            {
                this._sampleCarrierTypeName = SampleCarrierTypeUtils.SampleCarrierTypeToString(
                    this.SampleCarrierType);

                this._isBuiltinPlate = true;
                this._isDefault = false;
                this._useMix = true;
                this._mixTime = CONST_MixTime;
                this._mixType = EnumMixType.Normal;
                this._comment = string.Empty;
                this._lastCalTime = string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Moves the carrier's sampling height and all four corner heights to one value, leaving
        /// the mixing height and MixingPosition_Offset unchanged. All four corners must be
        /// non-null; the field initializers and OnDeserialized supply them.
        /// </summary>
        public void SetZPosition(int zPos)
        {
            SamplingPosition_Z = zPos;
            m_TopLeft.SamplingPosition_Z = zPos;
            m_TopRight.SamplingPosition_Z = zPos;
            m_BottomLeft.SamplingPosition_Z = zPos;
            m_BottomRight.SamplingPosition_Z = zPos;
        }

        /// <summary>
        /// Compares setting by setting and returns false at the first difference. The argument must
        /// not be null, because its members are read without a check. Comment and the type name
        /// compare ordinally, so case matters.
        /// </summary>
        public bool IsEqual(DALVEVIK_SampleCarrierSetting sampleCarrierSetting)
        {
            if (Use != sampleCarrierSetting.Use)
            {
                return false;
            }
            if (SampleCarrierType != sampleCarrierSetting.SampleCarrierType)
            {
                return false;
            }
            if (MixingPosition_Z != sampleCarrierSetting.MixingPosition_Z)
            {
                return false;
            }
            if (SamplingPositionShift != sampleCarrierSetting.SamplingPositionShift)
            {
                return false;
            }
            if (SamplingPosition_Z != sampleCarrierSetting.SamplingPosition_Z )
            {
                return false;
            }
            if (MaxExeculeSeconds != sampleCarrierSetting.MaxExeculeSeconds )
            {                 
                return false;
            }
            // Reads the other object's offset field directly; it holds the same value that its
            // MixingPosition_Offset property returns.
            if (MixingPosition_Offset != sampleCarrierSetting.m_MixingPosition_Offset )
            {                
                return false;
            }

            // Corner wells compare by X, Y and sampling height, not by reference.
            if (!TopLeft.IsEqual(sampleCarrierSetting.TopLeft))
            {
                return false;
            }

            if (!TopRight.IsEqual(sampleCarrierSetting.TopRight))
            {
                return false;
            }

            if (!BottomLeft.IsEqual(sampleCarrierSetting.BottomLeft))
            {
                return false;
            }

            if (!BottomRight.IsEqual(sampleCarrierSetting.BottomRight))
            {
                return false;
            }
            if (!string.Equals(this.SampleCarrierTypeName, sampleCarrierSetting.SampleCarrierTypeName, StringComparison.Ordinal))
            {
                return false;
            }
            if (this.IsBuiltinPlate != sampleCarrierSetting.IsBuiltinPlate)
            {
                return false;
            }
            if (this.IsDefault != sampleCarrierSetting.IsDefault)
            {
                return false;
            }
            if (this.UseMix != sampleCarrierSetting.UseMix)
            {
                return false;
            }
            if (this.MixTime != sampleCarrierSetting.MixTime)
            {
                return false;
            }
            if (this.MixType != sampleCarrierSetting.MixType)
            {
                return false;
            }
            if (!string.Equals(this.Comment, sampleCarrierSetting.Comment, StringComparison.Ordinal))
            {
                return false;
            }
            if (!string.Equals(this.LastCalTime, sampleCarrierSetting.LastCalTime))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites every setting that IsEqual compares, so afterwards IsEqual against the source
        /// returns true. It returns false, changing nothing, only when the source is null.
        /// </summary>
        public bool Copy(DALVEVIK_SampleCarrierSetting sampleCarrierSetting)
        {
            if (sampleCarrierSetting == null)
            {
                return false;
            }
            Use = sampleCarrierSetting.Use;
            SampleCarrierType = sampleCarrierSetting.SampleCarrierType;
            MixingPosition_Z = sampleCarrierSetting.MixingPosition_Z;
            SamplingPositionShift = sampleCarrierSetting.SamplingPositionShift;
            SamplingPosition_Z = sampleCarrierSetting.SamplingPosition_Z ;
            MaxExeculeSeconds = sampleCarrierSetting.MaxExeculeSeconds;
            MixingPosition_Offset = sampleCarrierSetting.MixingPosition_Offset;
            // Corner values go into this object's own corner instances, so later edits to the
            // source's corners do not reach this one; a null corner in the source throws.
            TopLeft.Copy(sampleCarrierSetting.TopLeft);
            TopRight.Copy(sampleCarrierSetting.TopRight);
            BottomLeft.Copy(sampleCarrierSetting.BottomLeft);
            BottomRight.Copy(sampleCarrierSetting.BottomRight);
            this.SampleCarrierTypeName = sampleCarrierSetting.SampleCarrierTypeName;
            this.IsBuiltinPlate = sampleCarrierSetting.IsBuiltinPlate;
            this.IsDefault = sampleCarrierSetting.IsDefault;
            this.UseMix = sampleCarrierSetting.UseMix;
            this.MixTime = sampleCarrierSetting.MixTime;
            this.MixType = sampleCarrierSetting.MixType;
            this.Comment = sampleCarrierSetting.Comment;
            this.LastCalTime = sampleCarrierSetting.LastCalTime;
            return true;
        }

        /// <summary>
        /// Copies the heights, shift, MaxExeculeSeconds, mixing offset, corner wells and mixing
        /// options but keeps this carrier's identity. Use, type, name, the built-in and default
        /// flags, Comment and LastCalTime stay as they were.
        /// </summary>
        public bool Copy_Info(DALVEVIK_SampleCarrierSetting sampleCarrierSetting)
        {
            if (sampleCarrierSetting == null)
            {
                return false;
            }
             MixingPosition_Z = sampleCarrierSetting.MixingPosition_Z;
             SamplingPositionShift = sampleCarrierSetting.SamplingPositionShift;
             SamplingPosition_Z = sampleCarrierSetting.SamplingPosition_Z ;
             MaxExeculeSeconds = sampleCarrierSetting.MaxExeculeSeconds;
             MixingPosition_Offset = sampleCarrierSetting.MixingPosition_Offset;
             TopLeft.Copy(sampleCarrierSetting.TopLeft);
             TopRight.Copy(sampleCarrierSetting.TopRight);
             BottomLeft.Copy(sampleCarrierSetting.BottomLeft);
             BottomRight.Copy(sampleCarrierSetting.BottomRight);

            this.UseMix = sampleCarrierSetting.UseMix;
            this.MixTime = sampleCarrierSetting.MixTime;
            this.MixType = sampleCarrierSetting.MixType;
            return true;
        }

        /// <summary>
        /// Copies only the geometry: heights, shift, mixing offset and corner wells.
        /// MaxExeculeSeconds, the mixing options and all identity fields stay unchanged.
        /// </summary>
        public bool Copy_WellSetting(DALVEVIK_SampleCarrierSetting sampleCarrierSetting)
        {
            if (sampleCarrierSetting == null)
            {
                return false;
            }
            MixingPosition_Z = sampleCarrierSetting.MixingPosition_Z;
            SamplingPositionShift = sampleCarrierSetting.SamplingPositionShift;
            SamplingPosition_Z = sampleCarrierSetting.SamplingPosition_Z;
            MixingPosition_Offset = sampleCarrierSetting.MixingPosition_Offset;
            TopLeft.Copy(sampleCarrierSetting.TopLeft);
            TopRight.Copy(sampleCarrierSetting.TopRight);
            BottomLeft.Copy(sampleCarrierSetting.BottomLeft);
            BottomRight.Copy(sampleCarrierSetting.BottomRight);
            return true;
        }
    }

}
