namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// Describe the category of the parameter
    /// </summary>
    internal enum ParameterCategory : int {
        /// <summary>
        /// Corresponding to the InstrumentCategory80T
        /// </summary>
        Method = 0,

        /// <summary>
        /// Corresponding to the InstrumentCategory80T
        /// </summary>
        Status = 1,

        /// <summary>
        /// Corresponding to the InstrumentCategory72T
        /// </summary>
        Configuration = 2,

        /// <summary>
        /// Corresponding to the InstrumentCategory80T
        /// </summary>
        MethodStep = 3,

        /// <summary>
        /// Corresponding to the InstrumentCategory80T
        /// </summary>
        MethodStepReadOnly = 4,

        /// <summary>
        /// Corresponding to the InstrumentCategory80T
        /// </summary>
        ConfigurationReadOnly = 5,

        /// <summary>
        /// Corresponding to the InstrumentCategory80T
        /// </summary>
        Calibration = 6,

        /// <summary>
        /// Corresponding to the InstrumentCategory80T
        /// </summary>
        CalibrationReadOnly = 7,

        /// <summary>
        /// Corresponding to the InstrumentCategory80T
        /// </summary>
        Automation = 8
    }
}
