/*
 * Describes a packed 12-byte request carrying a connection handle, a channel and a command id, in
 * that order, as unsigned 32-bit values.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ExecuteCommandRequest
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ConnectionHandle;
        [MarshalAs(UnmanagedType.U4)]
        public uint Channel;
        [MarshalAs(UnmanagedType.U4)]
        public uint CommandId;
    }
}
