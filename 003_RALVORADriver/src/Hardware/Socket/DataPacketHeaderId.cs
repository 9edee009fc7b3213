namespace RALVORA.Driver.Hardware.Socket {
    /// <summary>
    /// Packet ids carried in DataPacketHeader.PacketID; they tell how the packet that follows the
    /// header is parsed. Any other id is skipped.
    /// </summary>
    internal enum DataPacketHeaderId : int {
        /// <summary>
        /// Followed by a FirstDataPacket
        /// </summary>
        Header = 0,

        /// <summary>
        /// Followed by a RawDataPacket
        /// </summary>
        RawData = 1
    }
}
