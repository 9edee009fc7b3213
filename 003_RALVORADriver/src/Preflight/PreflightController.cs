/*
 * Validates an instrument method when the Chromeleon device raises OnPreflightEnd. The constructor
 * fills four ordered rule lists and subscribes to that event, and Dispose undoes the subscription.
 * Each event first builds one PreflightArgument, then passes it to every list the run context
 * selects. Rules return nothing; they report through the argument, for example by publishing an
 * error audit message on the device. The semantic list depends only on the method and can run
 * while disconnected. The other three lists read live instrument state, so they run only when the
 * device's Connected property is 1.
 */
using Dionex.Chromeleon.Symbols;
using log4net;
using log4net.Core;
using MELVIDOR.GC.CheckHelpers;
using RALVORA.Driver.Control;
using RALVORA.Driver.Preflight.Rules.PreExecChecks;
using RALVORA.Driver.Preflight.Rules.ReadyChecks;
using RALVORA.Driver.Preflight.Rules.SemanticChecks;
using RALVORA.Driver.Symbols;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVORA.Driver.Preflight
{
    /// <summary>
    /// Preflight controller.
    /// </summary>
    internal sealed class PreflightController : IDisposable
    {
        /// <summary>
        /// The GC device.
        /// </summary>
        private MelvidorGCDevice m_Device;

        /// <summary>
        /// The list of semantic check rules.
        /// </summary>
        private List<Action<PreflightArgument>> m_SemanticCheckRules;

        /// <summary>
        /// The list of ready check rules applied to GC device.
        /// </summary>
        private List<Action<PreflightArgument>> m_ReadyCheckRules;

        /// <summary>
        /// The list of ready check rules applied to sample.
        /// </summary>
        private List<Action<PreflightArgument>> m_SampleReadyCheckRules;

        /// <summary>
        /// The list of manual pre exec rules.
        /// </summary>
        private List<Action<PreflightArgument>> m_ManualPreExecCheckRules;

        /// <summary>
        /// The controller of auto sample pre-flights.
        /// </summary>
        private SamplePreflightController m_SamplePreflightController;

        /// <summary>
        /// Initializes a new instance of the <see cref="PreflightController" /> class.
        /// </summary>
        /// <param name="device">The GC device.</param>
        public PreflightController(MelvidorGCDevice device)
        {
            // Kept so that the event handler, PrepareCheck and Dispose all use the same device
            // whose event was subscribed.
            m_Device = device;
            // Owned by this controller: it is created here and disposed in Dispose, so its
            // lifetime follows this controller's.
            m_SamplePreflightController = new SamplePreflightController(device);

            // Checks on the method itself (timetables, ramps, limits, mutually exclusive
            // properties), grouped by module. List order is execution order.
            m_SemanticCheckRules = new List<Action<PreflightArgument>>
            {
                GeneralSemanticCheckRules.CheckMaximumRuntime,
                GeneralSemanticCheckRules.CheckNoTimedPropertiesAreAssignedAfterInitialization,
                GeneralSemanticCheckRules.CheckThereIsNoNegativeTime,
                GeneralSemanticCheckRules.CheckNoHoldAndStopFlowAreExecutedAfterInitialization,
                GeneralSemanticCheckRules.CheckPropertiesAssignedMultipleTimesAreConstant,
                GeneralSemanticCheckRules.CheckForFormulasOrUDC,
                GeneralSemanticCheckRules.CheckThatContinueIsOnlyAtRetetionTimeZeroOrBefore,
                GeneralSemanticCheckRules.CheckTimetableDoesNotContainsOneSymbolMoreThanOneTimePerStep,
                GeneralSemanticCheckRules.CheckTimedPropertyTimeIsIncreased,
                GeneralSemanticCheckRules.CheckRampContains7Steps,
                GeneralSemanticCheckRules.CheckTempCtrlIsNotSetToOffWhileTemperatureNominalIsUsed,
                GeneralSemanticCheckRules.CheckRampLimits,
                GeneralSemanticCheckRules.CheckNoForbiddenCommandIsPresent,
                GeneralSemanticCheckRules.CheckTimetableContainsAllMandatorySymbolsPerStep,
                GeneralSemanticCheckRules.CheckExternalEventsTableTimetableTime,
                GeneralSemanticCheckRules.CheckExternalEventsTimeTableDoesntContainsMoreThan25Steps,
                GeneralSemanticCheckRules.CheckExternalEventsTimetableHaveAllPropertiesAssigned,
                GeneralSemanticCheckRules.CheckTimetableThatDoesNotAllowZeroTime,
                GeneralSemanticCheckRules.CheckTimetablesContainsInitialSteps,

                AutosamplerSemanticCheckRules.CheckThatInjectionModeIsOnlySetOnce,
                AutosamplerSemanticCheckRules.CheckAutosamplerLimits,
                AutosamplerSemanticCheckRules.CheckNoInternalStandardPropertyIsSetWhenNotRequired,
                AutosamplerSemanticCheckRules.CheckInternalStandardNotAssignedWhenDisabled,
                AutosamplerSemanticCheckRules.CheckThatNoUserDefinedPropertyIsSetWhenNotRequired,
                AutosamplerSemanticCheckRules.CheckSumOfVolumesDoesntExceedSyringeVolume,
                AutosamplerSemanticCheckRules.CheckInjectionVolumeAndPositionAreNotSetAfterInject,

                OvenSemanticCheckRules.CheckOvenTemperatureControlIsNotSetToOff,
                OvenSemanticCheckRules.CheckNoCoolantPropertyIsAssignedWhenCoolantIsDisabledOrNotDefined,
                OvenSemanticCheckRules.CheckTemperatureWhenCoolantIsOff,

                InjectorEFCSemanticCheckRules.CheckSplitRatioIsNotAssignedWhenSplitStateIsOff,
                InjectorEFCSemanticCheckRules.CheckSplitRatioIsAssignedWhenSplitStateIsOn,
                InjectorEFCSemanticCheckRules.CheckPulsePressureIsNotAssignedWhenPressurePulseIsOff,
                InjectorEFCSemanticCheckRules.CheckPulseDurationIsNotAssignedWhenPressurePulseIsOff,
                InjectorEFCSemanticCheckRules.CheckPressureIsAssignedWhenControlModeIsIsobaric,
                InjectorEFCSemanticCheckRules.CheckColumnFlowIsAssignedWhenControlModeIsConstantFlow,
                InjectorEFCSemanticCheckRules.CheckPulsePressureIsNotAssignedWhenControlModeIsIsobaric,
                InjectorEFCSemanticCheckRules.CheckPressureAndColumnFlowAreMutuallyExclusiveWhenNoControlModeSet,
                InjectorEFCSemanticCheckRules.CheckThatControlModeIsOnlySetOnce,
                InjectorEFCSemanticCheckRules.CheckSplitTableDoesntContainsMoreThan6Steps,
                InjectorEFCSemanticCheckRules.CheckTotalFlowTableDoesntContainsMoreThan8Steps,

                DetectorSemanticCheckRules.CheckAcqOnAcqOffPresence,
                DetectorSemanticCheckRules.CheckCollectionRateIsAssignedWhenThereIsOneAcqOn,
                DetectorSemanticCheckRules.CheckRangeNotAssignedWhenElectronicsOff,
                DetectorSemanticCheckRules.CheckTimeTableDoesntContainsMoreThan5Steps,
                DetectorSemanticCheckRules.CheckDetectorTimetableHaveAllPropertiesAssigned,
                DetectorSemanticCheckRules.CheckDetectorFilamentTemperature
            };

            // Device-dependent checks for ready and pre-exec checks. They are selected only by
            // those two flags, whether the run is manual or sample-based.
            m_ReadyCheckRules = new List<Action<PreflightArgument>>
            {
                GeneralReadyCheckRules.CheckNoTimeStepsAndRampAreDefinedInEmergencyMethod,
                GeneralReadyCheckRules.CheckNoPropertyOrCommandSetAfterInitializationExceptInject,

                AutosamplerReadyCheckRules.CheckTrayOrientationNotUnknown,
                AutosamplerReadyCheckRules.CheckAutosamplerLimits,
                AutosamplerReadyCheckRules.CheckPositionWhenManualInjection,
                AutosamplerReadyCheckRules.CheckSumOfVolumesDoesntExceedCurrentSyringeVolume,

                OvenReadyCheckRules.CheckTemperatureIsGreaterThan30WhenCoolantIsOff,

                DetectorReadyCheckRules.CheckDetectorFilamentTemperature
            };

            // Checks that compare the method against the instrument's current state, such as fault
            // state, syringe volume and column settings. They are used for sample runs.
            m_SampleReadyCheckRules = new List<Action<PreflightArgument>>
            {
                GeneralReadyCheckRules.CheckGCIsNotInFaultState,
                GeneralReadyCheckRules.CheckGCStateToDownload,

                AutosamplerReadyCheckRules.CheckNotInFault,
                AutosamplerReadyCheckRules.CheckSyringeVolume,

                OvenReadyCheckRules.CheckTemperatureControlIsOnInMethodWhenOffInGC,

                ColumnReadyCheckRules.CheckColumnSettingsMatchTheOneInGC,

                DetectorReadyCheckRules.CheckElectronicsIsOnInMethodWhenOffInGC
            };

            // Checks for manual runs at pre-exec time. CheckGCStateToDownload also appears in the
            // sample list, so it runs once for each of those lists the context selects.
            m_ManualPreExecCheckRules = new List<Action<PreflightArgument>>
            {
                GeneralReadyCheckRules.CheckGCStateToDownload,
                GeneralPreExecCheckRules.CheckThereIsNoRamp,

                AutosamplerPreExecCheckRules.CheckSyringeVolumeIsNotChanged,
                ColumnPreExecCheckRules.CheckParametersAreNotChanged
            };

            // The lists are fully built before this subscription, so a preflight can never see a
            // partly filled rule list.
            m_Device.ChromeleonDevice.OnPreflightEnd += ChromeleonDevice_OnPreflightEnd;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Detaching the handler stops the device from invoking this controller after disposal,
            // and stops the device's event from keeping this controller alive.
            m_Device.ChromeleonDevice.OnPreflightEnd -= ChromeleonDevice_OnPreflightEnd;
            // The sample controller is disposed after unsubscribing, so no preflight started
            // through this controller can reach it once it is released.
            m_SamplePreflightController.Dispose();
        }

        /// <summary>
        /// Executes the checks for a specified check rules list.
        /// </summary>
        /// <param name="rules">The rules.</param>
        /// <param name="arg">The preflight arguments.</param>
        private static void ExecuteChecks(List<Action<PreflightArgument>> rules, PreflightArgument arg)
        {
            // Rules run in list order with no exception handling. If a rule throws, the remaining
            // rules in this list and any later lists are skipped for this preflight.
            foreach (Action<PreflightArgument> action in rules)
            {
                // Every rule gets the same argument instance, so they share the same ramp and
                // timetable managers built in PrepareCheck.
                action.Invoke(arg);
            }
        }

        /// <summary>
        /// Handles the OnPreflightEnd event of the Chromeleon Device.
        /// </summary>
        /// <param name="args">The <see cref="PreflightEventArgs" /> instance containing the event data.</param>
        private void ChromeleonDevice_OnPreflightEnd(PreflightEventArgs args)
        {
            // The argument is built once per event, before any context test, and reused by every
            // list selected below.
            var preflightArg = PrepareCheck(args);

            // This is the only list run without testing the connection, because these rules need
            // the method, not the instrument.
            if (CheckContextTools.IsSemanticOrIsReadyCheckNotManual(args.RunContext.IsSemanticCheck, args.RunContext.IsManual, args.RunContext.IsReadyCheck))
            {
                ExecuteChecks(m_SemanticCheckRules, preflightArg);
            }

            // Connected is looked up by name among the device's child symbols on each preflight,
            // so the current connection state decides the branch.
            IIntProperty connectedProperty = m_Device.ChromeleonDevice.Child("Connected") as IIntProperty;

            // Only a value of exactly 1 counts as connected. Any other value skips all three
            // device-dependent lists, leaving semantic checks as the only ones run.
            if (connectedProperty.Value.Value == 1)
            {
                // A context that is both ready and pre-exec still runs this list only once,
                // because the two flags are joined in a single condition.
                if (args.RunContext.IsReadyCheck || args.RunContext.IsPreExecCheck)
                {
                    ExecuteChecks(m_ReadyCheckRules, preflightArg);
                }

                // The three conditions are tested independently. One preflight can therefore run
                // the ready list, the sample list and the manual list in turn, in that order.
                if (CheckContextTools.IsSamplePreExecOrReadyCheck(args.RunContext.IsPreExecCheck, args.RunContext.IsSample, args.RunContext.IsReadyCheck))
                {
                    ExecuteChecks(m_SampleReadyCheckRules, preflightArg);
                }

                // Runs the rules for manual pre-exec checks on a connected instrument.
                if (CheckContextTools.IsManualPreExecCheck(args.RunContext.IsManual, args.RunContext.IsPreExecCheck))
                {
                    // Uses the same argument as the earlier lists. In a manual run its ramp and
                    // timetable managers are empty, because PrepareCheck builds nothing for manual
                    // runs.
                    ExecuteChecks(m_ManualPreExecCheckRules, preflightArg);
                }
            }
        }

        /// <summary>
        /// Prepares the check.
        /// </summary>
        /// <param name="args">The <see cref="PreflightEventArgs" /> instance containing the event data.</param>
        /// <returns>Preflight check arguments.</returns>
        private PreflightArgument PrepareCheck(PreflightEventArgs args)
        {
            // New managers are created for every preflight, so ramps and timetables from one run
            // are never reused for the next.
            var rampManager = new RampManager();
            var timetableManager = new TimetableManager();

            // Both managers are cleared before anything is built, so a manual run ends up with
            // empty managers rather than no managers at all.
            rampManager.ClearAllRamp();
            timetableManager.ClearAllTimeTable();

            // Manual runs skip building. Rules that read ramps or timetables therefore see none
            // for those runs.
            if (!args.RunContext.IsManual)
            {
                // OfType keeps only the steps that implement IProgramStep. The ramp and timetable
                // builds read the same filtered sequence.
                rampManager.BuildAllRamps(args.RunContext.ProgramSteps.OfType<IProgramStep>());
                timetableManager.BuildAllTimetable(args.RunContext.ProgramSteps.OfType<IProgramStep>());
            }

            // Combines the device, the raw run context and both managers. Rules can inspect the
            // built structures as well as the original program steps.
            return new PreflightArgument(m_Device, args.RunContext, timetableManager, rampManager);
        }
    }
}
