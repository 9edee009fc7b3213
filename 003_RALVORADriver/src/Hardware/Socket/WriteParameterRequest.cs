/*
 * Describes a packed 32-byte request: a connection handle, then the ParameterToWrite fields in the
 * same order, which puts the double at offset 20 and the int at offset 28.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct WriteParameterRequest
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ConnectionHandle;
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
