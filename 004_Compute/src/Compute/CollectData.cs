/*
 * Pairs a native CECollectData block with a managed Int32 array and gives internal callers raw
 * access to the block and to its event pointer. Dispose frees the block through Destroy. The
 * managed CollectEvent array and the native m_CollectEvent pointer are stored separately, and
 * nothing in this class copies one into the other.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Compute
{
    public class CollectData : IDisposable
    {
        private unsafe ComputeEngine.CECollectData *m_CollectData;
        private Int32[] m_CollectEvent;


         /// <summary>
         /// Frees the block only when the pointer is non-null and then resets it, so a second
         /// Dispose call does nothing. KeepAlive keeps this object reachable until the free has
         /// finished.
         /// </summary>
         private unsafe void Destroy()
        {
            if (m_CollectData != null)
            {
                ComputeEngine.CECollectData* collect = (ComputeEngine.CECollectData*)m_CollectData;
                MarshalCPlusPlus.delete_mArray(collect);
                m_CollectData = (ComputeEngine.CECollectData*)0;
            }

            GC.KeepAlive(this);
        }

        internal unsafe ComputeEngine.CECollectData* GetCollectData()
        {
            return m_CollectData;
        }

        /// <summary>
        /// Reads through m_CollectData, so it must not run after Destroy has set that pointer to
        /// null; SetCollectEvent has the same rule.
        /// </summary>
        internal unsafe int* GetCollectEvent()
        {
            return m_CollectData->m_CollectEvent;
        }

        internal unsafe void SetCollectEvent(int * collectEvent)
        {
            m_CollectData->m_CollectEvent = collectEvent;
        }

        #region property

        public Int32[] CollectEvent
        {
            get { return m_CollectEvent; }
            set { m_CollectEvent = value; }
        }

        #endregion

        #region Dispose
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
