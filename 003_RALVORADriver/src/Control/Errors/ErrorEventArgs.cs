using System;

namespace RALVORA.Driver.Control.Errors
{
    /// <summary>
    /// Argument of the Error event.
    /// </summary>
    internal class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Plain immutable carrier; values are stored as given, without checks.
        /// </summary>
        public ErrorEventArgs(int code, ErrorSeverity severity, string message)
        {
            Code = code;
            Severity = severity;
            Message = message;
        }

        /// <summary>
        /// Severity of the error.
        /// </summary>
        public ErrorSeverity Severity { get; private set; }

        /// <summary>
        /// Identifier of the error.
        /// </summary>
        public int Code { get; private set; }

        /// <summary>
        /// Message of the error.
        /// </summary>
        public string Message { get; private set; }

    }
}
