using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket {
    /// <summary>
    /// Packed three 32-bit fields, 12 bytes on the wire.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct CheckComponentPresentRequest {
        /// <summary>
        /// This value is returned to a controller when the establish connection service has completed successfully.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint Handle;

        /// <summary>
        /// Always 1, which is assumed to be Main CPU.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint Channel;

        /// <summary>
        /// Category of the component to check.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint ComponentCategory;
    }
}
