using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace MELVIDOR.GC.Converter
{
    /// <summary>
    /// Used to convert between two enum with different names but with same values.
    /// </summary>
    /// <typeparam name="THardwareType">Public driver enum type.</typeparam>
    /// <typeparam name="TDriverType">Driver enum type.</typeparam>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "This class is not a real collection")]
    public class EnumConverter<THardwareType, TDriverType>
    {
        /// <summary>
        /// Dictionary to convert THardwareType to TDriverType.
        /// </summary>
        private Dictionary<THardwareType, TDriverType> m_HardwareToDriverConverter;

        /// <summary>
        /// Dictionary to convert TDriverType to THardwareType.
        /// </summary>
        private Dictionary<TDriverType, THardwareType> m_DriverToHardwareConverter;

        /// <summary>
        /// Default value for THardwareType.
        /// </summary>
        private THardwareType m_DefaultHardwareValue;

        /// <summary>
        /// Default value for TDriverType.
        /// </summary>
        private TDriverType m_DefaultDriverValue;

        /// <summary>
        /// Instantiate a new <see cref="EnumConverter{THardwareType, TDriverType}"/> instance.
        /// </summary>
        /// <param name="defaultHardwareValue">Default hareware value.</param>
        /// <param name="defaultDriverValue">Default driver value.</param>
        public EnumConverter(THardwareType defaultHardwareValue, TDriverType defaultDriverValue)
        {
            // The two dictionaries are kept as mirror images so lookups work in both directions.
            m_HardwareToDriverConverter = new Dictionary<THardwareType, TDriverType>();
            m_DriverToHardwareConverter = new Dictionary<TDriverType, THardwareType>();
            m_DefaultHardwareValue = defaultHardwareValue;
            m_DefaultDriverValue = defaultDriverValue;
        }

        /// <summary>
        /// Convert from THardwareType to TDriverType.
        /// </summary>
        /// <param name="hardwareValue">Value to convert.</param>
        /// <returns>The converted value.</returns>
        public TDriverType ToDriver(THardwareType hardwareValue)
        {
            // Unknown values fall back to the default given to the constructor instead of
            // throwing.
            if (m_HardwareToDriverConverter.ContainsKey(hardwareValue))
            {
                return m_HardwareToDriverConverter[hardwareValue];
            }

            return m_DefaultDriverValue;
        }

        /// <summary>
        /// Convert from TDriverType to THardwareType.
        /// </summary>
        /// <param name="driverValue">Value to convert.</param>
        /// <returns>The converted value.</returns>
        public THardwareType ToHardware(TDriverType driverValue)
        {
            // Unknown values fall back to the default hardware value instead of throwing.
            if (m_DriverToHardwareConverter.ContainsKey(driverValue))
            {
                return m_DriverToHardwareConverter[driverValue];
            }

            return m_DefaultHardwareValue;
        }

        /// <summary>
        /// Add a new association betweem two values.
        /// </summary>
        /// <param name="hardwareValue">Public driver value.</param>
        /// <param name="driverValue">Driver value.</param>
        public void Add(THardwareType hardwareValue, TDriverType driverValue)
        {
            // Dictionary.Add throws on a duplicate key, so each value may be paired only once on
            // either side.
            m_HardwareToDriverConverter.Add(hardwareValue, driverValue);
            // If this second Add throws, the first dictionary already holds the pair and the two
            // maps no longer mirror each other.
            m_DriverToHardwareConverter.Add(driverValue, hardwareValue);
        }
    }
}
