/*
 * Collects the parameters for one point in time. On Consolidate, it keeps only the last value for
 * each symbol, then appends each description default whose symbol the step still lacks.
 */
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace MELVIDOR.GC.Timetable
{
    public class GCTimetableStep<TStepParameter> where TStepParameter: BaseGCTimetableStepParameter
    {
        private List<TStepParameter> m_Parameters;

        public GCTimetableStep(double time)
        {
            Time = time;
            m_Parameters = new List<TStepParameter>();
        }

        public ReadOnlyCollection<TStepParameter> Parameters
        {
            get { return new ReadOnlyCollection<TStepParameter>(m_Parameters); }
        }

        public double Time { get; private set; }

        public void Consolidate(GCTimetableDescription timetableDescription)
        {
            RemoveDuplicates();
            foreach (var defaultParameter in timetableDescription.DefaultParametersPerStep)
            {
                if (!(m_Parameters.Any(x => x.SymbolName == defaultParameter.SymbolName)))
                {
                    // Each default must actually be a TStepParameter, or this cast throws. The
                    // same default instance is shared by every step it is added to.
                    m_Parameters.Add((TStepParameter)defaultParameter);
                }
            }
        }

        public void Add(TStepParameter parameter)
        {
            m_Parameters.Add(parameter);
        }

        /// <summary>
        /// For example, QL=1, X=5, QL=2 groups into QL [1, 2] and X [5], which gives QL=2, X=5.
        /// Symbols keep the order of their first appearance.
        /// </summary>
        private void RemoveDuplicates()
        {
            // Every new symbol (eg. QL) overrides the older values for that symbol
            m_Parameters = m_Parameters.GroupBy(x => x.SymbolName).Select(x => x.Last()).ToList();
        }
    }
}
