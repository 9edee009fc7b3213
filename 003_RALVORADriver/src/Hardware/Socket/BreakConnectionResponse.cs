using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket {
    /// <summary>
    /// Packed to match the wire layout of the break connection reply.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct BreakConnectionResponse {
        /// <summary>
        /// Should be 1 for success or 0 for failure.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;
    }
}
