/*
 * Holds a GC timetable tagged with a program id, plus its step parameters. Each step passes its
 * symbol's path (from SymbolHelper.GetSymbolPath) and its value to the base step. It also keeps
 * the parameter identifiers and the symbol itself.
 */
using MELVIDOR.GC.Timetable;
using RALVORA.Common.i18n;
using Dionex.Chromeleon.Symbols;

namespace RALVORA.Common.Hardware
{
    public class GCTimetable : BaseGCTimetable<GCTimetableStepParameter>
    {
         public GCTimetable(int timetableProgramId, GCTimetableDescription description)
             : base(description) 
         { 
             TimetableProgramId = timetableProgramId;
         }

        public int TimetableProgramId { get; private set; }
    }

    public class GCTimetableStepParameter : BaseGCTimetableStepParameter
    {
        public GCTimetableStepParameter(TimetableParameterIdentifiers parameterId, ISymbol symbol, object value)
            : base(SymbolHelper.GetSymbolPath(symbol), value)
        {
            ParameterId = parameterId;
            // The symbol object is kept as well as the path string that was handed to the base.
            ChromeleonSymbol = symbol;
        }

        public TimetableParameterIdentifiers ParameterId { get; private set; }
        public ISymbol ChromeleonSymbol { get; private set; }
    }
}
