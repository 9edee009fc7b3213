using Dionex.Chromeleon.Symbols;
using RALVORA.Common;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using RALVORA.Driver.Preflight.Rules.SemanticChecks;
using System.Collections.Generic;
using System.Linq;

namespace RALVORA.Driver.Preflight.Rules.ReadyChecks
{
    /// <summary>
    /// Ready check rules related to Autosampler component.
    /// Ready check rules are only fired if the devices is enabled in GC and
    /// in method thread has active commands or if autosampler is start/stop
    /// monitor or manual mode.
    /// Commands and properties in inactive rows will not be evaluated for
    /// these checks.
    /// Results will be output to the audit trail and GC device status icon.
    /// </summary>
    internal static class AutosamplerReadyCheckRules
    {
        /// <summary>
        /// Runs the autosampler limit checks against the syringe volume currently installed on the
        /// GC.
        /// </summary>
        public static void CheckAutosamplerLimits(PreflightArgument preflightArgs)
        {
            // Skipped when the method itself assigns SyringeVolume, because the installed value
            // would not be the one in force during the run. Also skipped when there is no
            // autosampler device.
            if (preflightArgs.Device.AutosamplerSymbols != null &&
                preflightArgs.Device.AutosamplerSymbols.AutosamplerDevice != null &&
                RulesHelper.GetLastOccurrenceOfPropertyAssignment("SyringeVolume",
                preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>()) == null)
            {
                var currentSyringeVolume = preflightArgs.Device.AutosamplerSymbols.SyringeVolumeProperty.Value;
                AutosamplerSemanticCheckRules.CheckAutosamplerLimits(preflightArgs, currentSyringeVolume);
            }
        }

