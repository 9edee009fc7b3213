using System;

namespace MELVIDOR.GC.Threading
{
    /// <summary>
    /// Exception class used by dispatcher to deal with methods thrown inside the dispatcher thread.
    /// </summary>
    [Serializable]
    public sealed class DispatcherException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        /// <param name="innerException">Exception to store</param>
        public DispatcherException(System.Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
