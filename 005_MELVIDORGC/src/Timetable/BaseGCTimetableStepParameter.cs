/*
 * Pairs a symbol name with an untyped value, both set only in the constructor.
 */
using System;

namespace MELVIDOR.GC.Timetable
{
    public class BaseGCTimetableStepParameter
    {
        public BaseGCTimetableStepParameter(String symbolName, object value)
        {
            SymbolName = symbolName;
            Value = value;
        }

        public string SymbolName { get; private set; }

        public object Value { get; private set; }
    }
}
