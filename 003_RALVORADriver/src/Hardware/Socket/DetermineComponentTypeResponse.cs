/*
 * Describes a packed 8-byte reply holding a service status and a component type, each an unsigned
 * 32-bit value.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DetermineComponentTypeResponse
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;
        [MarshalAs(UnmanagedType.U4)]
        public uint ComponentType;
    }
}
