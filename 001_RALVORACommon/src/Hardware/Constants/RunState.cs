namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Run state of the GC as read from the instrument; the instrument counts 3 and 4 as in run.
    /// </summary>
    public enum RunState
    {
        StoppedCanDownload = 0,
        StoppedMonitorCanDownload = 1,
        Ready = 2,
        Monitoring = 3,
        Running = 4
    }
}
