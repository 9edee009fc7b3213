using System;

namespace MELVIDOR.GC.Math
{
    /// <summary>
    /// Repositories number manipulation methods with a simple and generic interfaces, 
    /// replacing the framework Math class that may introduce rounding errors when used incorrectly.
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// Epsilon value for double comparison.
        /// </summary>
        public const double Epsilon = 0.0000001;

        /// <summary>
        /// Compare the two specified values and issue a comparison number..
        /// </summary>
        /// <param name="value1">The first value.</param>
        /// <param name="value2">The second value. </param>
        /// <param name="epsilon">The tolerance value used for equality compare.</param>
        /// <returns>A signed number indicating the relative values of value1 and value2. Upon return, sign can be:
        ///     Return Value Meaning
        ///     Less than zero	value1 is less than value2.
        ///     Zero	value1 equals value2.
        ///     Greater than zero	value1 is greater than value2.</returns>
        public static int Compare(double value1, double value2, double epsilon = Epsilon)
        {
            // Equality is tested first so values within epsilon give 0 even when their raw
            // difference has a sign.
            if (Equals(value1, value2, epsilon))
            {
                return 0;
            }
            else if (value1 - value2 > 0)
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Compare equality of the two specified values. A simple equality comparison
        /// is not done, the values are considered equal when their difference is
        /// less than an epsilon value.
        /// </summary>
        /// <param name="value1">The first value.</param>
        /// <param name="value2">The second value.</param>
        /// <param name="epsilon">The tolerance value used for equality compare.</param>
        /// <returns>True if the values are equal or the difference is less than epsilon, otherwise false.</returns>
        public static bool Equals(double value1, double value2, double epsilon = Epsilon)
        {
            // The comparison is strict, so a difference exactly equal to epsilon counts as
            // unequal. With the default epsilon, 1.00000005 and 1.0 are equal.
            return System.Math.Abs(value1 - value2) < epsilon;
        }
    }
}
