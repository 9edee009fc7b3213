namespace RALVORA.Driver.Preflight
{
    /// <summary>
    /// Contains min and max vial of a range.
    /// </summary>
    internal class VialRange
    {
        /// <summary>
        /// Min and Max are stored as given; nothing enforces Min &lt;= Max.
        /// </summary>
        public VialRange(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public int Min { get; private set; }
        public int Max { get; private set; }
    }
}
