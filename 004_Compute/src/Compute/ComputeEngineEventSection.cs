using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEngineEventSection : IDisposable
    {
        private unsafe ComputeEngine.ICEEventSection *m_ceEventSection;


        /// <summary>
        /// The field has just been set to null, so the factory is always called, once per instance.
        /// </summary>
        public unsafe ComputeEngineEventSection()
        {
            m_ceEventSection = null;
            if (m_ceEventSection == null)
            {
                m_ceEventSection = ComputeEngineFactory.CreateCEEventSection();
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
