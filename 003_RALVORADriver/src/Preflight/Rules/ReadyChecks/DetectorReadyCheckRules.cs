/*
 * Raises warnings and errors before a run when the detector's state on the instrument conflicts
 * with what the program does. The electronics check only applies when the detector's own steps
 * include an AcqOn or AcqOff command. It then compares the instrument's current electronics value
 * with the last value the program assigns and warns when electronics would stay off. The filament
 * check compares a program-assigned filament temperature with the instrument's current limit, but
 * only when the program leaves the limit unset. Both checks read the run context's steps without
 * changing them and report through the device's audit messages.
 */
using Dionex.Chromeleon.Symbols;
using RALVORA.Common;
using RALVORA.Common.i18n;
using RALVORA.Driver.Symbols;
using System.Collections.Generic;
using System.Linq;

namespace RALVORA.Driver.Preflight.Rules.ReadyChecks
{
    /// <summary>
    /// Ready check rules related to Detector component.
    /// Ready check rules are only fired if the devices is enabled in GC and
    /// in method thread has active commands or if gc is start/stop monitor or
    /// manual mode.
    /// Commands and properties in inactive rows will not be evaluated for
    /// these checks.
    /// Results will be output to the audit trail and GC device status icon.
    /// </summary>
    internal static class DetectorReadyCheckRules
    {
        public static void CheckElectronicsIsOnInMethodWhenOffInGC(PreflightArgument preflightArgs)
        {
            if (preflightArgs.Device.DetectorSymbols.DetectorDevice != null &&
                    IsDetectorActive(preflightArgs.Device.DetectorSymbols.DetectorDevice, preflightArgs.RunContext.ProgramSteps))
            {
                // This query is lazy, so it is evaluated once by Count() and again when the helper
                // below enumerates it.
                var electronicsSteps = GetElectronicsSteps(preflightArgs, preflightArgs.Device.DetectorSymbols);
                if (electronicsSteps.Count() == 0)
                {
                    // With no electronics steps, an instrument value of 0 means electronics stay
                    // off for the whole run. Value.Value assumes the symbol holds a value, since a
                    // null nullable would throw here.
                    if (preflightArgs.Device.DetectorSymbols.ElectronicsProperty.ChromeleonSymbol.Value.Value == 0)
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, AuditMessageResources.PropertyXIsOffOnInstrumentAndNotOnInMethodDetectorWillNotWorkAsExpected,
                                                                       RulesHelper.GetSymbolPath(preflightArgs.Device.DetectorSymbols.ElectronicsProperty.ChromeleonSymbol));
                        // Returning here skips the later check, so at most one warning is
                        // published per call.
                        return;
                    }
                }

                bool scriptValue;
                string dummy;
                bool valueDefined = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps("Electronics",
                                                                                           electronicsSteps,
                                                                                           out scriptValue,
                                                                                           out dummy);
                // Some traced cases: with the instrument at 0 and a last step setting true, no
                // warning is published. With the instrument at 0 and a last step setting false, or
                // no value found, a warning is published. With any nonzero instrument value, no
                // warning is published.
                if (IsElectronicsOffOnInstrumentAndNotSetToOnInMethod(preflightArgs.Device.DetectorSymbols, scriptValue, valueDefined))
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, AuditMessageResources.PropertyXIsOffOnInstrumentAndNotOnInMethodDetectorWillNotWorkAsExpected,
                                                                   RulesHelper.GetSymbolPath(preflightArgs.Device.DetectorSymbols.ElectronicsProperty.ChromeleonSymbol));
            }
        }

        public static void CheckDetectorFilamentTemperature(PreflightArgument preflightArgs)
        {
            string dummy;

            if (preflightArgs.Device.DetectorSymbols.DetectorDevice != null)
            {
                var propertyAssignmentSteps = preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>();

                double scriptFilamentTemperature;
                // Both values are looked up by name across all of the program's
                // property-assignment steps, not only the detector's. The shared dummy text is
                // discarded after each call.
                bool filamentTemperatureValueFound = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps("FilamentTemperature",
                                                                                                            propertyAssignmentSteps,
                                                                                                            out scriptFilamentTemperature,
                                                                                                            out dummy);

                double scriptFilamentTemperatureLimit;
                bool filamentTemperatureLimitValueFound = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps(
                    "FilamentTemperatureLimit",
                    propertyAssignmentSteps,
                    out scriptFilamentTemperatureLimit,
                    out dummy);

                // When the program sets its own limit, no comparison is made here. For example, a
                // script temperature of 400 against an instrument limit of 350 publishes an Error
                // naming 350, while 300 publishes nothing.
                if(filamentTemperatureValueFound && !filamentTemperatureLimitValueFound)
                {
                    if (scriptFilamentTemperature > preflightArgs.Device.DetectorSymbols.FilamentTemperatureLimitProperty.ChromeleonSymbol.Value)
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(
                            AuditLevel.Error,
                            AuditMessageResources.FilamentTemperatureCannotBeSetToAValueGreaterThanXWhenFilamentTemperatureLimitIsSetToX,
                            preflightArgs.Device.DetectorSymbols.FilamentTemperatureLimitProperty.ChromeleonSymbol.Value
                        );
                    }
                }
            }
        }

        private static bool IsElectronicsOffOnInstrumentAndNotSetToOnInMethod(DetectorSymbols detectorSymbols, bool scriptValue, bool valueDefined)
        {
            // This amounts to: the instrument value is 0, and the program either assigns no value
            // or assigns false.
            return ((detectorSymbols.ElectronicsProperty.ChromeleonSymbol.Value.Value == 0) &&
                                    (!valueDefined || (valueDefined && scriptValue == false)));
        }

        private static IEnumerable<IPropertyAssignmentStep> GetElectronicsSteps(PreflightArgument preflightArgs, DetectorSymbols detectorSymbols)
        {
            return from x in preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>()
                   where x.Property == detectorSymbols.ElectronicsProperty.ChromeleonSymbol
                   select x;
        }

        /// <summary>
        /// Returns true when the device's steps contain at least one AcqOn or AcqOff command, and
        /// false for an empty step list.
        /// </summary>
        private static bool IsDetectorActive(IDevice device, IProgramSteps steps)
        {
            var commands = RulesHelper.GetAllStepsForADevice(device, steps).OfType<ICommandStep>();
            if (commands.Where(w => w.Command.Name == "AcqOn").Count() == 0 &&
                commands.Where(w => w.Command.Name == "AcqOff").Count() == 0)
                return false;
            return true;
        }
    }
}
