/*
 * Describes a packed 16-byte layout of four 4-byte fields, each a signed int marshaled as U4, so
 * the bits pass through unchanged.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LastDataPacket
    {
        [MarshalAs(UnmanagedType.U4)]
        public int PacketType;
        [MarshalAs(UnmanagedType.U4)]
        public int BunchSize;
        [MarshalAs(UnmanagedType.U4)]
        public int BeginRuntime;
        [MarshalAs(UnmanagedType.U4)]
        public int EndRuntime;
    }
}
