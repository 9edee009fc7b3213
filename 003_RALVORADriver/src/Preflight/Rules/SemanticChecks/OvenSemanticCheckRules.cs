/*
 * Preflight rules for the GC oven. They warn when temperature control is switched off, tie the
 * coolant settings to CoolantEnable, and reject oven ramp values below 30 when the coolant is
 * explicitly off. Property assignments come from the run's program steps, while the temperature
 * check reads the oven ramp from the RampManager.
 */
using Dionex.Chromeleon.Symbols;
using MELVIDOR.GC.Ramp;
using RALVORA.Common.Hardware;
using RALVORA.Common.i18n;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Symbols;
using System.Collections.Generic;
using System.Linq;


namespace RALVORA.Driver.Preflight.Rules.SemanticChecks
{
    internal static class OvenSemanticCheckRules
    {
        public static void CheckOvenTemperatureControlIsNotSetToOff(PreflightArgument preflightArgs)
        {
            // The property path is resolved from the device's own TempCtrl symbol rather than from
            // a fixed name.
            string tempCtrlPropertyPath = RulesHelper.GetSymbolPath(preflightArgs.Device.GeneralSymbols.TempCtrlProperty.ChromeleonSymbol);
            IEnumerable<IPropertyAssignmentStep> propertyAssignments = RulesHelper.GetAssignmentSteps(preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>(), tempCtrlPropertyPath);

            foreach (var propertyAssignmentStep in propertyAssignments)
            {
                int propertyValue;
                string stringValue;
                if (RulesHelper.GetAssignedValueFromPropertyAssignmentStep(propertyAssignmentStep, out propertyValue, out stringValue))
                {
                    // Every Off assignment gets its own warning, so switching temperature control
                    // off twice gives two. This is a warning, not an error.
                    if (propertyValue == (int)OnOffController.Off)
                    {
                        // Create a new Audit trail
                        preflightArgs.Device.PublishDeviceAuditMessage(
                            AuditLevel.Warning,
                            AuditMessageResources.PropertyTempCtrlIsSwitchedOffThisWillPreventTheGCFromBecomingReady);
                    }
                }
            }
        }

        public static void CheckNoCoolantPropertyIsAssignedWhenCoolantIsDisabledOrNotDefined(PreflightArgument preflightArgs)
        {
            RulesHelper.CheckActivablePropertyAssignmentsByDevice(preflightArgs, "CoolantEnable", "StartCoolantAt", "CoolantTimeout");
        }

        public static void CheckTemperatureWhenCoolantIsOff(PreflightArgument preflightArgs)
        {
            if (IsCoolantOff(preflightArgs))
            {
                // Only the ramp whose program id is OvenProgram is checked; if there is no such
                // ramp, nothing is reported.
                var mainOvenRamp = preflightArgs.RampManager.GCRamps.FirstOrDefault(x => x.RampParametersId.ProgramId == MethodParametersId.OvenProgram);
                if (mainOvenRamp != null)
                {
                    List<GCRampStep> steps = mainOvenRamp.Steps.ToList();

                    for (int i = 0; i < steps.Count; i++)
                    {
                        // Any step value below 30, for example 25, triggers the error; exactly 30
                        // passes.
                        if (steps[i].Value < 30)
                        {
                            preflightArgs.Device.PublishDeviceAuditMessage(
                                AuditLevel.Error,
                                AuditMessageResources.PropertyTempCtrlCannotBeSetLowerThan30WhenCoolantDisabled);
                            // Returning on the first hit means at most one error is published,
                            // however many steps are below 30.
                            return;
                        }
                    }
                }
            }
        }

        private static bool IsCoolantOff(PreflightArgument preflightArgs)
        {
            int value;
            string stringValue;
            // Only an explicit last CoolantEnable assignment of Off counts. If it is unassigned or
            // its value cannot be read, this returns false and the 30 limit is not enforced;
            // assignments from all steps are searched, not those of one device.
            if (RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<int>("CoolantEnable", preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>(), out value, out stringValue))
            {
                if (value == (int)OnOffController.Off)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
