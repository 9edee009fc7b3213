namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Ready state of the GC or of one of its modules.
    /// </summary>
    public enum ReadyState
    {
        NotReady,
        Ready,
        Standby
    }
}
