/*
 * Holds an integer instrument error code that is set by the constructor and only read afterwards.
 */
namespace RALVORA.Driver.Control.Errors
{
    class InstrumentError
    {
        public InstrumentError(int code)
        {
            Code = code;
        }

        public int Code
        {
            get;
            private set;
        }
    }
}
