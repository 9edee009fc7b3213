/*
 * Describes a packed 16-byte request of four unsigned 32-bit fields: connection handle, method,
 * channel and program id, in that order.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PresetProgramRequest
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ConnectionHandle;
        [MarshalAs(UnmanagedType.U4)]
        public uint Method;
        [MarshalAs(UnmanagedType.U4)]
        public uint Channel;
        [MarshalAs(UnmanagedType.U4)]
        public uint ProgramId;
    }
}
