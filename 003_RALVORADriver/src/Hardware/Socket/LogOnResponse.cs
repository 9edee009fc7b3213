/*
 * Describes a packed 28-byte reply: a status and a connection handle as unsigned 32-bit values,
 * then a fixed 20-character string buffer.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LogOnResponse
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;
        [MarshalAs(UnmanagedType.U4)]
        public uint ConnectionHandle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string EthernetAddress;
    }
}
