namespace CTG_Entities.Authority
{
    /// <summary>
    /// This is the class for system authority control.
    /// </summary>
    public class SystemAuthority : AuthorityBase
    {
        private bool m_detectorConfiguration;
        private bool m_delaySetting;
        private bool m_cytometerMaintenance;
        private bool m_eventRateSetting;
        private bool m_plateCalibrate;

        /// <summary>
        /// Gets or sets the property indicates whether the detector-configuration operation is authorized.
        /// </summary>
        public bool DetetorConfiguration
        {
            get
            {
                return this.m_detectorConfiguration;
            }
            set
            {
                if (value != this.m_detectorConfiguration)
                {
                    this.m_detectorConfiguration = value;
                    NotifyPropertyChanged(EPermission.DetectorConfiguration);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property indicates whether the delay-setting operation is authorized.
        /// </summary>
        public bool DelaySetting
        {
            get
            {
                return this.m_delaySetting;
            }
            set
            {
                if (value != this.m_delaySetting)
                {
                    this.m_delaySetting = value;
                    NotifyPropertyChanged(EPermission.DelaySetting);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property indicates whether the cytometer-maintenance operation is authorized.
        /// </summary>
        public bool CytometerMaintenance
        {
            get
            {
                return this.m_cytometerMaintenance;
            }
            set
            {
                if (value != this.m_cytometerMaintenance)
                {
                    this.m_cytometerMaintenance = value;
                    NotifyPropertyChanged(EPermission.CytometerMaintenance);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property indicates whether the set-event-rate operation is authorized.
        /// </summary>
        public bool EventRateSetting
        {
            get
            {
                return this.m_eventRateSetting;
            }
            set
            {
                if (value != this.m_eventRateSetting)
                {
                    this.m_eventRateSetting = value;
                    NotifyPropertyChanged(EPermission.EventRateSetting);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property indicates whether the plate-calibration operation is authorized.
        /// </summary>
        public bool PlateCalibrate
        {
            get
            {
                return this.m_plateCalibrate;
            }
            set
            {
                if (value != this.m_plateCalibrate)
                {
                    this.m_plateCalibrate = value;
                    NotifyPropertyChanged(EPermission.PlateCalibrate);
                }
            }
        }
    }
}
