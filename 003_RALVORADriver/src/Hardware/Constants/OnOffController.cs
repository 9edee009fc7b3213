namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// Values of the on/off controller properties (TempCtrl, CoolantEnable, ...), as their named
    /// values Off and On.
    /// </summary>
    internal enum OnOffController : int {
        Off = 0,
        On = 1
    }
}
