using System;

namespace MELVIDOR.GC.Threading
{
    /// <summary>
    /// Event args raised in event OnException.
    /// </summary>
    public class OnExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="ex">Exception caught.</param>
        public OnExceptionEventArgs(System.Exception ex)
        {
            // The exception is stored as given; null is accepted.
            this.CaughtException = ex;
        }

        /// <summary>
        /// Gets the exception caught while processing the request.
        /// </summary>
        public System.Exception CaughtException { get; private set; }
    }
}
