using Dionex.Chromeleon.Symbols;
using RALVORA.Common.i18n;
using System.Linq;

namespace RALVORA.Driver.Preflight.Rules.PreExecChecks
{
    /// <summary>
    /// Pre exec check rules related to the whole system or more than one component.
    /// Pre exec rules will be fired each time the user clicks the start button (except for emergency programs).
    /// Results will be output to the audit trail and GC status bar icon.
    /// </summary>
    internal static class GeneralPreExecCheckRules
    {
        /// <summary>
        /// A ramp step after initialization is an error, because ramps cannot be run manually.
        /// Ramps inside the initialization phase are not counted.
        /// </summary>
        public static void CheckThereIsNoRamp(PreflightArgument preflightArgs)
        {
            var stepsAfterInit = RulesHelper.GetStepsAfterInitialization(preflightArgs.RunContext.ProgramSteps);
            var rampSteps = from rampStep in stepsAfterInit.OfType<IRampStep>() select (IProgramStep)rampStep;
            // Any single ramp step is enough to report; the error is published once, not per step.
            if (rampSteps.Count() > 0)
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.RampsCannotBeExecutedManually);
        }
    }
}
