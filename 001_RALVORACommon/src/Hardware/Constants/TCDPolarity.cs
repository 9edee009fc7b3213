namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Polarity of the TCD signal.
    /// </summary>
    public enum TCDPolarity
    {
        Negative,
        Positive
    }
}
