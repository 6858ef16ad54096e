using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEngineSignalSection : IDisposable
    {
        private unsafe ComputeEngine.ICESignalSection *m_ceSignalSection;

        /// <summary>
        /// The field has just been set to null, so the factory is always called, once per instance.
        /// </summary>
        public unsafe ComputeEngineSignalSection()
        {
            m_ceSignalSection = null;
            if (m_ceSignalSection == null)
            {
                m_ceSignalSection = ComputeEngineFactory.CreateCESignalSection();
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
