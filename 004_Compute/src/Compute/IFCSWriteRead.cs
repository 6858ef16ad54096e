/*
 * Declares interop callback delegates, an abstract writer that adds head, text and event-data
 * write operations to the IFCSRead base, and enums for axis orientation, instruction set and file
 * open mode.
 */
using System;
using System.Runtime.InteropServices;

namespace Compute
{
    /// <summary>
    /// U1 marshals the Boolean return as a single byte for native callers, instead of the default
    /// four-byte value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate Boolean OutOfManage(Object host);

    [return: MarshalAs(UnmanagedType.U1)]
    public delegate Boolean CLIOutOfManage();

    public enum CoordinateType
    {
        Horizontal = 0,
        Vertical = 1
    }

    public abstract class IFCSWriteRead : IFCSRead
    {
        public abstract void WriteFCSHead(Byte[] headBuffer, UInt64 headLength);

        public abstract void WriteFCSText(Byte[] textBuffer, UInt64 textLength, UInt64 textOffset);

        /// <summary>
        /// FCSPara is passed by ref, so an implementation's changes to it are visible to the
        /// caller.
        /// </summary>
        public abstract void WriteFCSData(VListEventSection listEventSection, ref FCSPara fcsPara);

        public abstract void WriteFCSDataAppend(VListEventSection listEventSectionAppend, ref FCSPara fcsPara);
    }

    public enum InstructType
    {
        CXX = 0,
        SSE = 1,
        AVX = 2
    }

    public enum OpenFileMode
    {
        ReadOnly = 0,
        WriteOnly = 1,
        ReadWrite = 2
    }
}
