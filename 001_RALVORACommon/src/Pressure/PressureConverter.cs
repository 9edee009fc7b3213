using System.Collections.Generic;
using System;
using CmHelpers;
using RALVORA.Common.Schema.ConfigurationParameters;
namespace RALVORA.Common.Pressure
{
    /// <summary>
    /// Class to convert pressure into different units
    /// </summary>
    public static class PressureConverter
    {
        /// <summary>
        /// Only bar, kPa and psi are mapped. Any other PressureUnit makes the dictionary indexer
        /// throw KeyNotFoundException.
        /// </summary>
        readonly static private Dictionary<PressureUnit, CmHelpers.UnitConversion.PhysUnitEnum> m_UnitConverter =
            new Dictionary<PressureUnit, CmHelpers.UnitConversion.PhysUnitEnum>
            {
            { PressureUnit.bar,CmHelpers.UnitConversion.PhysUnitEnum.eBar },
            { PressureUnit.kPa,CmHelpers.UnitConversion.PhysUnitEnum.eKPa },
            {PressureUnit.psi,CmHelpers.UnitConversion.PhysUnitEnum.ePsi},
            };

        /// <summary>
        /// Convert the Pressure from one Unit to another
        /// </summary>
        /// <param name="from">Pressure Unit from which Pressure need to be converted,ex :PSI</param>
        /// <param name="to">Pressure Unit to which Pressure need to be converted,ex :Bar</param>
        /// <param name="value">Pressure value need to be converted</param>
        /// <returns>Converted Pressure value</returns>
        static public double ConvertPressure(PressureUnit from, PressureUnit to, double value)
        {
            // Both units are looked up before converting, so an unmapped unit on either side
            // throws before any value is computed.
            return UnitConversionEx.PhysUnitConvert(m_UnitConverter[from], m_UnitConverter[to], value);
        }

        /// <summary>
        /// Gets the maximum limit for display in UI in the particular pressure unit
        /// </summary>
        /// <param name="maxValueInPsi">Mac limit of pressure value in PSI</param>
        /// <param name="pressureUnit">Pressure unit</param>
        /// <returns>Max limit of Pressure</returns>
        static public double GetMaxLimit(double maxValueInPsi, PressureUnit pressureUnit)
        {
            // The result goes through decimal so that the scaling and truncation below are exact.
            // The cast throws OverflowException for NaN, infinity or values outside the decimal
            // range.
            decimal convertedValue = (decimal)PressureConverter.ConvertPressure
                (PressureUnit.psi, pressureUnit, maxValueInPsi);
            // Rounds down to three decimals so the displayed maximum never exceeds the real limit.
            // For example, 1.23456 becomes 1.234.
            return (double)(Math.Floor(convertedValue * 1000.0m) / 1000.0m);
        }

        /// <summary>
        /// Gets the minimum limit for display in UI in the particular pressure unit
        /// </summary>
        /// <param name="minValueInPsi">Min limit of pressure value in PSI</param>
        /// <param name="pressureUnit">Pressure unit</param>
        /// <returns>Min limit of Pressure</returns>
        static public double GetMinLimit(double minValueInPsi, PressureUnit pressureUnit)
        {
            decimal convertedValue = (decimal)PressureConverter.ConvertPressure
                (PressureUnit.psi, pressureUnit, minValueInPsi);
            // Rounds up to three decimals so the displayed minimum never falls below the real
            // limit. For example, 1.23411 becomes 1.235.
            return (double)(Math.Ceiling(convertedValue * 1000.0m) / 1000.0m);
        }
    }
}
