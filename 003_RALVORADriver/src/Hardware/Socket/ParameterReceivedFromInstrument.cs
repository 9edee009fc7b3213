/*
 * Describes a packed 16-byte value holding a double, a signed int and a status; unlike
 * ReadParameterResponse, the status comes last, so the two layouts are not interchangeable.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ParameterReceivedFromInstrument
    {
        [MarshalAs(UnmanagedType.R8)]
        public double RealValue;
        [MarshalAs(UnmanagedType.I4)]
        public int NaturalValue;
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;
    }
}
