/*
 * Pairs a base GC ramp, built from its description and the identity function x => x, with the ramp
 * parameter identifiers the caller supplies.
 */
using MELVIDOR.GC.Ramp;
using RALVORA.Common.i18n;
using System.Diagnostics.CodeAnalysis;

namespace RALVORA.Common.Hardware
{
    public class GCRamp : BaseGCRamp
    {
        public GCRamp(GCRampDescription description, RampParameterIdentifiers rampParametersId)
            : base(description, x => x) // linear ramp
        {
            RampParametersId = rampParametersId;
        }

        public RampParameterIdentifiers RampParametersId { get; private set; }
    }
}
