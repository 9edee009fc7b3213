/*
 * Groups a ramp program id with one integer id per ramp parameter: initial hold time, initial
 * value, hold time, rate and value. All values are set once in the constructor, and the private
 * setters block outside changes.
 */
namespace RALVORA.Common.Hardware
{
    public class RampParameterIdentifiers
    {
        /// <summary>
        /// Every argument is an int, so swapping two still compiles. Callers must follow the
        /// parameter order exactly, and nothing checks the ids for range or duplicates.
        /// </summary>
        public RampParameterIdentifiers(int programId, int initialHoldTimeParameterId, int initialValueParameterId, int holdTimeParameterId, int rateParameterId, int valueParameterId)
        {
            ProgramId = programId;
            InitialHoldTimeParameterId = initialHoldTimeParameterId;
            InitialValueParameterId = initialValueParameterId;
            HoldTimeParameterId = holdTimeParameterId;
            RateParameterId = rateParameterId;
            ValueParameterId = valueParameterId;
        }

        public int ProgramId { get; private set; }

        public int InitialHoldTimeParameterId { get; private set; }
        public int InitialValueParameterId { get; private set; }
        public int HoldTimeParameterId { get; private set; }
        public int RateParameterId { get; private set; }
        public int ValueParameterId { get; private set; }
    }
}
