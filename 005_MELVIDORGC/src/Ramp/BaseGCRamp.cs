using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELVIDOR.GC.Math;

namespace MELVIDOR.GC.Ramp
{
    /// <summary>
    /// Base class to help creating ramps for GC devices.
    /// </summary>
    public class BaseGCRamp
    {
        /// <summary>
        /// Field containing the ramp steps.
        /// </summary>
        private List<GCRampStep> m_RampSteps;

        /// <summary>
        /// Field holding the error in duration conversion.
        /// Since Chromeleon accept only number with a precision of two digits, converting from double to 
        /// Chromeleon number may lead to errors of .005 seconds per step. ex :
        /// A duration of 5.512 will be converted to 5.51 and this error of .002 should be counted
        /// for the next ramp step.
        /// We could have overcome this issue with a limit of three digits after the decimal point, but in regards of 
        /// the minimum precision of the xml file we decided not to do it.
        /// </summary>
        private double m_CumulatedDurationError;

        /// <summary>
        /// The convertor value to protocol
        /// </summary>
        private Func<double, double> m_ValueToProtocolConverter;

        /// <summary>
        /// Initializes a new instance of the BaseGCRamp class.
        /// </summary>
        /// <param name="description">The description of the ramp.</param>
        public BaseGCRamp(GCRampDescription description)
            : this(description, x => x)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BaseGCRamp class.
        /// </summary>
        /// <param name="description">The description of the ramp.</param>
        /// <param name="valueToProtocolConverter">An function converting value to protocol value.</param>
        public BaseGCRamp(GCRampDescription description, Func<double, double> valueToProtocolConverter)
        {
            // The identity converter from the first constructor is used when no converter is
            // given.
            m_RampSteps = new List<GCRampStep>();
            m_ValueToProtocolConverter = valueToProtocolConverter;
            this.Description = description;
            m_CumulatedDurationError = 0.0;
        }

        /// <summary>
        /// Gets the description of this ramp.
        /// </summary>
        public GCRampDescription Description { get; private set; }

        /// <summary>
        /// Add a new step in the range of this ramp.
        /// </summary>
        /// <param name="retentionTime">The retention time.</param>
        /// <param name="startValue">The values at the start of the step.</param>
        /// <param name="endValue">The values at the end of the step.</param>
        /// <param name="duration">The duration of this step.</param>
        public void AddStep(double retentionTime, double startValue, double endValue, double duration)
        {
            // In some case, we have a small floating point error (like 10.499999999999998)
            // This error may trigger an exception because the value is out of bounds on Chromeleon Data System
            // And the precision used on Chromeleon for retention time is no more than 3 post decimals (and ideally 2 post decimals)
            retentionTime = System.Math.Round(retentionTime, 2);

            // The first call also writes an initial row holding the start value; later calls write
            // only the end value.
            if (this.m_RampSteps.Any())
            {
                // A flat segment adds no new row. Its duration becomes hold time on the previous
                // row.
                if (MELVIDOR.GC.Math.MathHelper.Equals(startValue, endValue))
                {
                    // The rounded hold time may absorb leftover rounding error from earlier steps.
                    this.m_RampSteps.Last().HoldTime += RoundDuration(duration);
                }
                else
                {
                    // Rate is the absolute change per unit of duration. For example, a change from
                    // 50 to 100 over 5 gives a rate of 10. A zero fixed duration gives an infinite
                    // rate.
                    double rate = System.Math.Abs(startValue - endValue) / FixDuration(duration);
                    // The new row starts with no hold time; later flat segments can add to it.
                    this.m_RampSteps.Add(new GCRampStep(retentionTime, endValue, rate, 0, m_ValueToProtocolConverter));
                }
            }
            else
            {
                // The initial row has a rate of 0 because nothing ramps before it.
                this.m_RampSteps.Add(new GCRampStep(retentionTime, startValue, 0, 0, m_ValueToProtocolConverter));

                if (MELVIDOR.GC.Math.MathHelper.Equals(startValue, endValue))
                {
                    // Assignment is used because the row was just created with no hold time.
                    this.m_RampSteps.Last().HoldTime = RoundDuration(duration);
                }
                else
                {
                    double rate = System.Math.Abs(startValue - endValue) / FixDuration(duration);
                    this.m_RampSteps.Add(new GCRampStep(retentionTime, endValue, rate, 0, m_ValueToProtocolConverter));
                }
            }
        }


        /// <summary>
        /// Add a raw step in the range of this ramp.
        /// </summary>
        /// <param name="retentionTime">The retention time.</param>
        /// <param name="value">The value.</param>
        /// <param name="rate">The rate.</param>
        /// <param name="holdTime">The hold time.</param>
        public void AddRawStep(double retentionTime, double value, double rate, double holdTime)
        {
            this.m_RampSteps.Add(new GCRampStep(retentionTime, value, rate, holdTime, m_ValueToProtocolConverter));
        }

        /// <summary>
        /// Gets an immutable list of this ramp steps.
        /// </summary>
        public ReadOnlyCollection<GCRampStep> Steps
        {
            get
            {
                return new ReadOnlyCollection<GCRampStep>(m_RampSteps);
            }
        }

        /// <summary>
        /// Fix the duration to an acceptable value (if needed) by adding errors of conversation.
        /// </summary>
        /// <param name="duration">The duration to fix.</param>
        /// <returns>The fixed duration.</returns>
        private double FixDuration(double duration)
        {
            // Leftover rounding error is folded in only when the duration does not round to zero;
            // otherwise it stays pending.
            if (!MELVIDOR.GC.Math.MathHelper.Equals(0, System.Math.Round(duration, 2)))
            {
                double fixedDuration = duration + m_CumulatedDurationError;
                m_CumulatedDurationError = 0;
                return fixedDuration;
            }

            return duration;
        }

        /// <summary>
        /// Rounds a hold duration to two decimals. A duration that rounds to zero is kept as
        /// pending error, so tiny segments are not lost. For example, two holds of 0.004 leave
        /// 0.008 pending, and the next hold of 1.0 becomes 1.01.
        /// </summary>
        private double RoundDuration(double duration)
        {
            var roundedDuration = System.Math.Round(duration, 2);
            if (MELVIDOR.GC.Math.MathHelper.Equals(0, roundedDuration))
            {
                // The rounded value is zero here, so the whole duration is carried forward.
                m_CumulatedDurationError += (duration - roundedDuration);
            }
            else
            {
                // The pending error is added before rounding and then cleared.
                roundedDuration = System.Math.Round(duration + m_CumulatedDurationError, 2);
                m_CumulatedDurationError = 0;
            }
            return roundedDuration;
        }
    }
}
