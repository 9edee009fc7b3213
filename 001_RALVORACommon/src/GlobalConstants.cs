namespace RALVORA.Common
{
    /// <summary>
    /// ChromeleonTimeDelta is 1/2000 s, which is 0.0005 s. Timestamps closer together than this
    /// cannot be told apart.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Minimum time delta used in Chromeleon for timestamps.
        /// If we need a time delta lower than this, we must drop to .NET DateTime or DateTimeOffset.
        /// </summary>
        public const double ChromeleonTimeDelta = 1.0 / 2000.0; // 500usec
    }
}
