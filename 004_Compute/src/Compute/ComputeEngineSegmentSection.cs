using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEngineSegmentSection : IDisposable
    {
        private unsafe ComputeEngine.ICESegmentSection *m_ceSegmentSection;


        /// <summary>
        /// The field has just been set to null, so the factory is always called, once per instance.
        /// </summary>
        public unsafe ComputeEngineSegmentSection()
        {
            m_ceSegmentSection = null;
            if (m_ceSegmentSection == null)
            {
                m_ceSegmentSection = ComputeEngineFactory.CreateCESegmentSection();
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