        /// <summary>
        /// Warns only when the method injects and the tray orientation is still Unknown. Without a
        /// known orientation, vial positions cannot be judged.
        /// </summary>
        public static void CheckTrayOrientationNotUnknown(PreflightArgument preflightArgs)
        {
            // AutosamplerSymbols is dereferenced without a null test here, unlike the limit check
            // above.
            if (preflightArgs.Device.AutosamplerSymbols.AutosamplerDevice != null &&
                RulesHelper.GetLastOccurrenceOfCommandStep("Inject",
                preflightArgs.RunContext.ProgramSteps.OfType<ICommandStep>()) != null &&
                 preflightArgs.Device.AutosamplerSymbols.TrayOrientationProperty != null &&
                 preflightArgs.Device.AutosamplerSymbols.TrayOrientationProperty.Value == AutosamplerTrayOrientation.Unknown)
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning,
                                    AuditMessageResources.TrayOrientationIsUnknownExecuteFindTrayOrientation);
            }
        }


        /// <summary>
        /// Checks that the GC syringe volume is the same as the one defined in method
        /// </summary>
        /// <param name="preflightArgs"></param>
        public static void CheckSyringeVolume(PreflightArgument preflightArgs)
        {
            // Syringe checks only matter when the method contains at least one Inject command.
            if (preflightArgs.Device.AutosamplerSymbols.AutosamplerDevice != null &&
                RulesHelper.GetLastOccurrenceOfCommandStep("Inject",
                preflightArgs.RunContext.ProgramSteps.OfType<ICommandStep>()) != null)
            {
                var currentSyringeVolume = preflightArgs.Device.AutosamplerSymbols.SyringeVolumeProperty.Value;
                SyringeVolume scriptSyringeVolume;
                string dummy1;
                // The last SyringeVolume assignment in the method wins, so earlier assignments are
                // ignored when comparing.
                bool valueDefined = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<SyringeVolume>("SyringeVolume",
                                                                                                          preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>(),
                                                                                                          out scriptSyringeVolume,
                                                                                                          out dummy1);

                // No assignment in the method means no comparison and no error.
                if (valueDefined && currentSyringeVolume != scriptSyringeVolume)
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.PropertySyringeVolumeSetInTheInstrumentMethodDoesNotMatchTheOneInstalledOnTheGC);
            }
        }

        /// <summary>
        /// Checks that the sampler is not in fault state.
        /// We only care about it if the inject command is at least defined once in the method
        /// In other case it doesn't matter.
        /// </summary>
        /// <param name="preflightArgs">Object containing pre flight arguments</param>
        public static void CheckNotInFault(PreflightArgument preflightArgs)
        {
            // The fault value itself is passed to the message so the audit trail shows which fault
            // is present.
            if (preflightArgs.Device.AutosamplerSymbols.AutosamplerDevice != null &&
               RulesHelper.GetLastOccurrenceOfCommandStep("Inject",
               preflightArgs.RunContext.ProgramSteps.OfType<ICommandStep>()) != null &&
               preflightArgs.Device.AutosamplerSymbols.SamplerFaultProperty.Value != AutosamplerFaultState.NoFault)
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, AuditMessageResources.SamplerIsInFaultState,
                                                               preflightArgs.Device.AutosamplerSymbols.SamplerFaultProperty.Value);
        }

        /// <summary>
        /// Checks that when the Autosampler vial position is valid
        /// We only care about it if the injection command is at least defined once in the method AND
        /// user has explicitly set the future vial position (rather keing at default value)
        /// In any other case it doesn't matter.
        /// </summary>
        /// <param name="preflightArgs">Object containing pre flight arguments</param>
        public static void CheckPositionWhenManualInjection(PreflightArgument preflightArgs)
        {
            // Only manual runs with an autosampler are checked; any other run returns at once.
            if (preflightArgs.Device.AutosamplerSymbols.AutosamplerDevice == null || !preflightArgs.RunContext.IsManual)
            {
                return;
            }

            if (RulesHelper.GetLastOccurrenceOfCommandStep("Inject",
                preflightArgs.RunContext.ProgramSteps.OfType<ICommandStep>()) != null)
            {
                // Starts at 0 and is overwritten by the script value, or else by the current
                // symbol value.
                int position = 0;
                bool valueDefined = RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                    preflightArgs.Device.AutosamplerSymbols.PositionProperty,
                    preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>(),
                    ref position);

                // The allowed range depends on the tray, so the tray orientation is formatted into
                // the message as its symbol text.
                if (valueDefined &&
                    Preflight.Rules.Limits.AutosamplerLimits.IsVialPositionOutOfRange(position, preflightArgs.Device.AutosamplerSymbols))
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.VialXIsOutsideOfTheRangeYAllowed,
                                                               position,
                                                               SymbolHelper.IntValueToString(preflightArgs.Device.AutosamplerSymbols.TrayOrientationProperty.ChromeleonSymbol,
                                                               (int)preflightArgs.Device.AutosamplerSymbols.TrayOrientationProperty.Value));
                }
            }
        }

        /// <summary>
        /// Check that only when Injection is manually triggered,
        /// the sum of  injectionVolume + ifgp + AirGap + islp + AirG
        /// does not exceed syringe volume.
        /// </summary>
        /// <param name="preflightArgs">The preflightArgs which containing the information of run context and symbols</param>
        public static void CheckSumOfVolumesDoesntExceedCurrentSyringeVolume(PreflightArgument preflightArgs)
        {
            // Applies only to manual runs with an autosampler, like the vial position check.
            if (preflightArgs.Device.AutosamplerSymbols.AutosamplerDevice == null || !preflightArgs.RunContext.IsManual)
            {
                return;
            }

            if (RulesHelper.GetLastOccurrenceOfCommandStep("Inject",
                preflightArgs.RunContext.ProgramSteps.OfType<ICommandStep>()) != null)
            {
                // Only this device's assignment steps are read, so a same-named property on
                // another device cannot feed the volume sum.
                var propertyAssignmentSteps = RulesHelper.GetAllStepsForADevice(
                    preflightArgs.Device.AutosamplerSymbols.AutosamplerDevice,
                    preflightArgs.RunContext.ProgramSteps).OfType<IPropertyAssignmentStep>();

                // Unknown is only a starting value; the check runs only if a script or current
                // value is found.
                var syringeVolume = SyringeVolume.Unknown;
                bool valueDefined = RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                    preflightArgs.Device.AutosamplerSymbols.SyringeVolumeProperty,
                    propertyAssignmentSteps,
                    ref syringeVolume);

                if (valueDefined)
                {
                    CheckSumOfVolumesDoesntExceedSyringeGivenVolume(preflightArgs, propertyAssignmentSteps, syringeVolume);
                }
            }
        }

        /// <summary>
        /// Collects each volume and air-gap setting, taking the method's value when assigned and
        /// otherwise the instrument's current value. It then asks the limits whether their total
        /// exceeds the syringe volume.
        /// </summary>
        private static void CheckSumOfVolumesDoesntExceedSyringeGivenVolume(PreflightArgument preflightArgs,
            IEnumerable<IPropertyAssignmentStep> steps, SyringeVolume syringeVolume)
        {
            // The starting values below remain in force if a setting is found in neither the
            // script nor the instrument. For example, a missing volume counts as 0 and a missing
            // air gap as false.
            var injectMode = InjectionMode.Fast;
            RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                preflightArgs.Device.AutosamplerSymbols.InjectionModeProperty,
                steps,
                ref injectMode);

            double intStdVolume = 0;
            RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                preflightArgs.Device.AutosamplerSymbols.AutosamplerInternalStandardSymbols.IntStdVolumeProperty,
                steps,
                ref intStdVolume);

            bool intStdAirGap = false;
            RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                preflightArgs.Device.AutosamplerSymbols.AutosamplerInternalStandardSymbols.IntStdAirGapProperty,
                steps,
                ref intStdAirGap);

            bool intStdEnable = false;
            RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                preflightArgs.Device.AutosamplerSymbols.AutosamplerInternalStandardSymbols.IntStdEnableProperty,
                steps,
                ref intStdEnable);

            double airPlugAfterSample = 0;
            RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                preflightArgs.Device.AutosamplerSymbols.AirPlugAfterSampleProperty,
                steps,
                ref airPlugAfterSample);

            bool sampleAirGap = false;
            RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                preflightArgs.Device.AutosamplerSymbols.SampleAirGapProperty,
                steps,
                ref sampleAirGap);

            double solventPlugVolume = 0;
            RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                preflightArgs.Device.AutosamplerSymbols.AutosamplerSolventPlugSymbols.SolventPlugVolumeProperty,
                steps,
                ref solventPlugVolume);

            bool solventAirGap = false;
            RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                preflightArgs.Device.AutosamplerSymbols.AutosamplerSolventPlugSymbols.SolventAirGapProperty,
                steps,
                ref solventAirGap);

            double injectionVolume = 0;
            RulesHelper.GetValueFromScriptOrCurrentSymbolValue(
                preflightArgs.Device.AutosamplerSymbols.VolumeProperty,
                steps,
                ref injectionVolume);

            // Set by the limit check; the computed total is shown in the error, for example the
            // total of the sample and plug volumes in µL.
            double totalVolume = 0;
            if (Preflight.Rules.Limits.AutosamplerLimits.IsTotalVolumeGreaterThanSyringeVolume(
                    injectMode, airPlugAfterSample, sampleAirGap, intStdEnable,
                    intStdVolume, intStdAirGap, solventPlugVolume, solventAirGap,
                    injectionVolume, syringeVolume, out totalVolume))
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error,
                    AuditMessageResources.TheSumOfIndividualVolumesExceedsSyringeVolume,
                    totalVolume);
            }
        }
    }
}
