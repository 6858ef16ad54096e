/*
 * A 16-byte sequential struct laid out like a native matrix object, whose ReleaseMatrix forwards
 * to the native DestroyMatrix.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace ComputeEngine {
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
	unsafe struct CEMatrix {
        long m_Storage;

        [SpecialName]
        public static void ReleaseMatrix(CEMatrix* MTX) {
			CEInterface.DestroyMatrix(MTX);
        }
    };

}
