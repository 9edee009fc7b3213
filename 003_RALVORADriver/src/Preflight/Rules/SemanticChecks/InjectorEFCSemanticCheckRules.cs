/*
 * Preflight rules for the injector's electronic flow control. They check how the program assigns
 * SplitEnable and SplitRatio, the pulse pressure settings, ControlMode, Pressure.Nominal and
 * ColumnFlow.Nominal, and how many steps two timetables hold. Most rules delegate to RulesHelper
 * routines that tie dependent properties to a controlling property for each device. The rest group
 * the assignments by device themselves, or publish an error audit message on the device when a
 * step limit is exceeded.
 */
using Dionex.Chromeleon.Symbols;
using RALVORA.Common;
using RALVORA.Common.i18n;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Symbols;
using System;
using System.Linq;


namespace RALVORA.Driver.Preflight.Rules.SemanticChecks
{
    internal static class InjectorEFCSemanticCheckRules
    {
        public static void CheckSplitRatioIsNotAssignedWhenSplitStateIsOff(PreflightArgument preflightArgs)
        {
            // Unlike the pulse rules below, this uses the ByDeviceAndTime variant of the helper.
            RulesHelper.CheckActivablePropertyAssignmentsByDeviceAndTime(preflightArgs, "SplitEnable", "SplitRatio");
        }

        public static void CheckSplitRatioIsAssignedWhenSplitStateIsOn(PreflightArgument preflightArgs)
        {
            // Counterpart of the rule above: this helper is asked to require SplitRatio where
            // SplitEnable is on, rather than to forbid it where it is off.
            RulesHelper.CheckAllPropertiesAssignedWhenControllerIsOnByDeviceAndTime(preflightArgs, "SplitEnable", "SplitRatio");
        }

        public static void CheckPulsePressureIsNotAssignedWhenPressurePulseIsOff(PreflightArgument preflightArgs)
        {
            RulesHelper.CheckActivablePropertyAssignmentsByDevice(preflightArgs, "PulsePressureEnable", "PulsePressure");
        }

        public static void CheckPulseDurationIsNotAssignedWhenPressurePulseIsOff(PreflightArgument preflightArgs)
        {
            RulesHelper.CheckActivablePropertyAssignmentsByDevice(preflightArgs, "PulsePressureEnable", "PulseDuration");
        }

        /// <summary>
        /// A Type22 injector EFC is excluded from this rule. A null ColumnPneumaticSymbols skips
        /// it too, which also guards the EFCType read against a null dereference.
        /// </summary>
        public static void CheckPressureIsAssignedWhenControlModeIsIsobaric(PreflightArgument preflightArgs)
        {
            // If injector EFC is not a Type22
            if ((preflightArgs.Device.InjectorSymbols.ColumnPneumaticSymbols != null) && (preflightArgs.Device.InjectorSymbols.ColumnPneumaticSymbols.EFCTypeProperty.Value != RALVORA.Common.Schema.ConfigurationParameters.InjectorEFCType.Type22))
            {
                // ConstantPressure is the only ControlMode value for which Pressure.Nominal counts
                // as active; the nominal path is built with SymbolHelper.Path.
                RulesHelper.CheckActivablePropertyAssignmentsByDevice<int>(
                    preflightArgs,
                    "ControlMode",
                    (v) => { return v == (int)EFCControlMode.ConstantPressure; },
                    SymbolHelper.Path("Pressure", "Nominal"));
            }
        }

        public static void CheckColumnFlowIsAssignedWhenControlModeIsConstantFlow(PreflightArgument preflightArgs)
        {
            // Same pattern for ConstantFlow and ColumnFlow.Nominal, but without the Type22 and
            // null ColumnPneumaticSymbols exclusion that the pressure rule has.
            RulesHelper.CheckActivablePropertyAssignmentsByDevice<int>(
                preflightArgs,
                "ControlMode",
                (v) => { return v == (int)EFCControlMode.ConstantFlow; },
                SymbolHelper.Path("ColumnFlow", "Nominal"));
        }

