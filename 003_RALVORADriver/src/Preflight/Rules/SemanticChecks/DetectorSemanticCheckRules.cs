/*
 * Runs preflight checks on detector settings in a run's program, each taking a PreflightArgument.
 * Each check reads the program steps from its RunContext, or the detector symbols on its Device,
 * and may publish a warning or error audit message through that Device. Step lookups and timetable
 * checks go through RulesHelper. Only the AcqOn/AcqOff and collection-rate checks are skipped for
 * emergency runs.
 */
using RALVORA.Common;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using Dionex.Chromeleon.Symbols;
using System.Linq;
using RALVORA.Driver.Hardware.Constants;

namespace RALVORA.Driver.Preflight.Rules.SemanticChecks
{
    static class DetectorSemanticCheckRules
    {
        public static void CheckAcqOnAcqOffPresence(PreflightArgument preflightArgs)
        {
            // Emergency runs skip this check entirely, and a missing acquisition pair only raises
            // a warning, so the run is not blocked.
            if (!preflightArgs.RunContext.IsEmergency)
            {
                var commandSteps =
                    preflightArgs.RunContext.ProgramSteps.OfType<ICommandStep>();

                // The warning fires only when neither command appears; a program holding just one
                // of AcqOn or AcqOff passes this check.
                if (NotContainsAcqOnAcqoff(commandSteps))
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, AuditMessageResources.MissingAcqOnAndAcqOff);
                }
            }
        }

        /// <summary>
        /// An error is raised only when an AcqOn command exists and no DataCollectionRate
        /// assignment exists anywhere in the program.
        /// </summary>
        public static void CheckCollectionRateIsAssignedWhenThereIsOneAcqOn(PreflightArgument preflightArgs)
        {
            if (!preflightArgs.RunContext.IsEmergency)
            {
                var lastAcqOnCommandStep =
                    RulesHelper.GetLastOccurrenceOfCommandStep("AcqOn",
                        preflightArgs.RunContext.ProgramSteps.OfType<ICommandStep>());

                if (lastAcqOnCommandStep != null)
                {
                    // Where the assignment sits relative to the AcqOn step is not checked; any
                    // assignment at any point in the program satisfies the rule.
                    var lastDataCollectionRateStep =
                        RulesHelper.GetLastOccurrenceOfPropertyAssignment("DataCollectionRate",
                            preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>());

                    if (lastDataCollectionRateStep == null)
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.PropertyDataCollectionRateMustBeAssignedWhenAcqOnIsUsed);
                    }
                }
            }
        }

        public static void CheckRangeNotAssignedWhenElectronicsOff(PreflightArgument preflightArgs)
        {
            // The work is passed to RulesHelper, with Electronics as the activating property and
            // DetectorRange as the property it governs.
            RulesHelper.CheckActivablePropertyAssignmentsByDevice(preflightArgs, "Electronics", "DetectorRange");
        }

        public static void CheckTimeTableDoesntContainsMoreThan5Steps(PreflightArgument preflightArgs)
        {
            // Each of the three detector timetables is tested on its own against a limit of 5. The
            // || stops at the first one that is too long, so at most one message is published.
            if (
                RulesHelper.DoesTimetableContainsTooManySteps(preflightArgs, MethodParametersId.FIDDetectorProgram, 5) ||
                RulesHelper.DoesTimetableContainsTooManySteps(preflightArgs, MethodParametersId.TCDDetectorProgram, 5) ||
                RulesHelper.DoesTimetableContainsTooManySteps(preflightArgs, MethodParametersId.DetectorAnalogOutAttenuationProgram, 5))
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.DetectorEventsExceedAllowedNumberOfSteps);
            }
        }

        public static void CheckDetectorTimetableHaveAllPropertiesAssigned(PreflightArgument preflightArgs)
        {
            // No checks run when no detector type is set.
            if (preflightArgs.Device.DetectorSymbols.DetectorTypeProperty.Value != DetectorType.None)
            {
                string detectorRangeSymbol;
                // Any detector type other than FID, including TCD, uses the TCD range symbol.
                if (preflightArgs.Device.DetectorSymbols.DetectorTypeProperty.Value == DetectorType.FID)
                {
                    detectorRangeSymbol = SymbolHelper.GetSymbolPath(preflightArgs.Device.DetectorSymbols.FIDRangeProperty.ChromeleonSymbol);
                }
                else
                {
                    detectorRangeSymbol = SymbolHelper.GetSymbolPath(preflightArgs.Device.DetectorSymbols.TCDRangeProperty.ChromeleonSymbol);
                }

                var attnSymbol = SymbolHelper.GetSymbolPath(preflightArgs.Device.DetectorSymbols.AttenuationProperty.ChromeleonSymbol);
                // The three programs are merged into one timetable, which must assign both the
                // range symbol and the attenuation symbol.
                RulesHelper.CheckMergedTimetableHaveAllPropertiesAssigned(preflightArgs, new[] { MethodParametersId.FIDDetectorProgram, MethodParametersId.TCDDetectorProgram, MethodParametersId.DetectorAnalogOutAttenuationProgram }, new[] { detectorRangeSymbol, attnSymbol });
            }
        }

        public static void CheckDetectorFilamentTemperature(PreflightArgument preflightArgs)
        {
            double temparatureLimit;
            string stringValue;
            // Uses the last value assigned to each property. If either property is never assigned,
            // or its value cannot be read as a double, nothing is checked. For example, a limit of
            // 300 and a temperature of 350 raise an error that cites 300.
            if (RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<double>("FilamentTemperatureLimit",
                preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>(), out temparatureLimit, out stringValue))
            {
                double temparature;
                if (RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<double>("FilamentTemperature",
                    preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>(), out temparature, out stringValue))
                {
                    if (temparature > temparatureLimit)
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error,
                            AuditMessageResources.FilamentTemperatureCannotBeSetToAValueGreaterThanXWhenFilamentTemperatureLimitIsSetToX, temparatureLimit);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns true only when both the AcqOn count and the AcqOff count are zero. The step
        /// sequence is enumerated once for each name.
        /// </summary>
        private static bool NotContainsAcqOnAcqoff(System.Collections.Generic.IEnumerable<Dionex.Chromeleon.Symbols.ICommandStep> commandSteps)
        {
            return
                commandSteps.Where(step => RulesHelper.GetSymbolFromStep(step).Name == "AcqOn").Count() == 0 &&
                commandSteps.Where(step => RulesHelper.GetSymbolFromStep(step).Name == "AcqOff").Count() == 0;
        }
    }
}
