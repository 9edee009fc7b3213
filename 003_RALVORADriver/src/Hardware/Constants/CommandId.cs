namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// Gathers all commands ID that can be sent using ExecuteSimpleCommand service
    /// </summary>
    internal enum CommandId : int {
        /// <summary>
        /// Starts a run
        /// </summary>
        StartRun = 2,

        /// <summary>
        /// Stops a run
        /// </summary>
        StopRun = 3,

        /// <summary>
        /// Turns the column oven off
        /// </summary>
        TurnColumnOvenOff = 4,

        /// <summary>
        /// Turns the column oven on
        /// </summary>
        TurnColumnOvenOn = 5,

        /// <summary>
        /// Stops stabilization
        /// </summary>
        StopStabilization = 6,

        /// <summary>
        /// Resets the plunger count
        /// </summary>
        ResetPlungerCount = 9,

        /// <summary>
        /// Auto-sampler commands Find home
        /// </summary>
        FindHome = 23,

        /// <summary>
        /// Auto-sampler commands Find tray orientation
        /// </summary>
        FindTrayOrientation = 24,

        /// <summary>
        /// Starts FID sending its data stream
        /// </summary>
        StartSendingDataStream = 48,

        /// <summary>
        /// Stops sending of data stream
        /// </summary>
        StopSendingDataStream = 49,

        /// <summary>
        /// Performs FID auto-zero
        /// </summary>
        AutozeroSignal = 51,

        /// <summary>
        /// Clears FID auto-zero
        /// </summary>
        ClearAutozero = 52,

        /// <summary>
        /// Ignite the TCD
        /// </summary>
        IgniteNow = 54,

        /// <summary>
        /// Auto-sampler commands Inject
        /// </summary>
        Inject = 8,

        /// <summary>
        /// Stops the auto-sampler operation
        /// </summary>
        StopAutoSamplerOperation = 47,

        /// <summary>
        /// Clears the auto-sampler fault
        /// </summary>
        ClearAutoSamplerFault = 25,

        /// <summary>
        /// Powerup of the GC Live status
        /// </summary>
        FindTrayOrientationClear = 34,

        /// <summary>
        /// Powerup of the GC Live status
        /// </summary>
        HomeClear = 33,

        /// <summary>
        /// Powerup of the GC Live status
        /// </summary>
        InjectClear = 41
    }
}
