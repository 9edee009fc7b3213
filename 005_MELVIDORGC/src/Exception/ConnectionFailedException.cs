using System;

namespace MELVIDOR.GC.Exception
{
    /// <summary>
    /// Defines an exception which is thrown when a part of the device is not connected.
    /// </summary>
    [Serializable]
    public class ConnectionFailedException : HardwareException
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="innerException">The exception that is the cause.</param>
        /// <param name="localizedMessage">The exception message.</param>
        /// <param name="invariantMessage">The exception message, invariant.</param>
        public ConnectionFailedException(System.Exception innerException, string localizedMessage, string invariantMessage)
            : base(innerException, localizedMessage, invariantMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="localizedMessage">The exception message.</param>
        /// <param name="invariantMessage">The exception message, invariant.</param>
        public ConnectionFailedException(string localizedMessage, string invariantMessage)
            : base(localizedMessage, invariantMessage)
        {
        }
    }
}
