/*
 * Wraps a native CEMatrix of doubles and forwards element access, sizing, determinant, zeroing and
 * identity to it. Each constructor gets raw native storage from new_mArray, builds the matrix in
 * that storage with CEMatrix.Create, and frees the storage if Create throws. Every forwarding
 * member calls GC.KeepAlive after the native call, so the wrapper stays reachable while the
 * pointer is in use. Any member that dereferences m_ceMatrix must run before Dispose.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public class Matrix : IDisposable
    {
        private unsafe ComputeEngine.CEMatrix* m_ceMatrix;
        /// <summary>
        /// Destruct has to run before delete_mArray because the object was built in that storage by
        /// Create, so it is torn down before its memory goes back. The null reset turns a second
        /// call into a no-op.
        /// </summary>
        private unsafe void Destroy()
        {
            if (m_ceMatrix != null)
            {
                ComputeEngine.CEMatrix* ceMatrix = (ComputeEngine.CEMatrix*)m_ceMatrix;
                ComputeEngine.CEMatrix.Destruct(ceMatrix);
                MarshalCPlusPlus.delete_mArray(ceMatrix);
                m_ceMatrix = (ComputeEngine.CEMatrix*)0;
            }
            
            GC.KeepAlive(this);
        }

        /// <summary>
        /// If new_mArray returns null, m_ceMatrix stays null. If Create throws, the raw storage is
        /// freed and the exception is rethrown, so nothing is left allocated.
        /// </summary>
        public unsafe Matrix(int rowNum, int columnNum)
        {
            {
                ComputeEngine.CEMatrix* __pHandle = (ComputeEngine.CEMatrix*)MarshalCPlusPlus.new_mArray(16);
                try
                {
                    if (__pHandle != null)
                    {
                        ComputeEngine.CEMatrix* ret = ComputeEngine.CEMatrix.Create(__pHandle, rowNum, columnNum);
                        m_ceMatrix=ret;
                    }
                    else
                    {
                        m_ceMatrix=null;
                    }

                }
                catch 
                {
                    MarshalCPlusPlus.delete_mArray(__pHandle);
                    throw;
                }
            }
            

            GC.KeepAlive(this);
        
        }

        public unsafe Matrix()
        {
            {
                ComputeEngine.CEMatrix* __pHandle = (ComputeEngine.CEMatrix*)MarshalCPlusPlus.new_mArray(16);
                try
                {
                    if (__pHandle != null)
                    {
                        ComputeEngine.CEMatrix* ret = ComputeEngine.CEMatrix.Create(__pHandle);
                        m_ceMatrix = ret;
                    }
                    else
                    {
                        m_ceMatrix = null;
                    }
                }
                catch 
                {
                    MarshalCPlusPlus.delete_mArray(__pHandle);
                    throw;
                }
            }

             GC.KeepAlive(this);
        }
        
        /// <summary>
        /// The given pointer is only passed to Create and is never assigned to a field itself;
        /// m_ceMatrix receives what Create returns.
        /// </summary>
        internal unsafe Matrix(ComputeEngine.CEMatrix* matrix)
        {
            {
                ComputeEngine.CEMatrix* __pHandle = (ComputeEngine.CEMatrix*)MarshalCPlusPlus.new_mArray(16);
                try
                {
                    if (__pHandle != null)
                    {
                        ComputeEngine.CEMatrix* ret = ComputeEngine.CEMatrix.Create(__pHandle, matrix);
                        m_ceMatrix = ret;
                    }
                    else
                    {
                        m_ceMatrix = null;
                    }
                }
                catch
                {
                    MarshalCPlusPlus.delete_mArray(__pHandle);
                    throw;
                }
            }

            GC.KeepAlive(this);
        }
        

        /// <summary>
        /// Returns the raw pointer without KeepAlive, so the caller must keep this Matrix alive and
        /// not disposed while using it.
        /// </summary>
        internal unsafe ComputeEngine.CEMatrix* GetMatrix()
        {
            return m_ceMatrix;
        }

        public unsafe int Row
        {
            get
            {
                int ret = m_ceMatrix->get_Row();
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_ceMatrix->set_Row(value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int Column
        {
            get
            {
                int ret = m_ceMatrix->get_Column();
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_ceMatrix->set_Column(value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The returned pointer is native and not tracked by the GC, and nothing here keeps the
        /// matrix alive while the caller uses it.
        /// </summary>
        public unsafe double* Data
        {
            get
            {
                double* ret = m_ceMatrix->get_Data();
                GC.KeepAlive(this);
                return ret;
            }
        }

        /// <summary>
        /// Indexes in row-then-column order. Both accessors go through GetValue and SetValue, so
        /// bounds handling is whatever the native calls do.
        /// </summary>
        public double this[int iRow, int iCol]
        {
            set { SetValue(iRow, iCol, value); }
            get { return GetValue(iRow, iCol); }
        }

        public unsafe double GetValue(int iRow, int iCol)
        {
            double ret = m_ceMatrix->GetValue(iRow, iCol);
            GC.KeepAlive(this);
            return ret;
        }

        public unsafe void SetValue(int iRow, int iCol, double dataValue)
        {
            m_ceMatrix->SetValue(iRow, iCol, dataValue);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Takes the row count first, then the column count, in the same order as the sizing
        /// constructor.
        /// </summary>
        public unsafe void InitMatrix(int rowNum, int columnNum)
        {
            m_ceMatrix->InitMatrix(rowNum, columnNum);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A separate native query. Determinant does not call it, so any check before Determinant
        /// is up to the caller.
        /// </summary>
        public unsafe bool IsCanDeterminant()
        {
            bool ret = m_ceMatrix->IsCanDeterminant();
            GC.KeepAlive(this);
            return ret;
        }

        public unsafe double Determinant()
        {
            double ret = m_ceMatrix->Determinant();
            GC.KeepAlive(this);
            return ret;
        }

        public unsafe void Zero()
        {
            m_ceMatrix->Zero();
            GC.KeepAlive(this);
        }

        public unsafe void Identity()
        {
            m_ceMatrix->Identity();
            GC.KeepAlive(this);
        }

        #region IDisposable Support
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches call Destroy, so the same native teardown runs for either flag.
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
