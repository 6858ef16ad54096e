using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEngineCountSection : IDisposable
    {
        private unsafe ComputeEngine.ICECountSection* m_ceCountSection;


        /// <summary>
        /// The field has just been set to null, so the factory call always runs, once per instance.
        /// </summary>
        public unsafe ComputeEngineCountSection()
        {
            m_ceCountSection = null;
            if (m_ceCountSection==null)
            {
                m_ceCountSection = ComputeEngineFactory.CreateCECountSection();
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Destroy runs on both branches, so the disposing flag does not matter.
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
