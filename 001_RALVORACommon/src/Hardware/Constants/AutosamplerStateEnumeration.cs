namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// State of the autosampler as read from the instrument.
    /// </summary>
    public enum AutosamplerStateEnumeration
    {
        IdleReady = 8
    }
}
