/*
 * Describes a packed 20-byte request: a connection handle followed by the same four unsigned
 * 32-bit address fields as ParameterToRead, in the same order.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ReadParameterRequest
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ConnectionHandle;
        [MarshalAs(UnmanagedType.U4)]
        public uint Method;
        [MarshalAs(UnmanagedType.U4)]
        public uint Channel;
        [MarshalAs(UnmanagedType.U4)]
        public uint Step;
        [MarshalAs(UnmanagedType.U4)]
        public uint ParameterID;
    }
}
