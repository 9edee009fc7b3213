/*
 * Describes a packed 12-byte reply: service status, total steps and maximum steps, each an
 * unsigned 32-bit value.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ProgramInformationResponse
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;
        [MarshalAs(UnmanagedType.U4)]
        public uint TotalSteps;
        [MarshalAs(UnmanagedType.U4)]
        public uint MaximumSteps;
    }
}
