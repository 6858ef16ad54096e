/*
 * Groups per-parameter format settings for a given parameter count. Each of the scaling, log flag,
 * log-zero value, log-zero scaling and range lists is created with that count, and the properties
 * expose or replace them.
 */
namespace Compute {
	public class FCSIntParFormat {
		private int m_Par;
		private VListFloat m_ParScaling;
		private VListBool m_LogFlag;
		private VListFloat m_LogZero;
		private VListFloat m_LogZeroScaling;
		private VListFloat m_ParRange;

		/// <summary>
		/// The same par value is stored in Par and passed to every list's constructor.
		/// </summary>
		public FCSIntParFormat(int par) {
			m_Par = par;
			m_ParScaling = new VListFloat(par);
			m_LogFlag = new VListBool(par);
			m_LogZero = new VListFloat(par);
			m_LogZeroScaling = new VListFloat(par);
			m_ParRange = new VListFloat(par);
		}

		/// <summary>
		/// Assigning Par later does not rebuild or resize the existing lists.
		/// </summary>
		public int Par { get => m_Par; set => m_Par = value; }
		public VListFloat ParScaling { get => m_ParScaling; set => m_ParScaling = value; }
		public VListFloat LogZero { get => m_LogZero; set => m_LogZero = value; }
		public VListFloat LogZeroScaling { get => m_LogZeroScaling; set => m_LogZeroScaling = value; }
		public VListBool LogFlag { get => m_LogFlag; set => m_LogFlag = value; }
		public VListFloat ParRange { get => m_ParRange; set => m_ParRange = value; }
	}

}
