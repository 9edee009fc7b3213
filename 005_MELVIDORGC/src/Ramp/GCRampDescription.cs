namespace MELVIDOR.GC.Ramp
{
    /// <summary>
    /// Defines the description for a single ramp.
    /// </summary>
    public class GCRampDescription
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="rateUnit">The rate unit.</param>
        /// <param name="rateMax">The maximum rate value.</param>
        /// <param name="rateMin">The minimum rate value.</param>
        public GCRampDescription(string rateUnit, double rateMax, double rateMin)
        {
            // No check is made that the minimum rate is at or below the maximum rate.
            this.RateUnit = rateUnit;
            this.RateMax = rateMax;
            this.RateMin = rateMin;
        }

        /// <summary>
        /// Gets the rate unit.
        /// </summary>
        public string RateUnit { get; private set; }

        /// <summary>
        /// Gets the maximum rate.
        /// </summary>
        public double RateMax { get; private set; }

        /// <summary>
        /// Gets the minimum rate.
        /// </summary>
        public double RateMin { get; private set; }
    }
}
