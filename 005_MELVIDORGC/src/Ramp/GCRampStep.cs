using System;

namespace MELVIDOR.GC.Ramp
{
    /// <summary>
    /// The class represents one row of the ramp table.
    /// </summary>
    public class GCRampStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GCRampStep"/> class.
        /// </summary>
        /// <param name="time">The time value.</param>
        /// <param name="value">The value.</param>
        /// <param name="rate">The rate.</param>
        /// <param name="holdTime">The hold time.</param>
        /// <param name="valueToProtocolConverter">The value to protocol converter.</param>
        public GCRampStep(double time, double value, double rate, double holdTime, Func<double, double> valueToProtocolConverter)
        {
            // Time and HoldTime stay settable so the ramp builder can extend a row after it is
            // created.
            this.Time = time;
            this.Value = value;
            // The protocol value is computed once at construction and does not follow later
            // changes.
            this.HardwareValue = valueToProtocolConverter(value);
            this.Rate = rate;
            // The same converter is applied to the rate as to the value.
            this.HardwareRate = valueToProtocolConverter(rate);
            // The protocol values are not recomputed when HoldTime changes later.
            this.HoldTime = holdTime;
        }

        /// <summary>
        /// Gets or sets the time value.
        /// </summary>
        public double Time { get; set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public double Value { get; private set; }

        /// <summary>
        /// Gets the value to use for driver protocol.
        /// </summary>
        public double HardwareValue { get; private set; }

        /// <summary>
        /// Gets the Rate.
        /// </summary>
        public double Rate { get; private set; }

        /// <summary>
        /// Gets the Rate to use for driver protocol.
        /// </summary>
        public double HardwareRate { get; private set; }

        /// <summary>
        /// Gets or sets the hold time.
        /// </summary>
        public double HoldTime { get; set; }
    }
}
