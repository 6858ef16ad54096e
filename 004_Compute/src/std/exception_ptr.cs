using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace std {
    /// <summary>
    /// A 16-byte struct matching a native exception_ptr, with static helpers that forward copying
    /// and release to native interface calls.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    struct exception_ptr {
        long m_Storage;

        [SpecialName]
        public unsafe static void CopyExceptionPtr(exception_ptr *destination, exception_ptr *source) {
            // A null destination makes the copy a no-op, and source is passed on without a check.
            if (destination != null) {
                CEInterface.__ExceptionPtrCopy(destination, source);
            }
        }

        [SpecialName]
        public unsafe static void ReleaseExceptionPtr(exception_ptr *pointer) {
            CEInterface.__ExceptionPtrDestroy(pointer);
        }
    };

}
