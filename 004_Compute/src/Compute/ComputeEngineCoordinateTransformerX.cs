/*
 * Wraps a native X-axis coordinate transformer built from a screen range, a world range, an alpha
 * value and two flags. Callers read the pointer through GetTransformer, and the finalizer and
 * Dispose both release it by calling Destroy.
 */
namespace Compute
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class ComputeEngineCoordinateTransformerX : IDisposable
    {
        unsafe private ComputeEngine.ICECoordinateTransformerX* m_ceCoordinateTransformerX;

        unsafe public ComputeEngineCoordinateTransformerX(float screenMin_X,
                                                          float screenMax_X,
                                                          double worldMin_X,
                                                          double worldMax_X,
                                                          double alpha_X,
                                                          [MarshalAs(UnmanagedType.U1)] bool xLog,
                                                          [MarshalAs(UnmanagedType.U1)] bool inScreenX)
        {
            m_ceCoordinateTransformerX = null;

            m_ceCoordinateTransformerX = Module1.CreateCoordinateTransformerX(screenMin_X, screenMax_X, worldMin_X, worldMax_X, alpha_X, xLog, inScreenX);

            // Keeps this object reachable until the native creation call has returned, so the
            // finalizer cannot run Destroy during construction.
            GC.KeepAlive(this);
        }

        ~ComputeEngineCoordinateTransformerX()
        {
            this.Destroy();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.Destroy();
        }

        /// <summary>
        /// Hands out the raw pointer as is, so its lifetime stays tied to this wrapper.
        /// </summary>
        unsafe public ComputeEngine.ICECoordinateTransformerX* GetTransformer()
        {
            return m_ceCoordinateTransformerX;
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops the finalizer from calling Destroy a second time
            // after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
    }
}
