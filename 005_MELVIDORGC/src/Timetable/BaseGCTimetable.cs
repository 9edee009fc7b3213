/*
 * Groups step parameters into GCTimetableStep objects keyed by their time, creating a step the
 * first time a time is seen. Consolidate then has each step keep one value per symbol and fill in
 * the description's default parameters. Steps stay in the order they were created, not sorted by
 * time.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace MELVIDOR.GC.Timetable
{
    public class BaseGCTimetable<TStepParameter> where TStepParameter : BaseGCTimetableStepParameter
    {
        private readonly List<GCTimetableStep<TStepParameter>> m_TimetableSteps;

        public BaseGCTimetable(GCTimetableDescription description)
        {
            m_TimetableSteps = new List<GCTimetableStep<TStepParameter>>();
            TimetableDescription = description;
        }

        public GCTimetableDescription TimetableDescription { get; private set; }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Needed to make code shared between 2 GCs")]
        public ReadOnlyCollection<GCTimetableStep<TStepParameter>> Steps
        {
            // Each call builds a new read-only wrapper over the live list, not a copy.
            get { return new ReadOnlyCollection<GCTimetableStep<TStepParameter>>(m_TimetableSteps); }
        }

        public void AddStepParameter(double time, TStepParameter parameter)
        {
            // Times within 0.001 of zero snap to exactly 0, so -0.0004 and 0.0002 share one step.
            // All other times must match exactly to share a step.
            if (time > -0.001 && time < 0.001) time = 0;

            // Find the step
            if (!m_TimetableSteps.Any(x => x.Time == time))
                AddNewStep(time);

            // Always finds a step, because one was just added if none matched.
            var step = m_TimetableSteps.First(x => x.Time == time);
            step.Add(parameter);
        }

        public void Consolidate()
        {
            Steps.ToList().ForEach(x => x.Consolidate(TimetableDescription));
        }

        private void AddNewStep(double time)
        {
            var step = new GCTimetableStep<TStepParameter>(time);
            m_TimetableSteps.Add(step);
        }
    }
}
