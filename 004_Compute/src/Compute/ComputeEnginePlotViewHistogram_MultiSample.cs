using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEnginePlotViewHistogram_MultiSample : IDisposable
    {
        /// <summary>
        /// Native multi-sample histogram view handle owned by this wrapper.
        /// </summary>
        private unsafe ComputeEngine.CEPlotViewHistogram_MultiSample *m_cePlotViewHistogram_MultiSample;

        #region IDisposable Support

        /// <summary>
        /// Both branches run Destroy, so disposing has no effect.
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
