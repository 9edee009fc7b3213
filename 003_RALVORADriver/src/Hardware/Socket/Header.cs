/*
 * Describes a packed 20-byte header of five unsigned 32-bit fields; without padding, the fields
 * start at offsets 0, 4, 8, 12 and 16.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Header
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint MagicNumber;
        [MarshalAs(UnmanagedType.U4)]
        public uint ClientID;
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceID;
        [MarshalAs(UnmanagedType.U4)]
        public uint SequenceNumber;
        [MarshalAs(UnmanagedType.U4)]
        public uint Size;
    }
}
