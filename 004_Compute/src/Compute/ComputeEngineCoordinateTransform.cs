/*
 * Holds a native CECoordinateTransform pointer and maps the managed CoordinateType onto the
 * engine's own CoordinateType enum. Destroy frees the native object when the pointer is non-null,
 * then resets the pointer so that a repeated Dispose does nothing.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public class ComputeEngineCoordinateTransform : IDisposable
    {
        private unsafe ComputeEngine.CECoordinateTransform* m_ceCoordinateTransform;

        private unsafe void Destroy()
        {
            if (m_ceCoordinateTransform != null)
            {
                ComputeEngine.CECoordinateTransform* ceCoordinateTransform = (ComputeEngine.CECoordinateTransform*)m_ceCoordinateTransform;
                MarshalCPlusPlus.delete_mArray(ceCoordinateTransform);
                m_ceCoordinateTransform = (ComputeEngine.CECoordinateTransform*)0;
            }

            GC.KeepAlive(this);
        }

        #region IDisposable Support

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches call Destroy, so the native release is the same whichever flag is
            // passed.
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

        #region
        /// <summary>
        /// Only Horizontal maps to the engine's Horizontal. Vertical and any other value, including
        /// one cast from an integer outside the named members, fall through to Vertical. The
        /// starting Horizontal assignment is therefore always overwritten by one of the switch
        /// cases.
        /// </summary>
        private unsafe ComputeEngine.CoordinateType ConvertType(CoordinateType axisType)
        {
            ComputeEngine.CoordinateType engineType = ComputeEngine.CoordinateType.Horizontal;

            switch (axisType)
            {
                case CoordinateType.Horizontal:
                    engineType = ComputeEngine.CoordinateType.Horizontal;
                    break;

                case CoordinateType.Vertical:
                default:
                    engineType = ComputeEngine.CoordinateType.Vertical;
                    break;
            }

            return engineType;
        }

        #endregion
    }
}
