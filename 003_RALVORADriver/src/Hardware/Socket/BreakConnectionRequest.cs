/*
 * A single packed unsigned 32-bit handle makes a 4-byte request body.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct BreakConnectionRequest {
        [MarshalAs(UnmanagedType.U4)]
        public uint Handle;
    }
}
