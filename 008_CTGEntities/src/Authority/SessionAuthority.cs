namespace CTG_Entities.Authority
{
    /// <summary>
    /// This is the class for session authority control.
    /// </summary>
    public class SessionAuthority : AuthorityBase
    {
        private bool m_viewSessions;

        /// <summary>
        /// Gets or Sets the property indicates whether the view-sessions operation is authorized.
        /// </summary>
        public bool ViewSessions
        {
            get
            {
                return this.m_viewSessions;
            }
            set
            {
                if (value != this.m_viewSessions)
                {
                    this.m_viewSessions = value;
                    NotifyPropertyChanged(EPermission.ViewSessions);
                }
            }
        }
    }
}
