/*
 * Only NoFault is pinned to 0. Every later member is one more than the one before, so
 * VialSensorBad is 20.
 */
namespace RALVORA.Common.Hardware.Constants
{
    public enum AutosamplerFaultState
    {
        NoFault = 0,
        /// <summary>
        /// Values follow declaration order, so inserting a member shifts the code of every member
        /// after it.
        /// </summary>
        Faulted,
        CommunicationError,
        TowerError,
        CarrouselError,
        SyringeSledError,
        PlungerError,
        SyringeMissing,
        VialMissing,
        RunNotStartedAfterInjection,
        SyringeVolumeExceeded,
        NoMoreVialsInSelectedRange,
        TowerSensorNotFound,
        CarrouselSensorNotFound,
        SyringeSledSensorNotFound,
        PlungerSensorNotFound,
        PlungerStrokesExceedLimit,
        MaxPlungerSpeedExceeded,
        TrayIsMissing,
        VialIsUnreachable,
        VialSensorBad
    }
}
