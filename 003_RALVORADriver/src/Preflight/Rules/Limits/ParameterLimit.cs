namespace RALVORA.Driver.Preflight.Rules.Limits
{
    /// <summary>
    /// Defines the minimum and maximum limits of a parameter
    /// </summary>
    internal class ParameterLimit
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterLimit"/> class.
        /// </summary>
        /// <param name="min">The minimum limit.</param>
        /// <param name="max">The maximum limit.</param>
        /// <param name="precision">The precision.</param>
        public ParameterLimit(double min, double max, int precision)
        {
            // Min and Max share units with the values they are compared to; Precision is the
            // number of decimal places allowed.
            Min = min;
            Max = max;
            Precision = precision;
        }

        /// <summary>
        /// Gets or sets the minimum limit.
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// Gets or sets the maximum limit.
        /// </summary>
        public double Max { get; set; }

        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        public int Precision { get; set; }
    }
}
