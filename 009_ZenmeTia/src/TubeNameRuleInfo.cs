/*
 * Holds a serializable tube naming rule made of a single name prefix, which is empty on
 * construction. Copy takes the prefix from another rule, and Equals compares prefixes ordinally,
 * so the match is case-sensitive and culture-independent.
 */
using System;

namespace ZenmeTia
{
    /// <summary>
    /// 试管测试命名规则类
    /// </summary>
    [Serializable]
    public class TubeNameRuleInfo
    {
        #region props

        /// <summary>
        /// 试管名称前缀
        /// </summary>
        public String TubeNamePrefixion
        {
            get { return m_tubeNamePrefixion; }
            set { m_tubeNamePrefixion = value; }
        }
        #endregion props

        #region private field
        private String m_tubeNamePrefixion;
        #endregion private field

        public TubeNameRuleInfo( )
        {
            this.m_tubeNamePrefixion = String.Empty;
        }

        public void Copy( TubeNameRuleInfo sourceInfo )
        {
            this.m_tubeNamePrefixion = sourceInfo.TubeNamePrefixion;
        }

        public Boolean Equals( TubeNameRuleInfo targetInfo )
        {
            // A null prefix on this side or a null target throws; a null prefix on the target only
            // gives false.
            return m_tubeNamePrefixion.Equals( targetInfo.TubeNamePrefixion, StringComparison.Ordinal );
        }
    }
}
