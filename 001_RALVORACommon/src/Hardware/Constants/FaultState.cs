namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Fault state of the GC.
    /// </summary>
    public enum FaultState
    {
        NoFault,
        HardFault
    }
}
