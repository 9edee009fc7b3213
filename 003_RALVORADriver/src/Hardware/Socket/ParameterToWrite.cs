/*
 * Describes a packed 28-byte entry: the four address fields of ParameterToRead, then a double at
 * offset 16 and a signed int at offset 24; it matches WriteParameterRequest minus the connection
 * handle.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ParameterToWrite
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint Method;
        [MarshalAs(UnmanagedType.U4)]
        public uint Channel;
        [MarshalAs(UnmanagedType.U4)]
        public uint Step;
        [MarshalAs(UnmanagedType.U4)]
        public uint ParameterID;
        [MarshalAs(UnmanagedType.R8)]
        public double RealValue;
        [MarshalAs(UnmanagedType.I4)]
        public int NaturalValue;
    }
}
