namespace RALVORA.Driver.Preflight.Rules
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Dionex.Chromeleon;
    using Dionex.Chromeleon.Symbols;
    using MELVIDOR.GC.Math;
    using MELVIDOR.GC.Timetable;
    using RALVORA.Common;
    using RALVORA.Common.Hardware;
    using RALVORA.Driver.Hardware.Constants;
    using RALVORA.Driver.Preflight.Rules.SemanticChecks;
    using RALVORA.Driver.Symbols;
    using i18n = RALVORA.Common.i18n;

    /// <summary>
    /// RulesHelper
    /// </summary>
    internal static class RulesHelper
    {
        /// <summary>
        /// Checks the that retention time for the merged timetable have all mandatory parameters assigned
        /// </summary>
        /// <param name="preflightArgs">The preflights arguments.</param>
        /// <param name="timetableId">The timetable id.</param>
        /// <param name="mandatorySymbols">The mandatory symbols.</param>
        public static void CheckMergedTimetableHaveAllPropertiesAssigned(PreflightArgument preflightArgs, IEnumerable<int> timetableId, params string[] mandatorySymbols)
        {
            // Merge all existing timetable for all the IDs
            var timetablesToMerge = preflightArgs.TimetableManager.Timetables.Where(x => timetableId.Contains(x.TimetableProgramId));
            // The explicitly mandatory symbols come first; the per-step mandatory symbols of every
            // merged timetable are added, and duplicates are removed before building the
            // description.
            var mandatorySymbolList = new List<string>(mandatorySymbols);
            mandatorySymbolList.AddRange(timetablesToMerge.SelectMany(x => x.TimetableDescription.MandatorySymbolsPerStep));
            var description = new GCTimetableDescription(mandatorySymbolList.Distinct().ToArray());
            // The merged timetable holds all parameters of the selected timetables, placed at
            // their original step times.
            var timetable = RulesHelper.MergeTimetable(timetablesToMerge, description);

            GeneralSemanticCheckRules.CheckTimetableContainsAllMandatoryParameter(preflightArgs, timetable, AuditLevel.Error);
        }

        /// <summary>
        /// Merge timetable
        /// </summary>
        /// <param name="timetablesToMerge">The timetables to merge.</param>
        /// <param name="timetableDescription">Timetable description</param>
        /// <returns>Merged timetable</returns>
        public static GCTimetable MergeTimetable(IEnumerable<GCTimetable> timetablesToMerge, GCTimetableDescription timetableDescription)
        {
            // The merged result uses program id 0 and is only a temporary container for checking;
            // it is not one of the manager's timetables.
            var timetableToCheck = new GCTimetable(0, timetableDescription);

            foreach (var timetableToMerge in timetablesToMerge)
            {
                foreach (var step in timetableToMerge.Steps)
                {
                    // Create a copy of the parameters and add them at the step time
                    List<GCTimetableStepParameter> parametersToAdd = step.Parameters.ToList();
                    // Parameters from different timetables that share a time are added to the same
                    // time in the merged table, in input order.
                    parametersToAdd.ForEach(x => timetableToCheck.AddStepParameter(step.Time, x));
                }
            }

            return timetableToCheck;
        }

        /// <summary>
        /// Checks if the given timetable step is set to 0 minutes -> Publishes an error audit message
        /// </summary>
        /// <param name="preflightArgs">Preflights argument object</param>
        /// <param name="step">Current step</param>
        /// <param name="deviceName">Device name</param>
        public static void CheckStepTimeIsNotZero(PreflightArgument preflightArgs, GCTimetableStep<GCTimetableStepParameter> step, string deviceName)
        {
            // Compared with a 1e-07 minute tolerance, so a time such as 0.00000005 min also counts
            // as zero.
            if (MathHelper.Compare(0d, step.Time, MathHelper.Epsilon) == 0)
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, i18n.AuditMessageResources.XCannotBeSetAtTime0min, deviceName);
            }
        }

        /// <summary>
        /// Gets the symbol of a given object
        /// </summary>
        /// <param name="step">Process step</param>
        /// <returns>ISymbol object</returns>
        public static ISymbol GetSymbolFromStep(IProgramStep step)
        {
            var propertyAssignmentStep = step as IPropertyAssignmentStep;
            if (propertyAssignmentStep != null)
            {
                return propertyAssignmentStep.Property;
            }

            var commandStep = step as ICommandStep;
            if (commandStep != null)
            {
                return commandStep.Command;
            }

            var rampStep = step as IRampStep;
            if (rampStep != null)
            {
                // A ramp is identified by the property of its start value.
                return rampStep.StartValue.Property;
            }

            // Null means the step is none of the three handled kinds; callers that pass the symbol
            // on to name matching must filter these out first.
            return null;
        }

        /// <summary>
        /// Checks the process step custom data object.
        /// </summary>
        /// <typeparam name="T">Custom data object to be checked</typeparam>
        /// <param name="step">Process step</param>
        /// <returns>True if it is a class instance compatible to the given type</returns>
        public static T GetHardwareParameterFromProgramStep<T>(IProgramStep step) where T : class, Symbols.Wrapper.IHardwareParameter
        {
            var symbol = GetSymbolFromStep(step);
            if (symbol != null)
            {
                return symbol.CustomData as T;
            }

            return null;
        }

        /// <summary>
        /// Get the symbol path from a step
        /// </summary>
        /// <param name="step">Process step</param>
        /// <returns>Symbol path</returns>
        public static string GetPropertyPathOrCommandPathFromStep(IProgramStep step)
        {
            var symbol = GetSymbolFromStep(step);
            if (symbol != null)
            {
                return RulesHelper.GetSymbolPath(symbol);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the the path of a given symbol
        /// </summary>
        /// <param name="symbol">Symbol</param>
        /// <returns>Symbol path</returns>
        public static string GetSymbolPath(ISymbol symbol)
        {
            string symbolPath = symbol.Name;
            if (symbol.Owner != null)
            {
                // Builds the full dotted path recursively from the outermost owner, for example
                // "GC.Oven.Temperature" for a symbol named Temperature owned by Oven, which is
                // owned by GC.
                symbolPath = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", GetSymbolPath(symbol.Owner), symbolPath);
            }

            return symbolPath;
        }

        /// <summary>
        /// Gets the steps after inject for the GC.
        /// </summary>
        /// <param name="programSteps">the dionex ProgramSteps</param>
        /// <returns>Program steps</returns>
        public static IEnumerable<IProgramStep> GetStepsAfterInject(IEnumerable<IProgramStep> programSteps)
        {
            // The Inject step itself is kept as the first element of the result. If the program
            // has no Inject command, the result is empty.
            return programSteps.OfType<IProgramStep>().SkipWhile(x => !IsStepSpecificCommand(x, "Inject"));
        }

        /// <summary>
        /// Gets the steps before the inject command for GC
        /// </summary>
        /// <param name="programSteps">The dionex program steps.</param>
        /// <returns>Program steps</returns>
        public static IEnumerable<IProgramStep> GetStepsBeforeInject(IEnumerable<IProgramStep> programSteps)
        {
            // The Inject step is not included. If there is no Inject command, every step is
            // returned.
            return programSteps.OfType<IProgramStep>().TakeWhile(x => !IsStepSpecificCommand(x, "Inject"));
        }

        /// <summary>
        /// Gets the steps after initialization.
        /// </summary>
        /// <param name="programSteps">The program steps.</param>
        /// <returns>Program steps</returns>
        public static IEnumerable<IProgramStep> GetStepsAfterInitialization(IProgramSteps programSteps)
        {
            // Initialization ends at the first Running broadcast, Inject command or sync step,
            // whichever comes first. The marker step itself is then dropped by Skip(1), so the
            // result starts with the step after it. If no marker exists, the result is empty.
            IEnumerable<IProgramStep> stepsAfterInitialization = programSteps.OfType<IProgramStep>().SkipWhile(
                x => !IsStepSpecificBroadCast(x, Broadcast.Running)
                && !IsStepSpecificCommand(x, "Inject")
                && !(x is ISyncStep));

            return stepsAfterInitialization.Skip(1);
        }

        /// <summary>
        /// Gets the property assignment value.
        /// </summary>
        /// <typeparam name="T">Type of the value to be returned</typeparam>
        /// <param name="step">Step to get the property from</param>
        /// <param name="value">Value of type T assigned in the property assignment step</param>
        /// <param name="stringValue">The string value</param>
        /// <returns>A boolean which indicates if a value could be got from the property assignment step</returns>
        public static bool GetAssignedValueFromPropertyAssignmentStep<T>(IPropertyAssignmentStep step, out T value, out string stringValue)
        {
            // Outputs are reset first so that a false result always leaves default(T) and an empty
            // string.
            value = default(T);
            stringValue = string.Empty;

            if (step != null)
            {
                IDoublePropertyValue doublePropertyValue = step.Value as IDoublePropertyValue;
                if (IsDoublePropertyValueValid(doublePropertyValue))
                {
                    IDoubleProperty doubleProperty = doublePropertyValue.Property as IDoubleProperty;
                    stringValue = SymbolHelper.DoubleValueToString(doubleProperty, doublePropertyValue.Value.Value);
                    // Convert.ChangeType with the invariant culture throws if the double cannot be
                    // converted to T, for example to an enum.
                    value = (T)Convert.ChangeType(doublePropertyValue.Value.Value, typeof(T), CultureInfo.InvariantCulture);
                    return true;
                }

                IIntPropertyValue intPropertyValue = step.Value as IIntPropertyValue;
                if (IsIntPropertyValueValid(intPropertyValue))
                {
                    IIntProperty intProperty = intPropertyValue.Property as IIntProperty;
                    stringValue = SymbolHelper.IntValueToString(intProperty, intPropertyValue.Value.Value);
                    // Enums need a boxing cast because Convert.ChangeType cannot produce an enum
                    // type.
                    if (typeof(T).IsEnum)
                    {
                        value = (T)(object)intPropertyValue.Value.Value;
                    }
                    else
                    {
                        value = (T)Convert.ChangeType(intPropertyValue.Value.Value, typeof(T), CultureInfo.InvariantCulture);
                    }

                    return true;
                }

                IStringPropertyValue stringPropertyValue = step.Value as IStringPropertyValue;
                if (stringPropertyValue != null)
                {
                    stringValue = stringPropertyValue.Value;
                    // T must be string or object here; any other type throws InvalidCastException.
                    value = (T)(object)stringPropertyValue.Value;
                    return true;
                }
            }

            return false;
        }

        public static bool GetLastAssignedValueFromPropertyAssignmentSteps<T>(string symbolName, IEnumerable<IPropertyAssignmentStep> steps, out T value, out string stringValue)
        {
            // Only steps whose symbol resolves should be passed, since a null symbol throws in
            // name matching. If no step matches, the null step makes the result false.
            var propertyAssignmentStep = steps.LastOrDefault(s => SymbolHasExpectedName(GetSymbolFromStep(s), symbolName));
            return GetAssignedValueFromPropertyAssignmentStep(propertyAssignmentStep, out value, out stringValue);
        }

        /// <summary>
        /// Looks if the property value is an udc or a chromeleon formula
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A boolean which indicates if the value is an udc or a formular</returns>
        public static bool IsUdcOrFormula(IPropertyValue value)
        {
            IIntPropertyValue intvalue = value as IIntPropertyValue;
            if (intvalue != null)
            {
                // A missing int value means the assignment is computed at runtime from a UDC or
                // formula.
                if (!intvalue.Value.HasValue)
                {
                    return true;
                }
            }

            IDoublePropertyValue doublevalue = value as IDoublePropertyValue;
            if (doublevalue != null)
            {
                if (!doublevalue.Value.HasValue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check if a given step is the matching brodcast step
        /// </summary>
        /// <param name="step">step to check</param>
        /// <param name="broadcast">Broadcast to check</param>
        /// <returns>Returns true if the given step is a matching broadcast</returns>
        public static bool IsStepSpecificBroadCast(IProgramStep step, Broadcast broadcast)
        {
            var broadcastStep = step as IBroadcastStep;
            if (broadcastStep != null && broadcastStep.Broadcast == broadcast)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check if a given step declares a specific command
        /// </summary>
        /// <param name="step">step to check</param>
        /// <param name="commandName">Name of the command to check</param>
        /// <returns>Returns true if the command name for the given step matches the given name</returns>
        public static bool IsStepSpecificCommand(IProgramStep step, string commandName)
        {
            var commandStep = step as ICommandStep;
            // The command name comparison ignores case, unlike GetLastOccurrenceOfCommandStep and
            // the Inject exclusion, which compare names exactly.
            if (commandStep != null && string.Compare(commandStep.Command.Name, commandName, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check if the assignment is a ramped assignment
        /// </summary>
        /// <param name="step">step to check</param>
        /// <returns>returns true is the assignment step is a ramped step</returns>
        public static bool IsStepAssignmentRampedOrTimeProgramProperty(IPropertyAssignmentStep step)
        {
            var property = RulesHelper.GetHardwareParameterFromProgramStep<Symbols.Wrapper.IHardwareParameter>(step);
            if (property != null && property.IsRampOrTimeTable)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the last occurrence of a given property assignment
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="steps">Steps to search the property</param>
        /// <returns>Last occurrence of a property assignment step</returns>
        public static IPropertyAssignmentStep GetLastOccurrenceOfPropertyAssignment(string propertyName, IEnumerable<IPropertyAssignmentStep> steps)
        {
            return steps.LastOrDefault(step => SymbolHasExpectedName(step.Property, propertyName));
        }

        /// <summary>
        /// Returns the last occurrence of a command
        /// </summary>
        /// <param name="commandName">Name of the command</param>
        /// <param name="steps">Steps to search the command</param>
        /// <returns>Last occurrence of a command step</returns>
        public static ICommandStep GetLastOccurrenceOfCommandStep(string commandName, IEnumerable<ICommandStep> steps)
        {
            return steps.LastOrDefault(step => step.Command.Name == commandName);
        }

        /// <summary>
        /// Returns the property assignment for the given time
        /// </summary>
        /// <param name="propertyName">Name of the property to get the assignment on</param>
        /// <param name="steps">The steps to search</param>
        /// <param name="time">The time of the assignment</param>
        /// <returns>Property assignment step</returns>
        public static IPropertyAssignmentStep GetPropertyAssignmentAtTime(string propertyName, IEnumerable<IPropertyAssignmentStep> steps, double time)
        {
            return steps.LastOrDefault(
            step => SymbolHasExpectedName(step.Property, propertyName)
            && step.Retention.Minutes == time);
        }

        /// <summary>
        /// Returns the program step for the given time
        /// </summary>
        /// <param name="symbolName">Name of the symbol to get the assignment on</param>
        /// <param name="steps">The steps to search</param>
        /// <param name="time">The time of the assignment</param>
        /// <returns>Property assignment step</returns>
        public static IProgramStep GetProgramStepAtTime(string symbolName, IEnumerable<IProgramStep> steps, double time)
        {
            return steps.LastOrDefault(
                step => SymbolHasExpectedName(GetSymbolFromStep(step), symbolName) &&
                step.Retention.Minutes == time);
        }

        /// <summary>
        /// Get all assignment steps for a given property in a program
        /// </summary>
        /// <param name="programSteps">The steps to search</param>
        /// <param name="propertyNames">The names of the property to get the assignment on</param>
        /// <returns>Property assignment step</returns>
        public static IEnumerable<IPropertyAssignmentStep> GetAssignmentSteps(IEnumerable<IProgramStep> programSteps, params string[] propertyNames)
        {
            return from step in programSteps.OfType<IPropertyAssignmentStep>()
                   where SymbolHasOneOfExpectedNames(step.Property, propertyNames)
                   select step;
        }

        /// <summary>
        /// Get all program steps for a given property in a program
        /// </summary>
        /// <param name="programSteps">The steps to search</param>
        /// <param name="propertyNames">The names of the property to get the assignment on</param>
        /// <returns>Property assignment step</returns>
        public static IEnumerable<IProgramStep> GetProgramSteps(IEnumerable<IProgramStep> programSteps, params string[] propertyNames)
        {
            return from step in programSteps.OfType<IProgramStep>()
                   where GetSymbolFromStep(step) != null && SymbolHasOneOfExpectedNames(GetSymbolFromStep(step), propertyNames)
                   select step;
        }

        /// <summary>
        /// Get all command steps for a given set of command
        /// </summary>
        /// <param name="programSteps">The steps to search</param>
        /// <param name="commandNames">The names of the property to get the assignment on</param>
        /// <returns>Property assignment step</returns>
        public static IEnumerable<ICommandStep> GetCommandSteps(IEnumerable<IProgramStep> programSteps, params string[] commandNames)
        {
            return from step in programSteps.OfType<ICommandStep>()
                   where SymbolHasOneOfExpectedNames(step.Command, commandNames)
                   select step;
        }

        /// <summary>
        /// Gets the device containing symbol.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <returns>The symbol containing from the device</returns>
        public static IDevice GetDeviceContainingSymbol(ISymbol symbol)
        {
            if (symbol != null)
            {
                var parentDevice = symbol.Owner as IDevice;
                // IO boards are skipped as owners so that symbols on a board are attributed to the
                // enclosing device further up the owner chain.
                if (parentDevice != null && parentDevice.Type != SymbolType.IoBoard)
                {
                    return parentDevice;
                }

                if (symbol.Owner != null)
                {
                    // Walks up the owner chain until a non-IO-board device is found; null is
                    // returned when none exists.
                    return GetDeviceContainingSymbol(symbol.Owner);
                }
            }

            return null;
        }

        /// <summary>
        /// Checks the activable property assignments.
        /// </summary>
        /// <typeparam name="T">Type of the value assigned</typeparam>
        /// <param name="preflightArgs">The preflight arguments.</param>
        /// <param name="controlSymbolName">Name of the symbol 'parent'</param>
        /// <param name="steps">The steps.</param>
        /// <param name="activeCondition">The active condition.</param>
        public static void CheckActivablePropertyAssignments<T>(PreflightArgument preflightArgs, string controlSymbolName, IEnumerable<IProgramStep> steps, Func<T, bool> activeCondition)
        {
            T value;
            string stringValue;
            bool isSet = GetLastAssignedValueFromPropertyAssignmentSteps<T>(controlSymbolName, steps.OfType<IPropertyAssignmentStep>(), out value, out stringValue);
            // A missing controller assignment and one whose last value fails the condition are
            // both treated as inactive, and every other step in the group is reported. Only the
            // last assignment of the controller counts, regardless of its time.
            if (!isSet || !activeCondition(value))
            {
                foreach (var step in GetAllStepsExcept(controlSymbolName, steps))
                {
                    // The two messages differ only in whether the controller's string value can be
                    // shown.
                    if (!isSet)
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, i18n.AuditMessageResources.FoundAssignmentForNButControllerIsNotDefined, GetPropertyPathOrCommandPathFromStep(step), controlSymbolName);
                    }
                    else
                    {
                        preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, i18n.AuditMessageResources.FoundAssignmentForNButControllerIsSetToM, GetPropertyPathOrCommandPathFromStep(step), controlSymbolName, stringValue);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the activable property assignments by time.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        /// <param name="controlSymbolName">Name of the symbol 'parent'</param>
        /// <param name="steps">The steps.</param>
        public static void CheckActivablePropertyAssignmentsByTime(PreflightArgument preflightArgs, string controlSymbolName, IEnumerable<IProgramStep> steps)
        {
            var controlledSteps = GetAllStepsExcept(controlSymbolName, steps);

            foreach (var step in controlledSteps)
            {
                // The controller must be assigned at exactly the same retention time as the
                // controlled step and switched on there; an earlier "on" does not carry over.
                if (!IsBooleanControllerOn(GetPropertyAssignmentAtTime(controlSymbolName, steps.OfType<IPropertyAssignmentStep>(), step.Retention.Minutes)))
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, i18n.AuditMessageResources.FoundAssignmentForXButIsSwitchedOffOrNotDefinedAtTheSameTimeStepInstrumentMethodMightNotWorkAsAxpected, GetPropertyPathOrCommandPathFromStep(step), controlSymbolName);
                }
            }
        }

        /// <summary>
        /// Checks the all properties assigned when controller is on by device and time.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        /// <param name="controlSymbolName">Name of the symbol 'parent'</param>
        /// <param name="controlledSymbolNames">The controlled symbol names.</param>
        public static void CheckAllPropertiesAssignedWhenControllerIsOnByDeviceAndTime(PreflightArgument preflightArgs, string controlSymbolName, params string[] controlledSymbolNames)
        {
            var allSymbols = new List<string>(controlledSymbolNames);
            allSymbols.Add(controlSymbolName);

            // Grouping by device lets each instrument's controller be checked only against its own
            // assignments, so two identical modules on different devices do not satisfy each
            // other.
            var groupedByDevice = GetPropertyAssignmentGroupedByDevice(preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>(), allSymbols.ToArray());

            foreach (var device in groupedByDevice)
            {
                CheckAllPropertiesAssignedWhenControllerIsOnByTime(preflightArgs, controlSymbolName, device, controlledSymbolNames);
            }
        }

        /// <summary>
        /// Checks the activable property assignments by device and time.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        /// <param name="controlSymbolName">Name of the symbol 'parent'</param>
        /// <param name="controlledSymbolNames">The controlled symbol names.</param>
        public static void CheckActivablePropertyAssignmentsByDeviceAndTime(PreflightArgument preflightArgs, string controlSymbolName, params string[] controlledSymbolNames)
        {
            var allSymbols = new List<string>(controlledSymbolNames);
            allSymbols.Add(controlSymbolName);

            var groupedByDevice = GetPropertyAssignmentGroupedByDevice(preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>(), allSymbols.ToArray());

            foreach (var device in groupedByDevice)
            {
                CheckActivablePropertyAssignmentsByTime(preflightArgs, controlSymbolName, device);
            }
        }

        /// <summary>
        /// Checks all assigned properties when controller is on by a specific time.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        /// <param name="controlSymbolName">The control symbol name (On/Off symbol).</param>
        /// <param name="steps">The steps to iterate on.</param>
        /// <param name="controlledSymbolNames">The controlled symbol names.</param>
        public static void CheckAllPropertiesAssignedWhenControllerIsOnByTime(PreflightArgument preflightArgs, string controlSymbolName, IEnumerable<IProgramStep> steps, params string[] controlledSymbolNames)
        {
            var controlPropertyAssignments = from step in steps.OfType<IPropertyAssignmentStep>()
                                             where SymbolHasExpectedName(GetSymbolFromStep(step), controlSymbolName)
                                             select step;

            foreach (var controlStep in controlPropertyAssignments)
            {
                if (IsBooleanControllerOn(controlStep))
                {
                    foreach (var controlledSymbolName in controlledSymbolNames)
                    {
                        // Each "on" assignment of the controller needs every controlled symbol
                        // assigned at the identical retention time, compared with exact double
                        // equality.
                        if (GetProgramStepAtTime(controlledSymbolName, steps, controlStep.Retention.Minutes) == null)
                        {
                            preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, i18n.AuditMessageResources.XIsSetToOnButNoAssignmentWasFoundForZAtTheSameTimeStep, GetPropertyPathOrCommandPathFromStep(controlStep), controlledSymbolName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the activable property assignments by device, setting on evaluation to 1.
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        /// <param name="controlSymbolName">Name of the symbol 'parent'</param>
        /// <param name="controlledSymbolNames">The controlled symbol names.</param>
        public static void CheckActivablePropertyAssignmentsByDevice(PreflightArgument preflightArgs, string controlSymbolName, params string[] controlledSymbolNames)
        {
            // Integer 1 is treated as the "on" value of an on/off controller.
            CheckActivablePropertyAssignmentsByDevice<int>(preflightArgs, controlSymbolName, v => v == (int)OnOffController.On, controlledSymbolNames);
        }

        public static void CheckActivablePropertyAssignmentsByDevice<T>(PreflightArgument preflightArgs, string controlSymbolName, Func<T, bool> activeCondition, params string[] controlledSymbolNames)
        {
            var allSymbols = new List<string>(controlledSymbolNames);
            allSymbols.Add(controlSymbolName);

            var groupedByDevice = GetPropertyAssignmentGroupedByDevice(preflightArgs.RunContext.ProgramSteps.OfType<IProgramStep>(), allSymbols.ToArray());

            foreach (var device in groupedByDevice)
            {
                CheckActivablePropertyAssignments(preflightArgs, controlSymbolName, device, activeCondition);
            }
        }

        /// <summary>
        /// Groups the property assignments by device.
        /// </summary>
        /// <param name="steps">The steps.</param>
        /// <param name="allSymbols">All symbols.</param>
        /// <returns>Grouping of assignment steps based on device</returns>
        public static IEnumerable<IGrouping<IDevice, IProgramStep>> GetPropertyAssignmentGroupedByDevice(IEnumerable<IProgramStep> steps, params string[] allSymbols)
        {
            var assignmentsAndCommands = GetProgramSteps(steps, allSymbols).ToArray();
            // An empty input yields no groups, so the callers' loops simply do nothing.
            if (assignmentsAndCommands.Count() > 0)
            {
                // Symbols without an owning device fall into a single group keyed by null.
                return assignmentsAndCommands.GroupBy(step => RulesHelper.GetDeviceContainingSymbol(GetSymbolFromStep(step)));
            }

            return Enumerable.Empty<IGrouping<IDevice, IProgramStep>>();
        }

        /// <summary>
        /// Gets all command, ramp and property steps after GC init command.
        /// </summary>
        /// <param name="programSteps">steps to investigate</param>
        /// <param name="excludeInjectCommand">if set to <c>true</c> exclude inject command from the result.</param>
        /// <returns>command, ramp and property steps after GC init command</returns>
        public static IEnumerable<IProgramStep> GetAllCommandRampAndPropertyStepsAfterInitialization(IProgramSteps programSteps, bool excludeInjectCommand)
        {
            var stepsAfterInit = RulesHelper.GetStepsAfterInitialization(programSteps);

            var commands = stepsAfterInit.OfType<ICommandStep>();
            var assignments = stepsAfterInit.OfType<IPropertyAssignmentStep>();
            var ramps = stepsAfterInit.OfType<IRampStep>();

            if (excludeInjectCommand)
            {
                // Case-sensitive here, so a command named "inject" would be kept.
                commands = commands.Where(step => step.Command.Name != "Inject");
            }

            // The result is ordered by step kind: commands, then assignments, then ramps. Original
            // program order is only kept within each kind.
            return commands.Cast<IProgramStep>().Concat(assignments.Cast<IProgramStep>()).Concat(ramps.Cast<IProgramStep>());
        }

        /// <summary>
        /// Check if the controller step is on
        /// </summary>
        /// <typeparam name="T">Type of the value assigned</typeparam>
        /// <param name="step">The step to check.</param>
        /// <param name="activeCondition">The active condition.</param>
        /// <returns>True if controller is on</returns>
        public static bool IsControllerOn<T>(IPropertyAssignmentStep step, Func<T, bool> activeCondition)
        {
            T value;
            string stringValue;
            bool hasValue = GetAssignedValueFromPropertyAssignmentStep<T>(step, out value, out stringValue);
            return hasValue && activeCondition(value);
        }

        /// <summary>
        /// Check if the controller step is an on/off controller
        /// </summary>
        /// <param name="step">The step to check.</param>
        /// <returns>True if controller is on</returns>
        public static bool IsBooleanControllerOn(IPropertyAssignmentStep step)
        {
            // Value 1 means on; a missing, formula or UDC value counts as off, because
            // GetAssignedValueFromPropertyAssignmentStep returns false for a value without
            // content.
            return IsControllerOn<int>(step, v => v == (int)OnOffController.On);
        }

        /// <summary>
        /// Check that only one of the given properties is assigned
        /// </summary>
        /// <param name="preflightArgs">The preflight arguments.</param>
        /// <param name="assignments">The assignments.</param>
        /// <param name="symbols">The symbols.</param>
        public static void CheckOnlyOnePropertyIsAssigned(PreflightArgument preflightArgs, IEnumerable<IProgramStep> assignments, params string[] symbols)
        {
            IEnumerable<IPropertyAssignmentStep> assignmentsStep = GetAssignmentSteps(assignments, symbols);
            // Distinct properties are counted, so repeated assignments of one symbol do not
            // trigger the error; only the first two distinct properties are named.
            IEnumerable<IProperty> properties = assignmentsStep.Select(x => x.Property).Distinct();

            if (properties.Count() > 1)
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, i18n.AuditMessageResources.AssignmentOfXIsNotAllowedIfXIsAssignedInTheSameMethod, GetSymbolPath(properties.ElementAt(0)), GetSymbolPath(properties.ElementAt(1)));
            }
        }

        /// <summary>
        /// Does the time table contains too many steps?.
        /// </summary>
        /// <param name="preflightArgs">The preflights arguments.</param>
        /// <param name="timeTableProgramId">The time table program id.</param>
        /// <param name="maximumSteps">The maximum steps.</param>
        /// <returns>True if there is too many steps in table</returns>
        public static bool DoesTimetableContainsTooManySteps(PreflightArgument preflightArgs, int timeTableProgramId, int maximumSteps)
        {
            GCTimetable timeTable = preflightArgs.TimetableManager.Timetables.FirstOrDefault(t => t.TimetableProgramId == timeTableProgramId);
            // A timetable id that is not present is treated as not exceeding the limit.
            return timeTable != null && timeTable.Steps.Count > maximumSteps;
        }

        /// <summary>
        /// Gets all steps for a device.
        /// </summary>
        /// <param name="parentDevice">The parent device.</param>
        /// <param name="programSteps">The chromeleon program steps.</param>
        /// <returns>The program steps for the device</returns>
        public static IEnumerable<IProgramStep> GetAllStepsForADevice(IDevice parentDevice, IProgramSteps programSteps)
        {
            IEnumerable<IProgramStep> steps = from step in programSteps.OfType<IProgramStep>()
                                              where RulesHelper.GetDeviceContainingSymbol(RulesHelper.GetSymbolFromStep(step)) == parentDevice
                                              select step;

            IEnumerable<IProgramStep> deviceCommand = from step in steps.OfType<ICommandStep>() select step as IProgramStep;
            IEnumerable<IProgramStep> devicePropertyAssignment = from step in steps.OfType<IPropertyAssignmentStep>() select step as IProgramStep;
            IEnumerable<IProgramStep> rampStep = from step in steps.OfType<IRampStep>() select step as IProgramStep;

            // Like the initialization variant, the result is grouped by step kind rather than in
            // program order.
            return deviceCommand.Concat(devicePropertyAssignment).Concat(rampStep);
        }

        public static bool UpdateValueFromScript<T, SymbolT>(Symbols.Wrapper.BaseProperty<SymbolT> property, IEnumerable<IPropertyAssignmentStep> steps, ref T value) where T : IConvertible where SymbolT : IProperty
        {
            if (property != null)
            {
                // Reference comparison against the wrapped symbol; the last matching step in the
                // script wins.
                IPropertyAssignmentStep propertyAssignmentStep = steps.LastOrDefault(x => (object)x.Property == (object)property.ChromeleonSymbol);
                if (propertyAssignmentStep != null)
                {
                    string stringValue;
                    // The conversion result is not checked, so a formula value resets value to
                    // default(T) while still returning true.
                    GetAssignedValueFromPropertyAssignmentStep<T>(propertyAssignmentStep, out value, out stringValue);

                    return true;
                }
            }

            return false;
        }

        public static bool GetValueFromScriptOrCurrentSymbolValue<T, SymbolT>(Symbols.Wrapper.BaseProperty<SymbolT> property, IEnumerable<IPropertyAssignmentStep> steps, ref T value) where T : IConvertible where SymbolT : IProperty
        {
            if (property == null)
            {
                return false;
            }

            bool hasValue = false;

            // The current instrument value seeds the result before the script is consulted.
            if (property.ChromeleonSymbol.HasValue())
            {
                value = property.ChromeleonSymbol.Value<T>();
                hasValue = true;
            }

            // A script assignment overrides the current symbol value; the current value is only
            // the fallback when the script does not assign the property.
            hasValue = UpdateValueFromScript(property, steps, ref value) ? true : hasValue;

            return hasValue;
        }

        /// <summary>
        /// Look if the symbol from the step has the expected name
        /// </summary>
        /// <param name="symbol">The chromeleon symbol</param>
        /// <param name="expectedName">Expected name</param>
        /// <returns>Returns true if the names match</returns>
        private static bool SymbolHasExpectedName(ISymbol symbol, string expectedName)
        {
            // The symbol must not be null; steps whose symbol cannot be resolved will throw here.
            // A bare name matches on the symbol name alone, and a dotted name of exactly two parts
            // matches on owner and symbol, so "Owner.Name" does not match deeper paths.
            if (symbol.Name == expectedName)
            {
                return true;
            }

            string[] paths = expectedName.Split('.');
            if (paths.Length == 2 && symbol.Owner != null)
            {
                if (paths[1] == symbol.Name && paths[0] == symbol.Owner.Name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Look if one of the symbol is the step is contained in the expected names
        /// </summary>
        /// <param name="symbol">The chromeleon step</param>
        /// <param name="expectedNames">Expected names</param>
        /// <returns>Returns true if fthe step as the given name</returns>
        private static bool SymbolHasOneOfExpectedNames(ISymbol symbol, params string[] expectedNames)
        {
            // Expected names may be bare or "Owner.Name" paths; only the direct owner is checked,
            // never grandparents. Symbol must not be null.
            if (expectedNames.Contains(symbol.Name))
            {
                return true;
            }

            if (symbol.Owner != null)
            {
                var symbolPath = SymbolHelper.Path(symbol.Owner.Name, symbol.Name);
                return expectedNames.Contains(symbolPath);
            }

            return false;
        }

        /// <summary>
        /// Gets all the steps except the one containing the given value
        /// </summary>
        /// <param name="excludedSymbolName">The Excluded Symbol Name.</param>
        /// <param name="steps">The steps.</param>
        /// <returns>An array of steps</returns>
        private static IProgramStep[] GetAllStepsExcept(string excludedSymbolName, IEnumerable<IProgramStep> steps)
        {
            // Callers pass only steps with a resolvable symbol; a step with a null symbol would
            // throw in SymbolHasExpectedName. The array is materialized so repeated enumeration
            // does not re-run the name matching.
            return steps
                .Where(step => !SymbolHasExpectedName(GetSymbolFromStep(step), excludedSymbolName))
                .ToArray();
        }

        /// <summary>
        /// Determines whether [is int property value valid] [the specified int property value].
        /// </summary>
        /// <param name="intPropertyValue">The int property value.</param>
        /// <returns>boolean which indicates if the int property is valid</returns>
        private static bool IsIntPropertyValueValid(IIntPropertyValue intPropertyValue)
        {
            if (intPropertyValue != null)
            {
                return intPropertyValue.Value.HasValue;
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is double property value valid] [the specified double property value].
        /// </summary>
        /// <param name="doublePropertyValue">The double property value.</param>
        /// <returns>boolean which indicates if the double property is valid</returns>
        private static bool IsDoublePropertyValueValid(IDoublePropertyValue doublePropertyValue)
        {
            if (doublePropertyValue != null)
            {
                return doublePropertyValue.Value.HasValue;
            }

            return false;
        }
    }
}
