using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket {
    /// <summary>
    /// Packed 12-byte header that precedes every data packet.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DataPacketHeader {
        /// <summary>
        /// Declared to be 821571832 in the label Magic
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint MagicNumber;

        /// <summary>
        /// Identifies the packet kind.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint PacketID;

        /// <summary>
        /// The amount of following bytes to read from the stream in order to complete the packet of data
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint BytesToFollow;
    }
}
