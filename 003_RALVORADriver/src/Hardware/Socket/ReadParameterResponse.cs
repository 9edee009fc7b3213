/*
 * Describes a packed 16-byte reply; the status comes before the double, so the double sits at
 * offset 4 and the int at offset 12.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ReadParameterResponse
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;
        [MarshalAs(UnmanagedType.R8)]
        public double RealValue;
        [MarshalAs(UnmanagedType.I4)]
        public int NaturalValue;
    }
}
