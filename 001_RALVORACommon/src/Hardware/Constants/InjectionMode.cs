namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Injection mode of the autosampler; the last three use an internal standard.
    /// </summary>
    public enum InjectionMode
    {
        Fast,
        SingleDrawIntStd,
        SandwichIntStd,
        DirectInjectionIntStd
    }
}
