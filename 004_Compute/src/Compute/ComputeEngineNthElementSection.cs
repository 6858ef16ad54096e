/*
 * Owns a native CENthElementSection pointer and releases it when Dispose calls Destroy.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public class ComputeEngineNthElementSection : IDisposable
    {
        private unsafe ComputeEngine.CENthElementSection* m_ceNthElementSection;
        /// <summary>
        /// The null check before the free and the reset afterwards mean calling Dispose twice frees
        /// the native object only once. KeepAlive keeps the wrapper reachable until the free
        /// completes.
        /// </summary>
        private unsafe void Destroy()
        {
            if (m_ceNthElementSection != null)
            {
                ComputeEngine.CENthElementSection* ceNthElementSection = (ComputeEngine.CENthElementSection*)m_ceNthElementSection;
                MarshalCPlusPlus.delete_mArray(ceNthElementSection);
                m_ceNthElementSection = (ComputeEngine.CENthElementSection*)0;
            }

            GC.KeepAlive(this);
        }

        #region IDisposable Support

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches call Destroy, so disposal behaves the same whichever flag is passed.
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
