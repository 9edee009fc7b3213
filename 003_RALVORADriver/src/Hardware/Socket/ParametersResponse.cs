/*
 * Describes a packed 8-byte reply holding a service status and a parameter count, both unsigned
 * 32-bit.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ParametersResponse
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;
        [MarshalAs(UnmanagedType.U4)]
        public uint NumberOfParameters;
    }
}
