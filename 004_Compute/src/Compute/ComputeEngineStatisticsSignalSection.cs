using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEngineStatisticsSignalSection : IDisposable
    {
        /// <summary>
        /// Native signal statistics handle owned by this wrapper.
        /// </summary>
        private unsafe ComputeEngine.CEStatisticsSignalSection* m_ceStatisticsSignalSection;

        #region IDisposable Support

        /// <summary>
        /// Both branches run Destroy, so the disposing flag has no effect.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                Destroy();
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
