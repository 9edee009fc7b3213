/*
 * Describes a packed 16-byte parameter address of four unsigned 32-bit fields; it matches
 * ReadParameterRequest without that request's leading connection handle.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ParameterToRead
    {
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
