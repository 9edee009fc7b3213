/*
 * Rate names mapped to integer codes. Each halving of the rate doubles the code.
 */
namespace RALVORA.Common.Hardware.Constants
{
    public enum AcquisitionFrequency
    {
        OnePointTwoFive = 64,
        TwoPointFive = 32,
        Five = 16,
        Ten = 8,
        Twenty = 4,
        Forty = 2,
        Eighty = 1
    }
}
