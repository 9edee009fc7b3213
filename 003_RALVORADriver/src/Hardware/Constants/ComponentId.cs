namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// Gathers All ids of components
    /// </summary>
    internal enum ComponentId : int {
        /// <summary>
        /// The GC
        /// </summary>
        Instrument = 0,

        /// <summary>
        /// The SID
        /// </summary>
        SID = 1,

        /// <summary>
        /// The injector
        /// </summary>
        Injector = 2,

        /// <summary>
        /// The injector EFC
        /// </summary>
        InjectorEFC = 3,

        /// <summary>
        /// The column
        /// </summary>
        Column = 4,

        /// <summary>
        /// The column oven
        /// </summary>
        ColumnOven = 5,

        /// <summary>
        /// The detector
        /// </summary>
        Detector = 6,

        /// <summary>
        /// The detector EFC
        /// </summary>
        DetectorEFC = 7,

        /// <summary>
        /// The synch signals
        /// </summary>
        SynchSignals = 8,

        /// <summary>
        /// The external events
        /// </summary>
        ExternalEvents = 9,

        /// <summary>
        /// The analog out
        /// </summary>
        AnalogOut = 10
    }
}
