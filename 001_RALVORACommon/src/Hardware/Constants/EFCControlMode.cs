namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Control mode of the injector EFC.
    /// </summary>
    public enum EFCControlMode
    {
        ConstantPressure,
        ConstantFlow,
        NotSet
    }
}
