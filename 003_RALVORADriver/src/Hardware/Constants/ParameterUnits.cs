namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// Gathers all unit type from instrument
    /// </summary>
    internal enum ParameterUnits : int {
        /// <summary>
        /// No units
        /// </summary>
        NoUnits = -1,

        /// <summary>
        /// Seconds
        /// </summary>
        Second = 0,

        /// <summary>
        /// Minutes
        /// </summary>
        Minute = 1,

        /// <summary>
        /// Milliliters per minute
        /// </summary>
        MillilitersPerMinute = 2,

        /// <summary>
        /// Milliliters per minute per minutes
        /// </summary>
        MillilitersPerMinutePerMinute = 3,

        /// <summary>
        /// Degree Celsius
        /// </summary>
        DegreesC = 4,

        /// <summary>
        /// Degree Celsius per minute
        /// </summary>
        DegreesCPerMinute = 5,

        /// <summary>
        /// Pounds per square inch
        /// </summary>
        PSI = 6,

        /// <summary>
        /// Pounds per square inch per minute
        /// </summary>
        PSIPerMinute = 7,

        /// <summary>
        /// Centimeters per sec
        /// </summary>
        CentimetersPerSecond = 8,

        /// <summary>
        /// Microliters
        /// </summary>
        MicroLiters = 9,

        /// <summary>
        /// Microliters per second
        /// </summary>
        MicroLitersPerSecond = 10,

        /// <summary>
        /// Microliters per minutes
        /// </summary>
        MicroLitersPerMinute = 11,

        /// <summary>
        /// Meters
        /// </summary>
        Meters = 12,

        /// <summary>
        /// Kilo pascal
        /// </summary>
        KPA = 13,

        /// <summary>
        /// Kilo pascal per minute
        /// </summary>
        KPAPerMinute = 14,

        /// <summary>
        /// Bar
        /// </summary>
        BAR = 15,

        /// <summary>
        /// Bar per minute
        /// </summary>
        BARPerMinute = 16,


        /// <summary>
        /// Milli volts
        /// </summary>
        Millivolts = 17
    }
}
