using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEngineModelSection : IDisposable
    {
        private unsafe ComputeEngine.ICEModelSection *m_ceModelSection;


        /// <summary>
        /// The field has just been set to null, so the factory is always called, once per instance.
        /// </summary>
        public unsafe ComputeEngineModelSection()
        {
            m_ceModelSection = null;
            if (m_ceModelSection == null)
            {
                m_ceModelSection = ComputeEngineFactory.CreateCEModelSection();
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
