/*
 * Wraps a native Y-axis coordinate transformer built from a screen range, a world range, an alpha
 * value and two flags. GetTransformer exposes the pointer, and the finalizer and Dispose both
 * route release through Destroy.
 */
namespace Compute
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class ComputeEngineCoordinateTransformerY : IDisposable
    {
        unsafe private ComputeEngine.ICECoordinateTransformerY* m_ceCoordinateTransformerY;

        unsafe public ComputeEngineCoordinateTransformerY(float screenMin_Y,
                                                          float screenMax_Y,
                                                          double worldMin_Y,
                                                          double worldMax_Y,
                                                          double alpha_Y,
                                                          [MarshalAs(UnmanagedType.U1)] bool xLog,
                                                          [MarshalAs(UnmanagedType.U1)] bool inScreenY)
        {
            m_ceCoordinateTransformerY = null;

            m_ceCoordinateTransformerY = Module1.CreateCoordinateTransformerY(screenMin_Y, screenMax_Y, worldMin_Y, worldMax_Y, alpha_Y, xLog, inScreenY);

            // Keeps this wrapper alive until creation finishes, so finalization cannot overlap the
            // native call.
            GC.KeepAlive(this);
        }

        ~ComputeEngineCoordinateTransformerY()
        {
            this.Destroy();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.Destroy();
        }

        /// <summary>
        /// The raw pointer is returned uncopied, so its validity depends on this wrapper staying
        /// undisposed.
        /// </summary>
        unsafe public ComputeEngine.ICECoordinateTransformerY* GetTransformer()
        {
            return m_ceCoordinateTransformerY;
        }

        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from invoking Destroy again once Dispose has already done so.
            GC.SuppressFinalize(this);
        }
    }
}
