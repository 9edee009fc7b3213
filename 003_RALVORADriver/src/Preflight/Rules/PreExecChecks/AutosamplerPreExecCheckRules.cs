using Dionex.Chromeleon.Symbols;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using System.Linq;

namespace RALVORA.Driver.Preflight.Rules.PreExecChecks
{
    /// <summary>
    /// Contains all rule to apply on the autosampler preExec
    /// </summary>
    internal static class AutosamplerPreExecCheckRules
    {
        /// <summary>
        /// Checks that Syringe Volume is not assigned in the method.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckSyringeVolumeIsNotChanged(PreflightArgument preflightArgs)
        {
            // The rule does nothing when no autosampler is configured.
            if (preflightArgs.Device.AutosamplerSymbols.AutosamplerDevice != null)
            {
                SyringeVolume assignedSyringeVolume;
                string stringValue;
                // Any assignment of SyringeVolume in the program steps is reported, even one equal
                // to the current value.
                bool result = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps("SyringeVolume", preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>(), out assignedSyringeVolume, out stringValue);
                if (result)
                {
                    // The error is published as an audit message, not thrown, so later rules in
                    // the list still run.
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error,
                     AuditMessageResources.PropertyXCannotBeChanged,
                     RulesHelper.GetSymbolPath(preflightArgs.Device.AutosamplerSymbols.SyringeVolumeProperty.ChromeleonSymbol));
                }
            }
        }
    }
}
