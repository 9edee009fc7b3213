namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Solvent vial or vials used by the autosampler.
    /// </summary>
    public enum VialSelection
    {
        I,
        II,
        III,
        I_II,
        I_III,
        II_III,
        I_II_III
    }
}
