/*
 * Describes a packed 12-byte request of three unsigned 32-bit fields, laid out in declaration
 * order with no padding.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DetermineComponentTypeRequest
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint Handle;
        [MarshalAs(UnmanagedType.U4)]
        public uint Channel;
        [MarshalAs(UnmanagedType.U4)]
        public uint ComponentCategory;
    }
}
