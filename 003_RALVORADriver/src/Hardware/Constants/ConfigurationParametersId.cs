namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// A static class containing all ID of configuration parameters
    /// </summary>
    internal static class ConfigurationParametersId {
        /// <summary>
        /// The maximum allowed column oven temperature
        /// </summary>
        public const int OvenMaxTemperature = 18;

        /// <summary>
        /// Standby temperature of column oven
        /// </summary>
        public const int OvenStandbyTemperature = 303;

        /// <summary>
        /// The column oven stand time
        /// </summary>
        public const int OvenStandbyTime = 304;

        /// <summary>
        /// The maximum allowed detector temperature
        /// </summary>
        public const int DetectorMaximumTemperature = 168;

        /// <summary>
        /// The make up gas of the detector
        /// </summary>
        public const int DetectorMakeupGas = 305;

        /// <summary>
        /// The maximum allowed injection temperature
        /// </summary>
        public const int InjectorMaximumTemperature = 43;

        /// <summary>
        /// The gas saver flow
        /// </summary>
        public const int GasSaverFlow = 34;

        /// <summary>
        /// The gas saver timeout
        /// </summary>
        public const int GasSaverTimeout = 35;

        /// <summary>
        /// The injection split less vent flow
        /// </summary>
        public const int SplitLessVentFlow = 73;

        /// <summary>
        /// Desired head pressure
        /// </summary>
        public const int DesiredHeadPressure = 64;

        /// <summary>
        /// Measured flow rate
        /// </summary>
        public const int MeasuredFlowRate = 69;

        /// <summary>
        /// EFC pressure unit
        /// </summary>
        public const int EFCPressureUnit = 206;

        /// <summary>
        /// The carrier gas used in the column
        /// </summary>
        public const int ColumnCarrierGas = 2;

        /// <summary>
        /// In which mode (pressure or else) is the column
        /// </summary>
        public const int ColumnMode = 5;

        /// <summary>
        /// The column inside diameter
        /// </summary>
        public const int ColumnInsideDiameter = 7;

        /// <summary>
        /// The column lenght
        /// </summary>
        public const int ColumnLength = 8;

        /// <summary>
        /// The column outlet pressure
        /// </summary>
        public const int ColumnOutletPressure = 10;

        /// <summary>
        /// The installed syringe size
        /// </summary>
        public const int InstalledSyringeSize = 134;

        /// <summary>
        /// If the buzzer sounds at cycle start
        /// </summary>
        public const int BuzzerAtStartCycle = 135;

        /// <summary>
        /// The plunger stroke limit
        /// </summary>
        public const int PlungerStrokeLimit = 136;

        /// <summary>
        /// The needle depth
        /// </summary>
        public const int NeedleDepth = 137;

        /// <summary>
        /// The injector speed
        /// </summary>
        public const int InjectorSpeed = 138;

        /// <summary>
        /// The language of the keypad in GC
        /// </summary>
        public const int Language = 238;

        /// <summary>
        /// The date format
        /// </summary>
        public const int DateFormat = 216;

        /// <summary>
        /// If there is a contact for ready-to-start condition met
        /// </summary>
        public const int IsReadyForContactClosed = 95;

        /// <summary>
        /// The port number
        /// </summary>
        public const int PortNumber = 185;

        /// <summary>
        /// The IP Address
        /// </summary>
        public const int IPAddress = 184;
    }
}
