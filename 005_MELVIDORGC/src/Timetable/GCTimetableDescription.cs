/*
 * Holds the symbol names required for every timetable step and the default parameters each step
 * receives when consolidated. Both lists are copied from the constructor arguments and can grow
 * afterwards through the Add methods.
 */
using System;
using System.Collections.Generic;

namespace MELVIDOR.GC.Timetable
{
    public class GCTimetableDescription
    {
        private readonly List<string> m_MandatorySymbolsPerStep;
        private readonly List<BaseGCTimetableStepParameter> m_DefaultParametersPerStep;

        public GCTimetableDescription(params string[] mandatorySymbolsPerStep)
        {
            // The params array is copied into a new list, so later changes to the caller's array
            // have no effect. Passing no names gives an empty list.
            m_MandatorySymbolsPerStep = new List<string>(mandatorySymbolsPerStep);
            m_DefaultParametersPerStep = new List<BaseGCTimetableStepParameter>();
        }

        public GCTimetableDescription(IEnumerable<BaseGCTimetableStepParameter> defaultParametersPerStep, params string[] mandatorySymbolsPerStep)
        {
            m_MandatorySymbolsPerStep = new List<string>(mandatorySymbolsPerStep);
            m_DefaultParametersPerStep = new List<BaseGCTimetableStepParameter>(defaultParametersPerStep);
        }

        public void AddMandatorySymbol(string symbolName)
        {
            m_MandatorySymbolsPerStep.Add(symbolName);
        }

        public IEnumerable<string> MandatorySymbolsPerStep
        {
            // Exposes the live list, typed as IEnumerable so callers cannot add to it directly.
            get { return m_MandatorySymbolsPerStep; }
        }

        public IEnumerable<BaseGCTimetableStepParameter> DefaultParametersPerStep
        {
            get { return m_DefaultParametersPerStep; }
        }

        public void AddDefaultParameterPerStep(BaseGCTimetableStepParameter defaultParameter)
        {
            m_DefaultParametersPerStep.Add(defaultParameter);
        }
    }
}
