/*
 * Describes a packed 4-byte reply carrying one unsigned 32-bit service status, the same layout as
 * ServiceStatusResponse.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct WriteParameterResponse
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;
    }
}
