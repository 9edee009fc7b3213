/*
 * Preflight rules for the autosampler part of an instrument method. Each public method reads the
 * run's program steps from the PreflightArgument and picks out property assignments or commands by
 * symbol name through RulesHelper. It then either publishes error audit messages on the device
 * itself or passes the check to a RulesHelper routine. Volume limits depend on the syringe size,
 * so the parameterless CheckAutosamplerLimits first finds the last SyringeVolume assignment and
 * hands it to the overload, which tests each assignment through CheckAutosamplerParameter. No
 * state is kept between rules, so they can run in any order.
 */
using Dionex.Chromeleon.Symbols;
using RALVORA.Common;
using RALVORA.Common.Hardware;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using RALVORA.Driver.Preflight.Rules.Limits;
using RALVORA.Driver.Symbols;
using System;
using System.Collections.Generic;
using System.Linq;


namespace RALVORA.Driver.Preflight.Rules.SemanticChecks
{
    internal static class AutosamplerSemanticCheckRules
    {
        public static void CheckInjectionVolumeAndPositionAreNotSetAfterInject(PreflightArgument preflightArgs)
        {
            var steps = preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>();

            // Steps are first narrowed to those RulesHelper.GetStepsAfterInject returns, then to
            // property assignments among them, so a Volume or Position set before that point is
            // not reported here.
            var stepsAfterInject = RulesHelper.GetStepsAfterInject(steps);
            var propertyAssignmentStepsAfterInject = stepsAfterInject.OfType<IPropertyAssignmentStep>();

            // Matching compares only Property.Name, with no device path, so any assignment step
            // whose property is named Volume or Position qualifies.
            var assignmentsNotPermittedAtMethodEnd = propertyAssignmentStepsAfterInject.Where(x =>
                x.Property.Name == "Volume" ||
                x.Property.Name == "Position");

            // One error is published per offending step, so assigning Volume twice after the
            // inject gives two messages.
            foreach (var step in assignmentsNotPermittedAtMethodEnd)
            {
                preflightArgs.Device.PublishDeviceAuditMessage(
                    AuditLevel.Error,
                    AuditMessageResources.PropertyXMayNotBeSetInAnInstrumentMethodAfterTheInjectCommand,
                    RulesHelper.GetPropertyPathOrCommandPathFromStep(step));
            }
        }

        public static void CheckThatInjectionModeIsOnlySetOnce(PreflightArgument preflightArgs)
        {
            var steps = preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>();
            // The steps are not grouped by device, so InjectionMode assignments anywhere in the
            // program are counted together.
            var injectionModeAssignments = RulesHelper.GetAssignmentSteps(steps, "InjectionMode");

            // With three assignments only a single error is published, and it names the path of
            // the first assignment found.
            if (injectionModeAssignments.Count() > 1)
            {
                preflightArgs.Device.PublishDeviceAuditMessage(
                    AuditLevel.Error,
                    AuditMessageResources.PropertyXMustOnlyBeAssignedOnce,
                    RulesHelper.GetPropertyPathOrCommandPathFromStep(injectionModeAssignments.First()));
            }
        }

        public static void CheckAutosamplerLimits(PreflightArgument preflightArgs)
        {
            var propertyAssignmentSteps = preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>();

            SyringeVolume syringeVolume;
            string stringValue;
            // When no SyringeVolume assignment exists this returns false and no limit check runs
            // at all, because the volume limits cannot be resolved without a syringe size.
            bool hasSyringeVolumeBeenAssigned = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<SyringeVolume>("SyringeVolume", propertyAssignmentSteps, out syringeVolume, out stringValue);

            if (hasSyringeVolumeBeenAssigned)
            {
                CheckAutosamplerLimits(preflightArgs, syringeVolume);
            }
        }

        /// <summary>
        /// Can be called directly with a known syringe volume. It tests every property assignment
        /// in the program, whether it comes before or after the inject.
        /// </summary>
        public static void CheckAutosamplerLimits(PreflightArgument preflightArgs, SyringeVolume volume)
        {
            var propertyAssignmentSteps = preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>();

            foreach (var step in propertyAssignmentSteps)
            {
                // A null limit means the property has no syringe-dependent limit for this volume,
                // and the step is skipped.
                var paramLimit = AutosamplerLimits.GetVolumeLimit(step.Property.Name, volume);

                if (paramLimit != null)
                {
                    object value;
                    string stringValue;
                    if (RulesHelper.GetAssignedValueFromPropertyAssignmentStep(step, out value, out stringValue))
                    {
                        // Steps whose assigned value the helper cannot extract are skipped without
                        // a message.
                        CheckAutosamplerParameter(preflightArgs, volume, step, paramLimit, value);
                    }
                }
            }
        }

