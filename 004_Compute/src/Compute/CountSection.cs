/*
 * Adds disposal to a CountSectionList. The finalizer and both Dispose overloads call the virtual
 * Destroy, whose body here is empty, so any real cleanup comes from overrides.
 */
namespace Compute
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public class CountSection : CountSectionList, IDisposable
    {
        public virtual void Destroy()
        {
        }

        ~CountSection()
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
