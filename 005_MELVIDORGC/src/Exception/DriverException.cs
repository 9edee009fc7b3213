using System;

namespace MELVIDOR.GC.Exception
{
    /// <summary>
    /// Defines an exception which is thrown when the driver refuses an operation, e.g. a
    /// configuration that differs from the instrument's.
    /// </summary>
    [Serializable]
    public class DriverException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="localizedMessage">The exception message.</param>
        /// <param name="invariantMessage">The exception message, invariant.</param>
        public DriverException(string localizedMessage, string invariantMessage)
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
