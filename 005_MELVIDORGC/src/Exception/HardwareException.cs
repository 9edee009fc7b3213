using System;

namespace MELVIDOR.GC.Exception
{
    /// <summary>
    /// Defines an exception which is thrown when the instrument reports or causes an error.
    /// The message is localized; the invariant message is kept for the audit trail and the log.
    /// </summary>
    [Serializable]
    public class HardwareException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="innerException">The exception that is the cause.</param>
        /// <param name="localizedMessage">The exception message.</param>
        /// <param name="invariantMessage">The exception message, invariant.</param>
        public HardwareException(System.Exception innerException, string localizedMessage, string invariantMessage)
            : base(localizedMessage, innerException)
        {
            InvariantMessage = invariantMessage;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="localizedMessage">The exception message.</param>
        /// <param name="invariantMessage">The exception message, invariant.</param>
        public HardwareException(string localizedMessage, string invariantMessage)
            : base(localizedMessage)
        {
            InvariantMessage = invariantMessage;
        }

        /// <summary>
        /// The exception message, invariant.
        /// </summary>
        public string InvariantMessage { get; private set; }
    }
}
