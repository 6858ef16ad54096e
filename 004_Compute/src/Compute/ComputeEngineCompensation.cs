using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEngineCompensation : IDisposable
    {
        /// <summary>
        /// Handle obtained from ComputeEngineFactory rather than from new_mArray.
        /// </summary>
        private unsafe ComputeEngine.ICECompensation* m_ceCompensation;

        public unsafe ComputeEngineCompensation()
        {
            m_ceCompensation = null;
            // If the factory throws, the field keeps the null set just above.
            m_ceCompensation = ComputeEngineFactory.CreateCECompensation();
        }

        #region IDisposable Support

        /// <summary>
        /// Both branches call Destroy, so the disposing flag does not change cleanup.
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
