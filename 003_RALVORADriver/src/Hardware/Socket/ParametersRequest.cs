/*
 * Describes a packed 8-byte request holding a connection handle and a parameter count, both
 * unsigned 32-bit.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ParametersRequest
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ConnectionHandle;
        [MarshalAs(UnmanagedType.U4)]
        public uint NumberOfParameters;
    }
}
