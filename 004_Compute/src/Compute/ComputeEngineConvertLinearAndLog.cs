/*
 * Owns one native CEConvertLinearAndLog object and forwards scale conversions to it: between
 * linear and asinh with an alpha parameter, and between linear and log10. The constructor
 * allocates the native object and Dispose frees it through Destroy. Each conversion calls through
 * the pointer and then calls GC.KeepAlive, so the wrapper stays reachable until the native call
 * returns. No conversion may be called after Dispose, because the pointer is null from then on.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public class ComputeEngineConvertLinearAndLog : IDisposable
    {
        private unsafe ComputeEngine.CEConvertLinearAndLog* m_ceConvertLinearAndLog;
        /// <summary>
        /// The null check and the reset to null together make repeated Dispose calls free the
        /// native object at most once.
        /// </summary>
        private unsafe void Destroy()
        {
            if (m_ceConvertLinearAndLog != null)
            {
                ComputeEngine.CEConvertLinearAndLog* ceConvertLinearAndLog = (ComputeEngine.CEConvertLinearAndLog*)m_ceConvertLinearAndLog;
                MarshalCPlusPlus.delete_mArray(ceConvertLinearAndLog);
                m_ceConvertLinearAndLog = (ComputeEngine.CEConvertLinearAndLog*)0;
            }

            GC.KeepAlive(this);
        }

        public unsafe ComputeEngineConvertLinearAndLog()
        {
            m_ceConvertLinearAndLog = null;
            ComputeEngine.CEConvertLinearAndLog* ceConvertLinearAndLog = (ComputeEngine.CEConvertLinearAndLog*)MarshalCPlusPlus.new_mArray(1);
            m_ceConvertLinearAndLog = ceConvertLinearAndLog;

            // The field is assigned only after new_mArray returns, so an exception during
            // allocation leaves the pointer null.
            GC.KeepAlive(this);
        }

        #region function
        /// <summary>
        /// The value and alpha are passed to the native call unchanged; the wrapper checks no
        /// range, so results for any alpha, including zero, are whatever the native code returns.
        /// </summary>
        public unsafe double LinearConvertToAsinh(double linearData, double alpha)
        {
            double ret = m_ceConvertLinearAndLog->LinearConvertToAsinh(linearData, alpha);
            GC.KeepAlive(this);
            return ret;
        }

        public unsafe double AsinhConvertToLinear(double logData, double alpha)
        {
            double ret = m_ceConvertLinearAndLog->AsinhConvertToLinear(logData, alpha);
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// This and Log10ConvertToLinear take only the value, with no alpha, and forward it the
        /// same way.
        /// </summary>
        public unsafe double LinearConvertToLog10(double dLinearData)
        {
            double ret = m_ceConvertLinearAndLog->LinearConvertToLog10(dLinearData);
            GC.KeepAlive(this);
            return ret;
        }

        public unsafe double Log10ConvertToLinear(double dLogData)
        {
            double ret = m_ceConvertLinearAndLog->Log10ConvertToLinear(dLogData);
            GC.KeepAlive(this);
            return ret;
        }
        #endregion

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
