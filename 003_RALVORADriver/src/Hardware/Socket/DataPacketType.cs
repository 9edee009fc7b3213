/*
 * Numbers the streamed data packet kinds from 1 to 11, so the default value 0 matches no member.
 */
namespace RALVORA.Driver.Hardware.Socket {
    public enum DataPacketType : int {
        BeginMonitor = 1,
        InMonitor = 2,
        EndMonitor = 3,
        BeginRun = 4,
        InRun = 5,
        EndRun = 6,
        RunHeader = 7,
        RunTrailer = 8,
        NotUsed = 9,
        ShortMonitor = 10,
        ShortRun = 11
    }
}
