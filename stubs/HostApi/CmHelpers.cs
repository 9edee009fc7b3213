// Stand-in for the host's unit helpers (CmHelpers) as the driver calls them.
using System.Collections.Generic;

namespace CmHelpers
{
    public static partial class UnitConversion
    {
        public enum PhysUnitEnum
        {
            eBar,
            eKPa,
            ePsi
        }
    }

    public static partial class UnitConversionEx
    {
        /// <summary>
        /// Size of each unit in kPa.
        /// </summary>
        private static readonly Dictionary<UnitConversion.PhysUnitEnum, double> m_KPaPerUnit = new Dictionary<UnitConversion.PhysUnitEnum, double>
        {
            { UnitConversion.PhysUnitEnum.eBar, 100.0 },
            { UnitConversion.PhysUnitEnum.eKPa, 1.0 },
            { UnitConversion.PhysUnitEnum.ePsi, 6.894757293168361 }
        };

        /// <summary>
        /// Converts a value from one unit to another, e.g. 100 psi to 6.894757 bar.
        /// </summary>
        public static double PhysUnitConvert(UnitConversion.PhysUnitEnum from, UnitConversion.PhysUnitEnum to, double value)
        {
            if (from == to)
            {
                return value;
            }
            return value * m_KPaPerUnit[from] / m_KPaPerUnit[to];
        }
    }
}
