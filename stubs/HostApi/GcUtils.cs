// Stand-in for the host's GC ramp helper (GcUtils) as the driver calls it.
using Dionex.Chromeleon.Symbols;

namespace GcUtils
{
    public static partial class GcRampHelper
    {
        /// <summary>
        /// Limits of a GC ramp (temperature or pressure program) given on its struct symbol for the
        /// method editor: rates, hold (iso) times and total time. A null member is not set.
        /// </summary>
        public partial class RampAttributes
        {
            public string Alternative { get; set; }
            public float? CoolingRateMax { get; set; }
            public string DeviceType { get; set; }
            public string GcSide { get; set; }
            public short? IsoTimeDigits { get; set; }
            public float? IsoTimeEpsilon { get; set; }
            public float? IsoTimeMax { get; set; }
            public short? IsoTimeRound { get; set; }
            public float? IsoTimeStep { get; set; }
            public int? MaxRampNo { get; set; }
            public float? RateConversionFactor { get; set; }
            public short? RateDigits { get; set; }
            public float? RateEpsilon { get; set; }
            public bool? RateMaxEnforced { get; set; }
            public float? RateMaximum { get; set; }
            public short? RateRound { get; set; }
            public float? RateStep { get; set; }
            public bool? TempAndPneumAllowed { get; set; }
            public short? TotalTimeDigits { get; set; }
            public float? TotalTimeEpsilon { get; set; }
            public float? TotalTimeMax { get; set; }
            public short? TotalTimeRound { get; set; }
            public float? TotalTimeStep { get; set; }

            /// <summary>
            /// Stores these attributes on the symbol (HostSymbol.RampAttributes).
            /// </summary>
            public void AttachGcRampAttributesToSymbol(ISymbol symbol)
            {
                var hostSymbol = symbol as HostApi.HostSymbol;
                if (hostSymbol != null)
                {
                    hostSymbol.RampAttributes = this;
                }
            }
        }
    }
}
