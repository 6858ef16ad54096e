using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEngineFilter : IDisposable
    {
        /// <summary>
        /// Holds two separate native handles, a filter and a filter section.
        /// </summary>
        private unsafe ComputeEngine.CEFilter* m_ceFilter;
        private unsafe ComputeEngine.CEFilterSection* m_ceFilterSection;

        #region IDisposable Support

        /// <summary>
        /// Destroy runs whether or not disposing is set.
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
