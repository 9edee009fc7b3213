/*
 * Names the integer fault codes the instrument reports. Because the underlying type is int, any
 * raw code can be cast to a member and compared by name; -1 stands apart from the real faults,
 * which start at 0.
 */
namespace RALVORA.Driver.Hardware.Constants {
    internal enum ErrorCode : int {
        /// <summary>
        /// This code is returned when we query (service readLogEntry) the first entry of log and there is no entry
        /// </summary>
        NoLogEntries = -1,

        /// <summary>
        /// This code is returned when we query the fourth entry of log and there is no more entry
        /// </summary>
        FanUnpluggedDuringRun = 0,
        /// <summary>
        /// Codes 1 to 16 alternate between the injector and the column: odd values are injector
        /// faults and even values are column faults. For example, 9 is
        /// InjectorTemperatureProbeOpened and 10 is ColumnTemperatureProbeOpened.
        /// </summary>
        InjectorTemperatureTooLow = 1,
        ColumnTemperatureTooLow = 2,
        MaxInjectorSetupTemperatureExceeded = 3,
        MaxColSetupTemperatureExceeded = 4,
        MaxInjectorTemperatureExceeded = 5,
        MaxColTempExceeded = 6,
        InjectorTemperatureProbeShorted = 7,
        ColumnTemperatureProbeShorted = 8,
        InjectorTemperatureProbeOpened = 9,
        ColumnTemperatureProbeOpened = 10,
        InjectorResponseTooFast = 11,
        ColumnResponseTooFast = 12,
        InjectorResponseTooSlow = 13,
        ColumnResponseTooSlow = 14,
        InjectorThermalRunaway = 15,
        ColumnThermalRunaway = 16,
        GasSaverTimeout = 17,
        MainBoardFailure = 18,
        Failure = 19,
        CommunicationError = 20,
        TowerError = 21,
        /// <summary>
        /// Codes 21 to 36 cover the tower, carrousel, syringe, plunger, vial and tray, plus their
        /// sensors.
        /// </summary>
        CarrouselError = 22,
        SyringeSledError = 23,
        PlungerError = 24,
        SyringeMissing = 25,
        VialMissing = 26,
        SyringeVolumeExceeded = 27,
        TowerSensorError = 28,
        CarSensorError = 29,
        SyringeSensorError = 30,
        PlungerSensorError = 31,
        StrokesExceedsLimit = 32,
        OverMaxPlungerSpeed = 33,
        TrayMissing = 34,
        VialUnreachable = 35,
        VialSensorError = 36,
        InternalTemperatureExceeded = 37,
        /// <summary>
        /// Codes 38 to 45 are the detector's counterparts of the injector and column heater faults
        /// above.
        /// </summary>
        DetectorTemperatureProbeOpened = 38,
        DetectorTemperatureProbeShorted = 39,
        DetectorThermalRunaway = 40,
        MaxDetectorTemperatureExceeded = 41,
        DetectorTempTooLow = 42,
        MaxDetectorSetupTempExceeded = 43,
        DetectorResponseTooSlow = 44,
        DetectorResponseTooFast = 45,
        FlowExceeded = 46,
        FiveVoltOutOfRange = 47,
        MinusFiveVoltOutOfRange = 48,
        BatteryVoltageOutOfRange = 49,
        ADCCalibrationFailure = 50,
        DIAGTemperatureError = 51,
        IOPCommunicationFailure = 52,
        RunEndedBeforeInjection = 53,
        StartAfterInjectionFail = 54,
        DACCalibrationFailure = 55,
        FIDFlameout = 56,
        StepMotorError = 57,
        /// <summary>
        /// Values jump from 57 to 61. A code of 58, 59 or 60 still casts to ErrorCode but matches
        /// no member, so Enum.IsDefined returns false for it and ToString() yields only the digits.
        /// </summary>
        TCDAirLeak = 61,
        CoolantSaverTimeoutExpired = 62,
        ColumnStandbyTimeoutExpired = 63
    }
}
