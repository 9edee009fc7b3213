namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// Constants used to create the message to send to the instrument
    /// </summary>
    internal static class GC430Constants {
        /// <summary>
        /// Tcp port used to connect GC
        /// </summary>
        public const int TcpPort = 3900;

        /// <summary>
        /// Wait() function timeout when waiting for a response from GC
        /// </summary>
        public const int TimeoutInSeconds = 5;

        /// <summary>
        /// The magic number that must be put in the header of all packets to the GC
        /// </summary>
        public const uint MagicNumber = 821571832;

        /// <summary>
        /// Control command for remote login
        /// </summary>
        public const string ServiceModeControl = "control";

        /// <summary>
        /// The type of log on to use
        /// </summary>
        public const byte LogOnType = 0; // Layer 3

        /// <summary>
        /// Login operation code
        /// </summary>
        public const byte LogOnOpCode = 0; // Layer 3

        /// <summary>
        /// Log On Success if login ask returns 0
        /// </summary>
        public const string LogOnSuccess = "0";

        /// <summary>
        /// The value to pass to the network layer to get a Controller connection
        /// </summary>
        public const uint ConnectAsController = 0;

        /// <summary>
        /// Value to pass to the network layer to get a reader connection
        /// </summary>
        public const uint ConnectAsReader = 1;

        /// <summary>
        /// Client id for connection
        /// </summary>
        public const uint ClientId = 666;

        /// <summary>
        /// Channel id for connection
        /// </summary>
        public const uint ChannelId = 0;

        /// <summary>
        /// The size of the buffer for network connection
        /// </summary>
        public const int BufferSize = 32768;

        /// <summary>
        /// The number of data packet in the data stream we have to ignore
        /// </summary>
        public const int MaximumSkipNumber = 4;

        /// <summary>
        /// The number of timeout from instrument we can tolerate without considering that we have lost communication
        /// </summary>
        public const int MaximumTimeoutNumber = 2;
    }
}
