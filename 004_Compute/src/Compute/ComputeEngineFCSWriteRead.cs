/*
 * Implements IFCSWriteRead over native pointers: an FCS read/write object, a segment section, and
 * two native file streams named m_pFileStreamFCS and m_pFileStreamFCSBak. Dispose sends release to
 * Destroy.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public partial class ComputeEngineFCSWriteRead: IFCSWriteRead, IDisposable
    {
        private unsafe ComputeEngine.ICEFCSWriteRead* m_ceFCSWriteRead;
        private unsafe ComputeEngine.ICESegmentSection*    m_ceSegmentSection;
        private unsafe NativeFileStream* m_pFileStreamFCS;     
        private unsafe NativeFileStream* m_pFileStreamFCSBak;

        /// <summary>
        /// Guard for work that needs m_pFileStreamFCS. It throws FCSReadWriteException with
        /// OPEN_FCS_FILE_FAILED when that pointer is null, so it must run before the stream is
        /// dereferenced.
        /// </summary>
        private unsafe void CheckOpenFCSFile()
        {
            if (m_pFileStreamFCS == null)
            {
                throw new FCSReadWriteException(FCSReadWriteExceptionReason.OPEN_FCS_FILE_FAILED);
            }
        }

        #region IDisposable Support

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
