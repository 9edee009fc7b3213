namespace RALVORA.Common.Hardware.Constants
{
    /// <summary>
    /// Orientation of the autosampler tray, which sets the usable vial range.
    /// </summary>
    public enum AutosamplerTrayOrientation
    {
        TrayVialForStandOnSyringeRack,
        TrayVialForOperation,
        TrayVialForPreScanOfSampleRack,
        Unknown,
        Tray99VialForOperation
    }
}