        public static void CheckPulsePressureIsNotAssignedWhenControlModeIsIsobaric(PreflightArgument preflightArgs)
        {
            // The test is inverted here: the three pulse properties count as active in every mode
            // except ConstantPressure, so under constant pressure they are treated as inactive.
            RulesHelper.CheckActivablePropertyAssignmentsByDevice<int>(
                preflightArgs,
                "ControlMode",
                (v) => { return v != (int)EFCControlMode.ConstantPressure; },
                "PulseDuration",
                "PulsePressureEnable",
                "PulsePressure");
        }

        public static void CheckPressureAndColumnFlowAreMutuallyExclusiveWhenNoControlModeSet(PreflightArgument preflightArgs)
        {
            // Grouping by device lets each device's own ControlMode decide about its own Pressure
            // and ColumnFlow assignments.
            var propertyAssignmentGroupedByDevice = RulesHelper.GetPropertyAssignmentGroupedByDevice(
                preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>(),
                "ControlMode",
                SymbolHelper.Path("ColumnFlow", "Nominal"),
                SymbolHelper.Path("Pressure", "Nominal"));

            foreach (var propertyAssignmentOfOneDevice in propertyAssignmentGroupedByDevice)
            {
                // The exclusivity rule applies to devices whose last ControlMode assignment is
                // NotSet or missing. With a real mode chosen, the mode-specific rules above decide
                // instead.
                if (!RulesHelper.IsControllerOn<int>(RulesHelper.GetLastOccurrenceOfPropertyAssignment("ControlMode", propertyAssignmentOfOneDevice.OfType<IPropertyAssignmentStep>()), (x) => { return x != (int)EFCControlMode.NotSet; }))
                {
                    // For this device the helper is asked to accept only one of the two nominal
                    // setpoints.
                    RulesHelper.CheckOnlyOnePropertyIsAssigned(preflightArgs,
                        propertyAssignmentOfOneDevice,
                        SymbolHelper.Path("ColumnFlow", "Nominal"),
                        SymbolHelper.Path("Pressure", "Nominal"));
                }
            }
        }

        public static void CheckThatControlModeIsOnlySetOnce(PreflightArgument preflightArgs)
        {
            var propertyAssignmentGroupedByDevice = RulesHelper.GetPropertyAssignmentGroupedByDevice(
                preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>(),
                "ControlMode");

            foreach (var propertyAssignmentOfOneDevice in propertyAssignmentGroupedByDevice)
            {
                // Counted per device, unlike the program-wide InjectionMode count in the
                // autosampler rules.
                var controlModeAssigments = RulesHelper.GetAssignmentSteps(propertyAssignmentOfOneDevice, "ControlMode");

                // Each device with more than one ControlMode assignment gets one error, which
                // names its first assignment.
                if (controlModeAssigments.Count() > 1)
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(
                        AuditLevel.Error,
                        AuditMessageResources.PropertyXMustOnlyBeAssignedOnce,
                        RulesHelper.GetPropertyPathOrCommandPathFromStep(controlModeAssigments.First()));
                }
            }
        }

        public static void CheckSplitTableDoesntContainsMoreThan6Steps(PreflightArgument preflightArgs)
        {
            // The InjectorProgram timetable may hold at most 6 steps; the error reports them as
            // split events.
            if (RulesHelper.DoesTimetableContainsTooManySteps(preflightArgs, MethodParametersId.InjectorProgram, 6))
            {
                preflightArgs.Device.PublishDeviceAuditMessage(
                    AuditLevel.Error,
                    AuditMessageResources.SplitEventsExceedAllowedNumberOfSteps);
            }
        }

        public static void CheckTotalFlowTableDoesntContainsMoreThan8Steps(PreflightArgument preflightArgs)
        {
            // Same check with a limit of 8 on the column pneumatics flow program. The two limits
            // are independent, so both errors can appear in one preflight.
            if (RulesHelper.DoesTimetableContainsTooManySteps(preflightArgs, MethodParametersId.ColumnPneumatics.FlowProgram, 8))
            {
                preflightArgs.Device.PublishDeviceAuditMessage(
                    AuditLevel.Error,
                    AuditMessageResources.TotalFlowEventsExceedAllowedNumberOfSteps);
            }
        }
    }
}
