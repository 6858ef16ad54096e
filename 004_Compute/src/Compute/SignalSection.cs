/*
 * Lazily allocates and constructs a native SignalSection held in m_pSection. Disposal follows the
 * same pattern as the other section wrappers, with the finalizer and Dispose calling Destroy.
 */
namespace Compute
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public partial class SignalSection : SignalSectionList, IDisposable
    {
        public virtual void Destroy()
        {
        }

        public virtual unsafe void CreateSection()
        {
            // Creation runs only while no section exists, so repeated calls leave an existing
            // section untouched.
            if (m_pSection == null)
            {
                // A raw 32-byte block is allocated first and then constructed in place by
                // ConstructSignalSection.
                ComputeEngine.SignalSection* ptr = (ComputeEngine.SignalSection*)Module1.@new(32ul);

                bool flag = false;
                ComputeEngine.SignalSection* ptr2;

                try
                {
                    if (ptr != null)
                    {
                        ptr2 = Module1.ConstructSignalSection(ptr);
                        flag = true;
                    }
                    else
                    {
                        // A failed allocation leaves the section null instead of throwing here.
                        ptr2 = null;
                        flag = true;
                    }
                }
                finally
                {
                    // flag is set only after construction returns, so the block is freed only when
                    // ConstructSignalSection throws.
                    if (!flag)
                    {
                        Module1.delete((void*)ptr, 32ul);
                    }
                }

                m_pSection = ptr2;
            }

            // Keeps this object reachable until the native work is done, so its finalizer cannot
            // run mid-call.
            GC.KeepAlive(this);
        }

        ~SignalSection()
        {
            this.Destroy();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.Destroy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
