namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// FID range, numbered as the detector range symbol shows it.
    /// </summary>
    public enum FIDRange
    {
        FIDRange1 = 9,
        FIDRange2 = 10,
        FIDRange3 = 11,
        FIDRange4 = 12
    }
}
