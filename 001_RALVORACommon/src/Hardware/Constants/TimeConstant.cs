namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Time constant of the detector signal.
    /// </summary>
    public enum TimeConstant
    {
        Slow,
        Fast
    }
}
