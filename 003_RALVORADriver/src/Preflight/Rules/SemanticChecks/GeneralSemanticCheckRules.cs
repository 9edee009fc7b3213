using System;
using System.Collections.Generic;
using System.Linq;
using MELVIDOR.GC.Ramp;
using MELVIDOR.GC.Timetable;
using Dionex.Chromeleon.Symbols;
using MELVIDOR.GC.Math;
using RALVORA.Common;
using RALVORA.Common.i18n;
using RALVORA.Driver.Control;
using RALVORA.Driver.Hardware.Constants;

namespace RALVORA.Driver.Preflight.Rules.SemanticChecks
{
    /// <summary>
    /// Class containing the rules used in the preflight of the method.
    /// </summary>
    internal static class GeneralSemanticCheckRules
    {
        /// <summary>
        /// Checks the maximum run time.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckMaximumRuntime(PreflightArgument preflightArgs)
        {
            // The limit is 999.99 min, so a run of 999.995 min is already rejected, matching the
            // message that runs must be under 1000 min.
            if (preflightArgs.RunContext.ProgramTime.Minutes > 999.99)
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.TheMaximumRuntimeOfAnInstrumentMethodMustBeSmallerThan1000Min);
            }
        }

        /// <summary>
        /// Checks that no properties are assigned after initialization.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckNoTimedPropertiesAreAssignedAfterInitialization(PreflightArgument preflightArgs)
        {
            // Only steps after initialization are checked here. Assignments made during
            // initialization may set any property.
            var steps = RulesHelper.GetStepsAfterInitialization(preflightArgs.RunContext.ProgramSteps);

            foreach (var step in steps)
            {
                var symbol = RulesHelper.GetSymbolFromStep(step);
                var hardwareParam = RulesHelper.GetHardwareParameterFromProgramStep<Symbols.Wrapper.IHardwareParameter>(step);

                if (!CanPropertyBeAssignedAfterInitialization(symbol, hardwareParam))
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.ThePropertyXMustNotBeChangedOutsideOfTheInitializationPhase, RulesHelper.GetPropertyPathOrCommandPathFromStep(step));
                }
            }
        }

        /// <summary>
        /// Checks that there isn't a negative run time.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckThereIsNoNegativeTime(PreflightArgument preflightArgs)
        {
            var steps = RulesHelper.GetAllCommandRampAndPropertyStepsAfterInitialization(preflightArgs.RunContext.ProgramSteps, false);

            foreach (var step in steps)
            {
                // The loop stops at the first negative time, so at most one error is published
                // whatever the number of offending steps.
                if (step.Retention.Minutes < 0)
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.PropertiesAndCommandsCannotBeAssignedAtNegativeTimes);
                    break;
                }
            }
        }

        /// <summary>
        /// Checks that no Hold or stopFlow is executed after initialization.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckNoHoldAndStopFlowAreExecutedAfterInitialization(PreflightArgument preflightArgs)
        {
            // Inspect all program steps after InitDev
            var programSteps = preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>().SkipWhile(x => RulesHelper.IsStepSpecificBroadCast(x, Broadcast.InitDev) == false);

            // Check for HOLD and STOP_FLOW commands after all programsSteps after INIT_DEV has been executed.
            foreach (var step in programSteps)
            {
                if (RulesHelper.IsStepSpecificBroadCast(step, Broadcast.Hold) || RulesHelper.IsStepSpecificBroadCast(step, Broadcast.StopFlow))
                {
                    // One error is published for each offending step, so several Hold or StopFlow
                    // steps give repeated messages.
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.HoldAndStopFlowAreNotAllowedAfterInjectionHasTakenPlace);
                }
            }
        }

        /// <summary>
        /// Checks that some properties assigned multiple times are constant.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckPropertiesAssignedMultipleTimesAreConstant(PreflightArgument preflightArgs)
        {
            // Only assignments made before inject are compared. The first value seen for a path is
            // the reference, and each later assignment that differs from it produces its own
            // warning.
            var stepsBeforeInject = RulesHelper.GetStepsBeforeInject(preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>()).OfType<IPropertyAssignmentStep>();
            var assignedValues = new Dictionary<string, object>();

            foreach (var step in stepsBeforeInject)
            {
                // Ramped or time-programmed properties are expected to change value, so they are
                // skipped here.
                if (RulesHelper.IsStepAssignmentRampedOrTimeProgramProperty(step) == false)
                {
                    var currentPath = RulesHelper.GetPropertyPathOrCommandPathFromStep(step);

                    object assignedValue;
                    string assignedStringValue;

                    // Steps whose value cannot be read are skipped and never become the reference
                    // value for their path.
                    if (RulesHelper.GetAssignedValueFromPropertyAssignmentStep<object>(step, out assignedValue, out assignedStringValue))
                    {
                        if (assignedValues.ContainsKey(currentPath))
                        {
                            // object.Equals compares boxed values, so two values of different
                            // numeric types count as different even when the numbers are the same.
                            if (object.Equals(assignedValues[currentPath], assignedValue) == false)
                            {
                                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, string.Format(System.Globalization.CultureInfo.InvariantCulture, AuditMessageResources.PropertyXShouldBeConstantBeforeInjectOtherwiseTheLastValueWillBeApplied, RulesHelper.GetPropertyPathOrCommandPathFromStep(step)));
                            }
                        }
                        else
                        {
                            assignedValues.Add(currentPath, assignedValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks that no UDC or Formulas are present on properties.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckForFormulasOrUDC(PreflightArgument preflightArgs)
        {
            foreach (var step in preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>())
            {
                // Every property assignment is checked, whatever its time, including the
                // initialization phase.
                if (RulesHelper.IsUdcOrFormula(step.Value))
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.FormulasAndUDCAreNotSupportedForProperty, RulesHelper.GetPropertyPathOrCommandPathFromStep(step));
                }
            }
        }

        /// <summary>
        /// Checks that the CONTINUE command is only used at retention time zero or before;
        /// </summary>
        /// <param name="preflightArgs">The instruction method arguments.</param>
        /// <remarks>the continue command needs to be defined in time 0 or before this time</remarks>
        public static void CheckThatContinueIsOnlyAtRetetionTimeZeroOrBefore(PreflightArgument preflightArgs)
        {
            // Any time above 0.0005 min counts as after zero. Negative times and times within
            // rounding of zero are allowed.
            if (preflightArgs.RunContext.ProgramSteps.OfType<IBroadcastStep>().Any(step => (step.Broadcast == Broadcast.Continue && step.Retention.Minutes > 0.0005)))
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.CommandContinueOnlyAllowedAtTimeZero);
            }
        }

        /// <summary>
        /// Checks that the timetable doesn't contain the same property assigned multiple times at the same time step.
        /// </summary>
        /// <param name="preflightArgs">Arguments.</param>
        public static void CheckTimetableDoesNotContainsOneSymbolMoreThanOneTimePerStep(PreflightArgument preflightArgs)
        {
            foreach (var timetable in preflightArgs.TimetableManager.Timetables)
            {
                foreach (var step in timetable.Steps)
                {
                    // Duplicates are only looked for within each step, so the same symbol at
                    // different times is fine.
                    var duplicatedSymbols = GetDuplicatedSymbolsInTimetableSteps(step);

                    // Check for every duplicated symbol and warn the user
                    foreach (var symbol in duplicatedSymbols)
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, AuditMessageResources.PropertyXIsInitializedMoreThanOnceAtTheSameTimeStepOnlyTheLastValueWillBeApplied, SymbolHelper.GetSymbolPath(symbol));
                    }
                }
            }
        }

        /// <summary>
        /// Checks that the timetable time is increased in Timeevents&#160;External events
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckTimedPropertyTimeIsIncreased(PreflightArgument preflightArgs)
        {
            foreach (var timetable in preflightArgs.TimetableManager.Timetables)
            {
                for (int i = 0; i < timetable.Steps.Count; i++)
                {
                    // Adjacent steps closer than 0.0095 min count as equal times, which leaves a
                    // small tolerance below 0.01 min. The comparison is only between neighbours,
                    // so the steps are taken to be in time order, and each close pair raises its
                    // own error.
                    if ((i > 0) && Math.Abs(timetable.Steps[i].Time - timetable.Steps[i - 1].Time) < 0.0095)
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.TheTimeBetweenTwoTimedEventsMustBeSuperiorTo01min);
                    }
                }
            }
        }

        /// <summary>
        /// Checks that ramps doesn't contain too many steps.
        /// </summary>
        /// <param name="preflightArgs">Preflight argument</param>
        public static void CheckRampContains7Steps(PreflightArgument preflightArgs)
        {
            foreach (var ramp in preflightArgs.RampManager.GCRamps)
            {
                // More than 8 steps is an error. That is one initial step plus 7 ramp segments, as
                // the method name suggests.
                if (ramp.Steps.Count > 8)
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.RampExceedsAllowedNumberOfSteps);
                }
            }
        }

        /// <summary>
        /// Checks that the temperature nominal is not used when the oven was OFF.
        /// </summary>
        /// <param name="preflightArgs">Preflight argument.</param>
        public static void CheckTempCtrlIsNotSetToOffWhileTemperatureNominalIsUsed(PreflightArgument preflightArgs)
        {
            // Setting Temperature.Nominal is checked against the TempCtrl switch of the same
            // device.
            RulesHelper.CheckActivablePropertyAssignmentsByDevice(preflightArgs, "TempCtrl", SymbolHelper.Path("Temperature", "Nominal"));
        }

        /// <summary>
        /// Checks the ramps limits.
        /// </summary>
        /// <param name="preflightArgs">Preflight arguments</param>
        public static void CheckRampLimits(PreflightArgument preflightArgs)
        {
            foreach (var ramp in preflightArgs.RampManager.GCRamps)
            {
                // The first ramp step must start at time zero, with 0.0005 min of tolerance for
                // floating-point noise. First() throws on a ramp with no steps, so every ramp is
                // expected to hold at least one step.
                if (ramp.Steps.First().Time > 0.0005)
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.TheStartTimeOfTheFirstRampStepMustBeAt0);
                }

                // Step 0 is the starting point and carries no rate, so rate limits are only
                // checked from the second step on. Each step that breaks the maximum or minimum
                // raises its own error.
                for (var i = 1; i < ramp.Steps.Count; i++)
                {
                    var rampStep = ramp.Steps[i];
                    // A tolerance of 1e-7 keeps a rate equal to the limit, give or take rounding,
                    // from being reported.
                    if (MathHelper.Compare(rampStep.Rate, ramp.Description.RateMax, MathHelper.Epsilon) > 0)
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.RateExceedsAllowedMaximumXYUnits, ramp.Description.RateMax, ramp.Description.RateUnit);
                    }

                    if (MathHelper.Compare(rampStep.Rate, ramp.Description.RateMin, MathHelper.Epsilon) < 0)
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.RateIsInferiorToAllowedMinimumXYUnits, ramp.Description.RateMin, ramp.Description.RateUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Checks that no forbidden command is present.
        /// </summary>
        /// <param name="preflightArgs">the preflight arguments containing access to the ordered symbol list.</param>
        public static void CheckNoForbiddenCommandIsPresent(PreflightArgument preflightArgs)
        {
            // Distinct on the command path gives a single error per forbidden command, however
            // many times it appears in the method.
            var forbiddenCommandPaths = preflightArgs.RunContext.ProgramSteps.OfType<ICommandStep>().Where(step => IsForbiddenCommand(step)).Select(step => RulesHelper.GetPropertyPathOrCommandPathFromStep(step)).Distinct();

            foreach (var forbiddenCommandName in forbiddenCommandPaths)
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.CommandCannotBeSetInMethod, forbiddenCommandName);
            }
        }

        /// <summary>
        /// Checks that timetables contains all mandatory symbols per step.
        /// </summary>
        /// <param name="preflightArgs">Preflight arguments.</param>
        public static void CheckTimetableContainsAllMandatorySymbolsPerStep(PreflightArgument preflightArgs)
        {
            // Timetables with program ids 9, 10 and 6 are left out of the mandatory-symbol check.
            var timetables = preflightArgs.TimetableManager.Timetables.Where(x => x.TimetableProgramId != MethodParametersId.FIDDetectorProgram && x.TimetableProgramId != MethodParametersId.TCDDetectorProgram && x.TimetableProgramId != MethodParametersId.DetectorAnalogOutAttenuationProgram);

            foreach (var timetable in timetables)
            {
                CheckTimetableContainsAllMandatoryParameter(preflightArgs, timetable, AuditLevel.Warning);
            }
        }

        /// <summary>
        /// Checks that timetables contains all mandatory parameter.
        /// </summary>
        /// <param name="preflightArgs">Preflight arguments.</param>
        /// <param name="timetable">Timetable to check.</param>
        /// <param name="auditLevel">Audit level to use for warnings.</param>
        public static void CheckTimetableContainsAllMandatoryParameter(PreflightArgument preflightArgs, RALVORA.Common.Hardware.GCTimetable timetable, AuditLevel auditLevel)
        {
            foreach (var step in timetable.Steps)
            {
                CheckTimetableStepContainsMandatoryParameter(preflightArgs, timetable, step, auditLevel);
            }
        }

        /// <summary>
        /// Checks that timetables step contains mandatory parameter.
        /// </summary>
        /// <param name="preflightArgs">Preflight arguments.</param>
        /// <param name="timetable">Timetable to check.</param>
        /// <param name="step">Step to check.</param>
        /// <param name="auditLevel">Audit level to use for warnings.</param>
        public static void CheckTimetableStepContainsMandatoryParameter(PreflightArgument preflightArgs, RALVORA.Common.Hardware.GCTimetable timetable, GCTimetableStep<RALVORA.Common.Hardware.GCTimetableStepParameter> step, AuditLevel auditLevel)
        {
            // Except works on distinct names, so a mandatory symbol missing from the step is
            // reported only once, and parameters that are not mandatory are ignored.
            var missingProperties = timetable.TimetableDescription.MandatorySymbolsPerStep.Except(step.Parameters.Select(x => x.SymbolName));
            // Time -1 marks the initial line and is shown with the localized "Initial" label. Any
            // other time is printed with the invariant culture, followed by the minutes unit, so
            // 2.5 shows as "2.5 min".
            var time = MathHelper.Equals(step.Time, TimetableManager.InitialTime, MathHelper.Epsilon) ? AuditMessageResources.Initial : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", step.Time, i18n.Min);
            foreach (var missingProperty in missingProperties)
            {
                preflightArgs.Device.PublishDeviceAuditMessage(auditLevel, AuditMessageResources.PropertyXShouldBeAssignedAtTimeStepXminIfLeftEmptyGCWillUseADefaultValue, missingProperty, time);
            }
        }

        /// <summary>
        /// Checks that the events table timetable doesn't have AT TIME zero.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckExternalEventsTableTimetableTime(PreflightArgument preflightArgs)
        {
            var externalEventTimetables = GetExternalEventsTimetables(preflightArgs);

            foreach (var timetable in externalEventTimetables)
            {
                foreach (var step in timetable.Steps)
                {
                    RulesHelper.CheckStepTimeIsNotZero(preflightArgs, step, AuditMessageResources.ExternalEvents);
                }
            }
        }

        /// <summary>
        /// Checks that the events table doesn't have more than 25 steps.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        /// <remarks>
        /// External event 1 and 2 tables can only contains 25 lines maximum.
        /// </remarks>
        public static void CheckExternalEventsTimeTableDoesntContainsMoreThan25Steps(PreflightArgument preflightArgs)
        {
            // Each external events table may have at most 25 steps. If either table is over the
            // limit, one shared error is published.
            if (RulesHelper.DoesTimetableContainsTooManySteps(preflightArgs, MethodParametersId.ExternalEvents.ExternalEventOneProgram, 25) || RulesHelper.DoesTimetableContainsTooManySteps(preflightArgs, MethodParametersId.ExternalEvents.ExternalEventTwoProgram, 25))
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.EventsExceedsAllowedNumberOfSteps);
            }
        }

        /// <summary>
        /// Checks the events table that all properties are assigned.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckExternalEventsTimetableHaveAllPropertiesAssigned(PreflightArgument preflightArgs)
        {
            // Only the first event property is tested for null, and the second is used on the
            // assumption that it exists alongside the first. The two event tables are checked as
            // one merged table.
            if (preflightArgs.Device.GeneralSymbols.ExternalEvent1Property != null)
            {
                var externalEvent1PropertyPath = SymbolHelper.GetSymbolPath(preflightArgs.Device.GeneralSymbols.ExternalEvent1Property.ChromeleonSymbol);
                var externalEvent2PropertyPath = SymbolHelper.GetSymbolPath(preflightArgs.Device.GeneralSymbols.ExternalEvent2Property.ChromeleonSymbol);
                RulesHelper.CheckMergedTimetableHaveAllPropertiesAssigned(preflightArgs, new int[] { MethodParametersId.ExternalEvents.ExternalEventOneProgram, MethodParametersId.ExternalEvents.ExternalEventTwoProgram }, new[] { externalEvent1PropertyPath, externalEvent2PropertyPath });
            }
        }

        /// <summary>
        /// Checks that the timetable that does not allow zero time doesnt have any events table with at time zero
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        /// <remarks>
        /// Timetable's detector timed events, total flow timed events, detector table and composite detector table don't allow time zero
        /// </remarks>
        public static void CheckTimetableThatDoesNotAllowZeroTime(PreflightArgument preflightArgs)
        {
            var timetablesThatDoesNotAllowZeroTime = GetTimetablesThatDoesNotAllowZeroTime(preflightArgs);

            // This dictionary only supplies display names. Which tables are checked is decided by
            // GetTimetablesThatDoesNotAllowZeroTime.
            var commonTimeZeroTableNamePerTimeetableId = new Dictionary<int, string>()
            {
                { MethodParametersId.FIDDetectorProgram, AuditMessageResources.DetectorTimedEvents },
                { MethodParametersId.TCDDetectorProgram, AuditMessageResources.DetectorTimedEvents },
                { MethodParametersId.ColumnPneumatics.FlowProgram, AuditMessageResources.TotalFlowTimedEvents }
            };

            foreach (var timetable in timetablesThatDoesNotAllowZeroTime)
            {
                // Composite detector tables are reported under the same name as detector tables.
                // Any table id not in the dictionary falls back to the generic timed-events name.
                var commonName = commonTimeZeroTableNamePerTimeetableId.ContainsKey(timetable.TimetableProgramId) ? commonTimeZeroTableNamePerTimeetableId[timetable.TimetableProgramId] : AuditMessageResources.TimedEvents;
                foreach (var step in timetable.Steps)
                {
                    RulesHelper.CheckStepTimeIsNotZero(preflightArgs, step, commonName);
                }
            }
        }

        /// <summary>
        /// Checks that the timetables contain an initial step.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        public static void CheckTimetablesContainsInitialSteps(PreflightArgument preflightArgs)
        {
            foreach (var timetable in preflightArgs.TimetableManager.Timetables)
            {
                // An initial line is marked by time -1 and must come first. Steps[0] throws on a
                // timetable with no steps. Only one error is published however many timetables
                // lack the line, because the loop stops at the first one.
                if (timetable.Steps[0].Time != TimetableManager.InitialTime)
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.InitialLineInTimetablesCannotBeLeftEmpty);
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the timetables that does not allow zero time.
        /// </summary>
        /// <param name="preflightArgs">Preflight argument.</param>
        /// <returns>Returns the list of timetables lines.</returns>
        private static IEnumerable<RALVORA.Common.Hardware.GCTimetable> GetTimetablesThatDoesNotAllowZeroTime(PreflightArgument preflightArgs)
        {
            return preflightArgs.TimetableManager.Timetables.Where((x) => x.TimetableProgramId == MethodParametersId.FIDDetectorProgram ||
                                                                         x.TimetableProgramId == MethodParametersId.TCDDetectorProgram ||
                                                                         x.TimetableProgramId == MethodParametersId.ColumnPneumatics.FlowProgram);
        }

        /// <summary>
        /// Gets the external events timetables.
        /// </summary>
        /// <param name="preflightArgs">Preflight argument.</param>
        /// <returns>Returns the list of external events time table lines.</returns>
        private static IEnumerable<RALVORA.Common.Hardware.GCTimetable> GetExternalEventsTimetables(PreflightArgument preflightArgs)
        {
            return preflightArgs.TimetableManager.Timetables.Where((x) => x.TimetableProgramId == MethodParametersId.ExternalEvents.ExternalEventOneProgram ||
                                                                              x.TimetableProgramId == MethodParametersId.ExternalEvents.ExternalEventTwoProgram);
        }

        /// <summary>
        /// Checks if a step is a forbidden command.
        /// </summary>
        /// <param name="step">Instrument method step.</param>
        /// <returns>Returns a value indicating whether step is forbidden command.</returns>
        private static bool IsForbiddenCommand(ICommandStep step)
        {
            return RulesHelper.IsStepSpecificCommand(step, "Disconnect") || RulesHelper.IsStepSpecificCommand(step, "FindHome");
        }

        /// <summary>
        /// Checks if a property is assigned after initialization or not.
        /// </summary>
        /// <param name="symbol">The symbol to check.</param>
        /// <param name="hardwareParameter">Hardware parameter of the property.</param>
        /// <returns>Returns a value indicating whether the property can be assigned after initialisation.</returns>
        private static bool CanPropertyBeAssignedAfterInitialization(ISymbol symbol, Symbols.Wrapper.IHardwareParameter hardwareParameter)
        {
            // Only a non-null hardware parameter that is neither ramp nor timetable, on a non-null
            // symbol other than Position or Volume, is rejected. If either value is null, the
            // property is allowed.
            if (((hardwareParameter != null) && (hardwareParameter.IsRampOrTimeTable == false)) && ((symbol != null) && (symbol.Name != "Position")
                && (symbol.Name != "Volume")))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets duplicated symbols of the timetable steps.
        /// </summary>
        /// <param name="step">Step to check.</param>
        /// <returns>Returns duplicated symbols.</returns>
        private static IEnumerable<ISymbol> GetDuplicatedSymbolsInTimetableSteps(GCTimetableStep<RALVORA.Common.Hardware.GCTimetableStepParameter> step)
        {
            // Parameters are grouped by symbol identity, so any symbol that appears more than once
            // in a single step is returned once.
            return step.Parameters.GroupBy(x => x.ChromeleonSymbol).Where(g => g.Count() > 1).Select(x => x.Key);
        }
    }
}
