using Dionex.Chromeleon.Symbols;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using RALVORA.Common.Hardware;
using RALVORA.Driver.Control;
using System.Linq;

namespace RALVORA.Driver.Preflight.Rules.ReadyChecks
{
    /// <summary>
    /// Ready check rules related to the whole system or more than one component.
    /// Ready check rules are only fired if the devices is enabled in GC and
    /// in method thread has active commands or if gc is start/stop monitor or
    /// manual mode.
    /// Commands and properties in inactive rows will not be evaluated for
    /// these checks.
    /// Results will be output to the audit trail and GC device status icon.
    /// </summary>
    internal static class GeneralReadyCheckRules
    {
        public static void CheckGCIsNotInFaultState(PreflightArgument preflightArgs)
        {
            // Only HardFault warns; every other fault state passes.
            if (preflightArgs.Device.GeneralSymbols.FaultStateProperty.ChromeleonSymbol.Value.Value == (int)FaultState.HardFault)
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, AuditMessageResources.InstrumentIsInFaultState);
        }

        /// <summary>
        /// Checks that the run state of GC is valid.
        /// In the case state is not in Ready, StartMontoring, StopMonitoring or Stopped, a Warning must be raised.
        /// </summary>
        /// <param name="preflightArgs">Object with prefight arguments</param>
        public static void CheckGCStateToDownload(PreflightArgument preflightArgs)
        {
            // Every state other than these four is reported as an error that names the current
            // state.
            if (preflightArgs.Device.GeneralSymbols.RunStateProperty.Value != RunState.StoppedCanDownload &&
                preflightArgs.Device.GeneralSymbols.RunStateProperty.Value != RunState.StoppedMonitorCanDownload &&
                preflightArgs.Device.GeneralSymbols.RunStateProperty.Value != RunState.Ready &&
                preflightArgs.Device.GeneralSymbols.RunStateProperty.Value != RunState.Monitoring)
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.GCISCurrentlyInXStateDoYouWantToProceed, preflightArgs.Device.GeneralSymbols.RunStateProperty.Value);
            }
        }

        /// <summary>
        /// Checks that no multiple steps for a program type like timetable or ramp have been defined
        /// </summary>
        /// <param name="preflightArgs">Object with prefight arguments</param>
        public static void CheckNoTimeStepsAndRampAreDefinedInEmergencyMethod(PreflightArgument preflightArgs)
        {
            // An emergency method may hold only an initial step, because any timed or ramp step
            // beyond it is rejected.
            if (preflightArgs.RunContext.IsEmergency && DoesRampOrTimetableContainsMoreThanOneStep(preflightArgs))
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.OnlyInitialTimeIsAllowedInAnEmergencyMethod);
            }
        }

        /// <summary>
        /// Checks that there is Non property or command set after Initialization except Inject command.
        /// </summary>
        /// <param name="preflightArgs">Object with prefight arguments</param>
        public static void CheckNoPropertyOrCommandSetAfterInitializationExceptInject(PreflightArgument preflightArgs)
        {
            if (preflightArgs.RunContext.IsManual)
            {
                // The true argument is passed on to the helper, presumably to exempt Inject as the
                // summary says; that behavior is not shown here.
                var stepsToReport = RulesHelper.GetAllCommandRampAndPropertyStepsAfterInitialization(preflightArgs.RunContext.ProgramSteps, true);
                if (stepsToReport.Count() > 0)
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.PropertiesAndCommandsMustNotBeChangedOutsideInitializationPhase);
                }
            }
        }

        /// <summary>
        /// Determines if any ramps have steps in the manager or if there is more than one timetable or any step have a time different from -1
        /// </summary>
        /// <param name="preflightArgs">Pre-flight arguments with information relevant to the start of the instrument method</param>
        /// <returns>True in case we are having more than one Ramp or Time step defined in the method</returns>
        private static bool DoesRampOrTimetableContainsMoreThanOneStep(PreflightArgument preflightArgs)
        {
            return preflightArgs.RampManager.GCRamps.Any(x => x.Steps.Count > 1) ||
                    preflightArgs.TimetableManager.Timetables.Any(x => IsCountGreaterThanOneOrNotInitialTimeStepSet(x));
        }

        private static bool IsCountGreaterThanOneOrNotInitialTimeStepSet(GCTimetable timeTable)
        {
            // A single step counts only if its time is not -1, which marks the initial time. For
            // example, one step at time 0 is reported, while one step at -1 is not.
            return timeTable.Steps.Count > 1 ||
                  (timeTable.Steps.Count == 1 && timeTable.Steps[0].Time != TimetableManager.InitialTime);
        }
    }
}