        public static void CheckNoInternalStandardPropertyIsSetWhenNotRequired(PreflightArgument preflightArgs)
        {
            // The internal standard settings are allowed only in the SingleDrawIntStd,
            // SandwichIntStd and DirectInjectionIntStd injection modes. In any other mode,
            // assigning them is reported by the helper.
            Func<InjectionMode, bool> internalStdInjModeTester =
                (mode) =>
                {
                    return IsInternalStandardCompatibleMode(mode);
                };

            // The helper receives InjectionMode as the controlling property and the lambda above
            // as its test. Any new internal standard property has to be added to this list to be
            // covered.
            RulesHelper.CheckActivablePropertyAssignmentsByDevice(
                preflightArgs,
                "InjectionMode",
                internalStdInjModeTester,
                "IntStdEnable",
                "IntStdVolume",
                "IntStdDrawupSpeed",
                "IntStdVial",
                "IntStdPauseTime",
                "IntStdAirGap");
        }

        public static void CheckThatNoUserDefinedPropertyIsSetWhenNotRequired(PreflightArgument preflightArgs)
        {
            // Unlike the internal standard rule, the listed properties count as allowed only when
            // the mode is DirectInjectionIntStd, the one value this lambda returns true for.
            Func<InjectionMode, bool> userDefinedModeTester =
                (mode) =>
                {
                    return mode == InjectionMode.DirectInjectionIntStd;
                };

            RulesHelper.CheckActivablePropertyAssignmentsByDevice(
                preflightArgs,
                "InjectionMode",
                userDefinedModeTester,
                "AirPlugAfterSample",
                "SampleAirGap",
                "FillStrokes",
                "FillStrokesVolume",
                "ViscosityDelay",
                "PreInjDelay",
                "PostInjDelay",
                "FillPlungerSpeed",
                "InjectPlungerSpeed",
                "SolventPlugVial",
                "SolventPlugVolume",
                "SolventDrawupSpeed",
                "SolventPauseTime",
                "SolventAirGap");
        }

        public static void CheckInternalStandardNotAssignedWhenDisabled(PreflightArgument preflightArgs)
        {
            const string symbolInternalStandardEnable = "IntStdEnable";

            // This overload takes no tester, so the helper judges IntStdEnable itself. The same
            // internal standard properties are therefore constrained by InjectionMode in the rule
            // above and by IntStdEnable here.
            RulesHelper.CheckActivablePropertyAssignmentsByDevice(
                preflightArgs,
                symbolInternalStandardEnable,
                "IntStdVolume",
                "IntStdDrawupSpeed",
                "IntStdVial",
                "IntStdPauseTime",
                "IntStdAirGap");
        }

