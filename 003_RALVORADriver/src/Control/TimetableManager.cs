/*
 * Collects the timetable entries of a run program into one GCTimetable per program id, which the
 * flight controller sends along with the method. BuildAllTimetable walks the steps in order. Steps
 * that come before the first run-start-type broadcast get InitialTime, and later steps get their
 * retention in minutes. Property assignments and commands whose CustomData is a hardware parameter
 * with a timetable id go to type-specific handlers, which convert the value and append it to the
 * matching timetable, creating the timetable on first use. Builds only add entries, so the
 * dictionary must be cleared before each rebuild; Timetables hands out a snapshot.
 */
using System.Collections.Generic;
using System.Linq;
using RALVORA.Common.Hardware;
using System.Collections.ObjectModel;
using Dionex.Chromeleon.Symbols;
using RALVORA.Driver.Symbols.Wrapper;

namespace RALVORA.Driver.Control
{
    internal class TimetableManager
    {
        /// <summary>
        /// Keyed by TimetableParametersId.ProgramId with one timetable per key, so entries from
        /// different parameters that share a program id end up in the same timetable.
        /// </summary>
        private Dictionary<int, GCTimetable> m_TimetableDictionary;
        /// <summary>
        /// Retention time given to steps that precede the run-start broadcast, which keeps those
        /// initial settings apart from timed entries.
        /// </summary>
        public const double InitialTime = -1;
        /// <summary>
        /// Set to true at the start of each build and cleared at the first run-start-type
        /// broadcast; it never turns back to true during the same build.
        /// </summary>
        private bool m_IsInitialStep;

        public TimetableManager()
        {
            m_TimetableDictionary = new Dictionary<int, GCTimetable>();
        }

        /// <summary>
        /// Order matters: for steps [assign A, RunStart broadcast, assign B at 2.5 min], A is
        /// stamped -1 and B 2.5. The broadcast adds no entry because it is neither a property
        /// assignment nor a command. An empty sequence adds nothing.
        /// </summary>
        public void BuildAllTimetable(IEnumerable<IProgramStep> steps)
        {
            m_IsInitialStep = true;

            foreach (var step in steps)
            {
                if (IsBeginningOfRun(step))
                {
                    m_IsInitialStep = false;
                }

                // The flag is cleared before this line, so the triggering broadcast step already
                // carries its own retention time rather than InitialTime.
                var retentionTime = m_IsInitialStep ? InitialTime : step.Retention.Minutes;

                // Each handler returns without effect for steps not of its kind, so every step can
                // be offered to both.
                HandlePropertyStep(retentionTime, step);
                HandleCommandStep(retentionTime, step);
            }
        }

        /// <summary>
        /// Builds only ever add entries, so calling this first is what keeps timetables from an
        /// earlier run out of the next method.
        /// </summary>
        public void ClearAllTimeTable()
        {
            m_TimetableDictionary.Clear();
        }

