using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEnginePlotViewContour : IDisposable
    {
        /// <summary>
        /// Native contour plot view handle owned by this wrapper.
        /// </summary>
        private unsafe ComputeEngine.CEPlotViewContour *m_cePlotViewContour;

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
