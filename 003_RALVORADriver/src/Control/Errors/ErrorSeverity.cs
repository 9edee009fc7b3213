namespace RALVORA.Driver.Control.Errors {
    /// <summary>
    /// Different kind of error severities
    /// </summary>
    internal enum ErrorSeverity : int {
        /// <summary>
        /// No Error
        /// </summary>
        NoError = 0,

        /// <summary>
        /// Almost a warning
        /// </summary>
        Soft = 1,
    
        /// <summary>
        /// The run must be stopped
        /// </summary>
        Fatal = 2,

        /// <summary>
        /// A code with no known severity
        /// </summary>
        Unknown = 3
    }
}
