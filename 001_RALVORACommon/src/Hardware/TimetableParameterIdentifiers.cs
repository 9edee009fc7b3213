/*
 * Groups a timetable program id with the ids of its time, initial value and value parameters, all
 * set once by the constructor.
 */
namespace RALVORA.Common.Hardware
{
    public class TimetableParameterIdentifiers
    {
        /// <summary>
        /// All four arguments are int, so their order must match the parameter list. No value is
        /// validated.
        /// </summary>
        public TimetableParameterIdentifiers(int programId, int timeParameterId, int initialValueParameterId, int valueParameterId)
        {
            ProgramId = programId;
            TimeParameterId = timeParameterId;
            InitialValueParameterId = initialValueParameterId;
            ValueParameterId = valueParameterId;
        }

        public int ProgramId { get; private set; }

        public int TimeParameterId { get; private set; }
        public int InitialValueParameterId { get; private set; }
        public int ValueParameterId { get; private set; }
    }
}
