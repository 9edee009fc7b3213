/*
 * A response body of two packed unsigned 32-bit values, the status then the presence flag, eight
 * bytes in all.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct CheckComponentPresentResponse {
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;

        [MarshalAs(UnmanagedType.U4)]
        public uint IsPresent;
    }
}
