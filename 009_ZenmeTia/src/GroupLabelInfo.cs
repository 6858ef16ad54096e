/*
 * Holds a serializable tube group label: an identifier, a name and a colour. A new label gets a
 * fresh GUID string, an empty name and the empty default colour. Copy takes all three values from
 * another label, including the identifier, so the two then share a UID. Equals compares only the
 * name (ordinally) and the colour, so labels with different UIDs can still be equal.
 */
using System;
using System.Drawing;

namespace ZenmeTia
{
    /// <summary>
    /// 试管分组标签信息
    /// </summary>
    [Serializable]
    public class GroupLabelInfo
    {
        #region props

        /// <summary>
        /// 分组的UID
        /// </summary>
        public string GroupUID
        {
            get { return m_groupUID; }
            set { m_groupUID = value; }
        }

        /// <summary>
        /// 试管分组标签名称
        /// </summary>
        public String GroupName
        {
            get { return m_groupName; }
            set { m_groupName = value; }
        }

        /// <summary>
        /// 试管分组标签颜色
        /// </summary>
        public Color GroupColor
        {
            get { return m_groupColor; }
            set { m_groupColor = value; }
        }
        #endregion props

        #region private field
        private string m_groupUID;
        private String m_groupName;
        private Color m_groupColor;
        #endregion private field

        public GroupLabelInfo( )
        {
            this.m_groupUID = Guid.NewGuid( ).ToString( );
            this.m_groupName = String.Empty;
            this.m_groupColor = new Color( );
        }

        public void Copy( GroupLabelInfo source )
        {
            this.m_groupUID = source.GroupUID;
            this.m_groupName = source.GroupName;
            this.m_groupColor = source.GroupColor;
        }
        /// <summary>
        /// A null target throws, because its properties are read directly. A null m_groupName on
        /// this side also throws, while a null target name only makes the comparison false.
        /// </summary>
        public Boolean Equals( GroupLabelInfo target )
        {
            if( !m_groupName.Equals( target.GroupName, StringComparison.Ordinal ) ||
                !m_groupColor.Equals( target.GroupColor ) )
            {
                return false;
            }

            return true;
        }
    }
}
