/*
 * Base audit-trail log entry that carries who acted, when, what kind of operation it was, and an
 * optional record key with old and new values. A manager such as the user-management one reads
 * these properties and serializes them for storage. Subclasses override the record and description
 * members; the base returns null records and empty strings.
 */
using System;
using System.Collections.Generic;

namespace TelviVel
{
    internal class DALVEVIK_AuditTrailLogBase : IAuditTrailLog
    {
        protected EnumOperateType m_operateType;
        protected EnumOperateID m_operateID;
        protected Int64 m_userID;
        protected DateTime m_operateDate;
        protected List<string> m_index = new List<string> ();
        protected bool m_isValid;
        bool m_isDelete;

        /// <summary>
        /// Both values are captured once at construction, so a log keeps the user ID that was
        /// current on DALVEVIK_AuditTrailManage_21CFR when it was created, even if that ID changes
        /// later.
        /// </summary>
        public DALVEVIK_AuditTrailLogBase ()
        {
            m_operateDate = DateTime.Now;
            m_userID = DALVEVIK_AuditTrailManage_21CFR.UserID;
        }

        public EnumOperateType OperateType
        {
            get
            {
                return m_operateType;
            }
            set
            {
                m_operateType = value;
            }
        }
        public EnumOperateID OperateID
        {
            get
            {
                return m_operateID;
            }
            set
            {
                m_operateID = value;
            }
        }
        public Int64 UserID
        {
            get
            {
                return m_userID;
            }
            set
            {
                m_userID = value;
            }
        }
        public DateTime OperateDate
        {
            get
            {
                return m_operateDate;
            }
            set
            {
                // Stored as local time: a UTC value is converted, a Local value is kept, and an
                // Unspecified value is treated as UTC and shifted.
                m_operateDate = value.ToLocalTime ();
            }
        }
        /// <summary>
        /// Virtual so subclasses can supply their own key and value objects; the base only stores
        /// whatever is assigned.
        /// </summary>
        public virtual IRecordKey RecordKey { get; set; }
        public virtual IRecordValue OldValue { get; set; }
        public virtual IRecordValue NewValue { get; set; }
        public List<string> Index
        {
            get
            {
                return m_index;
            }
            set
            {
                // Replaces the list reference itself, so the caller's list is shared rather than
                // copied.
                m_index = value;
            }
        }
        public bool IsValid
        {
            get
            {
                return m_isValid;
            }
            set
            {
                m_isValid = value;
            }
        }
        public bool IsDelete
        {
            get
            {
                return m_isDelete;
            }
            set
            {
                m_isDelete = value;
            }
        }

        /// <summary>
        /// Empty unless overridden; the user-management manager writes this string to its debug log
        /// for every entry it receives.
        /// </summary>
        public virtual string GetDescriptionString ()
        {
            return string.Empty;
        }
        public virtual string GetOperationString ()
        {
            return string.Empty;
        }
    }
}