        /// <summary>
        /// Only these four broadcasts mark the start of the run; any other broadcast, or any step
        /// that is not a broadcast, returns false.
        /// </summary>
        private static bool IsBeginningOfRun(IProgramStep step)
        {
            if (step is IBroadcastStep)
            {
                var broadcastStep = step as IBroadcastStep;
                if (broadcastStep.Broadcast == Broadcast.RunStart ||
                    broadcastStep.Broadcast == Broadcast.NeedRunVerification ||
                    broadcastStep.Broadcast == Broadcast.StartRuns ||
                    broadcastStep.Broadcast == Broadcast.EmergencyCommand)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A command counts only when its CustomData is a hardware parameter carrying a timetable
        /// id; all other commands stay out of the timetables.
        /// </summary>
        private void HandleCommandStep(double retentionTime, IProgramStep step)
        {
            var commandStep = step as ICommandStep;
            if (commandStep != null)
            {
                var hardwareParameter = commandStep.Command.CustomData as IHardwareParameter;
                if (hardwareParameter != null && hardwareParameter.TimetableParametersId != null)
                {
                    AddCommandStep(retentionTime, hardwareParameter);
                }
            }
        }

        /// <summary>
        /// Same filter as for commands: the property's CustomData must be a hardware parameter with
        /// a timetable id.
        /// </summary>
        private void HandlePropertyStep(double retentionTime, IProgramStep step)
        {
            var propertyAssignmentStep = step as IPropertyAssignmentStep;
            if (propertyAssignmentStep != null)
            {
                var hardwareParameter = propertyAssignmentStep.Property.CustomData as IHardwareParameter;
                if (hardwareParameter != null && hardwareParameter.TimetableParametersId != null)
                {
                    AddPropertyStep(retentionTime, propertyAssignmentStep, hardwareParameter);
                }
            }
        }

        /// <summary>
        /// Builds a fresh list on each read, so a collection already handed out is unaffected by
        /// later clears or builds; its order follows the dictionary's Values enumeration.
        /// </summary>
        public ReadOnlyCollection<GCTimetable> Timetables
        {
            get
            {
                return new ReadOnlyCollection<GCTimetable>(m_TimetableDictionary.Values.ToList());
            }
        }

        /// <summary>
        /// The timetable must exist first, because each handler indexes the dictionary directly.
        /// The double handler excludes EnumDoubleLegalValueProperty, so that type is converted by
        /// its own handler and not added twice.
        /// </summary>
        private void AddPropertyStep(double retentionTime, IPropertyAssignmentStep step, IHardwareParameter hardwareParameter)
        {
            CreateTimeTableIfNotExist(hardwareParameter.TimetableParametersId.ProgramId, hardwareParameter.TimetableDescription);
            HandleIntParameter(retentionTime, step, hardwareParameter);
            HandleDoubleParameter(retentionTime, step, hardwareParameter);
            HandleEnumDoubleLegalValuePropertyParameter(retentionTime, step, hardwareParameter);
        }

        /// <summary>
        /// The timetable is created even when the parameter is not a SimpleCommand, so an empty
        /// timetable can appear for that program id. A command entry stores the symbol with the
        /// value true.
        /// </summary>
        private void AddCommandStep(double retentionTime, IHardwareParameter hardwareParameter)
        {
            CreateTimeTableIfNotExist(hardwareParameter.TimetableParametersId.ProgramId, hardwareParameter.TimetableDescription);
            var simpleCommand = hardwareParameter as SimpleCommand;
            if (simpleCommand != null)
            {
                m_TimetableDictionary[hardwareParameter.TimetableParametersId.ProgramId].AddStepParameter(retentionTime,
                                                                                new GCTimetableStepParameter(
                                                                                hardwareParameter.TimetableParametersId,
                                                                                simpleCommand.ChromeleonSymbol,
                                                                                true));
            }
        }

        /// <summary>
        /// An assignment with no value adds nothing; a present value is converted through
        /// GetProtocolValue before it is stored.
        /// </summary>
        private void HandleIntParameter(double retentionTime, IPropertyAssignmentStep propertyAssignment, IHardwareParameter hardwareParameter)
        {
            if (hardwareParameter is IntProperty)
            {
                var intProperty = hardwareParameter as IntProperty;
                var value = (propertyAssignment.Value as IIntPropertyValue).Value;
                if (value.HasValue)
                {
                    m_TimetableDictionary[hardwareParameter.TimetableParametersId.ProgramId].AddStepParameter(retentionTime,
                                                                                    new GCTimetableStepParameter(
                                                                                    hardwareParameter.TimetableParametersId,
                                                                                    propertyAssignment.Property,
                                                                                    intProperty.GetProtocolValue(value)));
                }
            }
        }

        private void HandleDoubleParameter(double retentionTime, IPropertyAssignmentStep propertyAssignment, IHardwareParameter hardwareParameter)
        {
            // Plain doubles are stored unconverted. The enum-backed subclass is left to
            // HandleEnumDoubleLegalValuePropertyParameter so its value goes through
            // ToHardwareValue.
            if (hardwareParameter is DoubleProperty && !(hardwareParameter is EnumDoubleLegalValueProperty))
            {
                var value = (propertyAssignment.Value as IDoublePropertyValue);
                if (value.Value != null)
                {
                    m_TimetableDictionary[hardwareParameter.TimetableParametersId.ProgramId].AddStepParameter(retentionTime,
                                                                                new GCTimetableStepParameter(
                                                                                    hardwareParameter.TimetableParametersId,
                                                                                    propertyAssignment.Property,
                                                                                    value.Value.Value));
                }
            }
        }

        /// <summary>
        /// The user-facing double is mapped with ToHardwareValue before storing; an assignment with
        /// no value adds nothing.
        /// </summary>
        private void HandleEnumDoubleLegalValuePropertyParameter(double retentionTime, IPropertyAssignmentStep propertyAssignment, IHardwareParameter hardwareParameter)
        {
            if (hardwareParameter is EnumDoubleLegalValueProperty)
            {
                var property = hardwareParameter as EnumDoubleLegalValueProperty;
                var value = (propertyAssignment.Value as IDoublePropertyValue);
                if (value.Value != null)
                {
                    m_TimetableDictionary[hardwareParameter.TimetableParametersId.ProgramId].AddStepParameter(retentionTime,
                                                                                new GCTimetableStepParameter(
                                                                                    hardwareParameter.TimetableParametersId,
                                                                                    propertyAssignment.Property,
                                                                                    property.ToHardwareValue(value.Value.Value)));
                }
            }
        }

        /// <summary>
        /// The first description registered for a program id wins; later calls with the same id
        /// leave the existing timetable untouched.
        /// </summary>
        private void CreateTimeTableIfNotExist(int programId, MELVIDOR.GC.Timetable.GCTimetableDescription timetableDescription)
        {
            if (!m_TimetableDictionary.ContainsKey(programId))
            {
                m_TimetableDictionary.Add(programId, new GCTimetable(programId, timetableDescription));
            }
        }
    }
}
