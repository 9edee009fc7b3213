namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// Describe the type of the parameter (corresponding to <see cref="ParameterPropertyType80T"/>)
    /// </summary>
    internal enum ParameterType : int {
        /// <summary>
        /// Parameter type == 0
        /// </summary>
        Integer = 0,

        /// <summary>
        /// Parameter type == 1
        /// </summary>
        Real = 1,

        /// <summary>
        /// Parameter type == 2
        /// </summary>
        Boolean = 2
    }
}
