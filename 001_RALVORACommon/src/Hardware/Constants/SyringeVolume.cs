namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Volume of the autosampler syringe, in microliters.
    /// </summary>
    public enum SyringeVolume
    {
        Unknown = 0,
        SyringeVol5uL = 5,
        SyringeVol10uL = 10,
        SyringeVol100uL = 100
    }
}
