namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// State of a module, combined from its ready and fault parameters.
    /// </summary>
    public enum State
    {
        Normal,
        Standby,
        Hardfault
    }
}
