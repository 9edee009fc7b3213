namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Carrier gas group of the TCD.
    /// </summary>
    public enum TCDCarrierGas
    {
        He_H2,
        N2_Ar
    }
}