        public static void CheckSumOfVolumesDoesntExceedSyringeVolume(PreflightArgument preflightArgs)
        {
            var programSteps = preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>();
            // Only these symbols are collected, and every later lookup in this method takes the
            // last assignment among them. Speeds, vials and times are left out because only
            // volumes and air-gap flags enter the sum; Volume is the sample volume.
            var propertyAssigmentSteps = RulesHelper.GetAssignmentSteps(programSteps,
                "SyringeVolume",
                "InjectionMode",
                "AirPlugAfterSample",
                "SampleAirGap",
                "IntStdEnable",
                "IntStdVolume",
                "IntStdAirGap",
                "SolventPlugVolume",
                "SolventAirGap",
                "Volume");

            // Only the first Inject command is used, and it only gates the check: the volumes are
            // not limited to steps before it.
            var injectCommand = RulesHelper.GetCommandSteps(programSteps, "Inject").FirstOrDefault();

            SyringeVolume syringeVolume;
            string stringValue;
            bool hasSyringeVolumeBeenAssigned = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<SyringeVolume>("SyringeVolume", propertyAssigmentSteps, out syringeVolume, out stringValue);

            // Without an inject or a syringe size there is nothing to compare against, so no
            // message is published.
            if (injectCommand != null && hasSyringeVolumeBeenAssigned)
            {
                // Prepare whole story
                InjectionMode mode = InjectionMode.DirectInjectionIntStd;
                // The return value is ignored, so the default of DirectInjectionIntStd assumed here
                // only holds if the helper leaves the out value untouched when nothing is found.
                // The same applies to the lookups below, whose missing values are expected to
                // count as zero or false.
                RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<InjectionMode>("InjectionMode", propertyAssigmentSteps, out mode, out stringValue);
                double internalStandardVolume;
                bool internalStandardAirGap;
                bool internalStandardEnabled;
                GetInternalStandardVolumes(propertyAssigmentSteps, out internalStandardVolume, out internalStandardAirGap, out internalStandardEnabled);
                double solventPlugVolume;
                bool solventAirGap;
                GetSolventPlugVolumes(propertyAssigmentSteps, out solventPlugVolume, out solventAirGap);
                double airPlugVolume;
                RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<double>("AirPlugAfterSample", propertyAssigmentSteps, out airPlugVolume, out stringValue);
                bool sampleAirGap;
                RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<bool>("SampleAirGap", propertyAssigmentSteps, out sampleAirGap, out stringValue);
                double sampleVolume;
                RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<double>("Volume", propertyAssigmentSteps, out sampleVolume, out stringValue);

                double totalVolume;
                // AutosamplerLimits combines the mode with the collected volumes and flags and
                // returns the computed sum through totalVolume, so the error message can quote the
                // total that exceeded the syringe.
                if (AutosamplerLimits.IsTotalVolumeGreaterThanSyringeVolume(mode, airPlugVolume, sampleAirGap, internalStandardEnabled, internalStandardVolume, internalStandardAirGap, solventPlugVolume, solventAirGap, sampleVolume, syringeVolume, out totalVolume))
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.TheSumOfIndividualVolumesExceedsSyringeVolume, totalVolume);
                }
            }
        }

        /// <summary>
        /// The range and precision checks run independently, so a value that is both out of range
        /// and carries too many decimals yields two errors.
        /// </summary>
        private static void CheckAutosamplerParameter(PreflightArgument preflightArgs, SyringeVolume volume, IPropertyAssignmentStep step, ParameterLimit limit, object value)
        {
            // The value is passed as IComparable so AutosamplerLimits can compare it against the
            // range for this syringe; the message quotes the limit's Min and Max and the
            // property's unit.
            if (!AutosamplerLimits.IsInVolumeLimit(step.Property.Name, volume, value as IComparable))
            {
                preflightArgs.Device.PublishDeviceAuditMessage(
                    AuditLevel.Error,
                    AuditMessageResources.PropertyXIsSetOutsideOfAllowedRangeYZW,
                    RulesHelper.GetPropertyPathOrCommandPathFromStep(step),
                    limit.Min,
                    limit.Max,
                    step.Property.Unit());
            }

            // The cast unboxes value as a double, so this path expects every volume-limited
            // property to carry a double value.
            if (!AutosamplerLimits.IsVolumePrecisionRespected(step.Property.Name, volume, (double)value))
            {
                // Reports the number of decimals the limit allows, taken from limit.Precision.
                preflightArgs.Device.PublishDeviceAuditMessage(
                    AuditLevel.Error,
                    AuditMessageResources.PropertyXshouldHaveDecimals,
                    RulesHelper.GetPropertyPathOrCommandPathFromStep(step),
                    limit.Precision);
            }
        }

        /// <summary>
        /// Each out value comes straight from the helper's last-assignment lookup over the given
        /// steps, and the found flag it returns is discarded.
        /// </summary>
        private static void GetInternalStandardVolumes(IEnumerable<IPropertyAssignmentStep> steps, out double intStdVolume, out bool intStdAirGap, out bool intStdEnabled)
        {
            string stringValue;

            // we don't want an exception to be threw in case the volume wasn't found so we use a custom mechanism
            RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<bool>("IntStdEnable", steps, out intStdEnabled, out stringValue);

            // we don't want an exception to be threw in case the volume wasn't found so we use a custom mechanism
            RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<double>("IntStdVolume", steps, out intStdVolume, out stringValue);

            // we don't want an exception to be threw in case the volume wasn't found so we use a custom mechanism
            RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<bool>("IntStdAirGap", steps, out intStdAirGap, out stringValue);
        }

        /// <summary>
        /// Same pattern as GetInternalStandardVolumes, for the solvent plug volume and its air-gap
        /// flag.
        /// </summary>
        private static void GetSolventPlugVolumes(IEnumerable<IPropertyAssignmentStep> steps, out double solventPlugVolume, out bool solventAirGap)
        {
            string stringValue;

            // we don't want an exception to be threw in case the volume wasn't found so we use a custom mechanism
            RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<double>("SolventPlugVolume", steps, out solventPlugVolume, out stringValue);

            // we don't want an exception to be threw in case the volume wasn't found so we use a custom mechanism
            RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<bool>("SolventAirGap", steps, out solventAirGap, out stringValue);
        }

        /// <summary>
        /// True for the three internal standard injection modes; any other InjectionMode value
        /// counts as incompatible.
        /// </summary>
        private static bool IsInternalStandardCompatibleMode(InjectionMode mode)
        {
            return mode == InjectionMode.SingleDrawIntStd
                || mode == InjectionMode.SandwichIntStd
                || mode == InjectionMode.DirectInjectionIntStd;
        }
    }
}
