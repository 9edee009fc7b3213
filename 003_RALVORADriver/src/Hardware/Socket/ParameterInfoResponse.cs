/*
 * Describes a packed 76-byte reply: four unsigned 32-bit fields, seven 8-byte doubles and a
 * trailing signed 32-bit Units value.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ParameterInfoResponse
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ServiceStatus;
        [MarshalAs(UnmanagedType.U4)]
        public uint Category;
        [MarshalAs(UnmanagedType.U4)]
        public uint DataType;
        /// <summary>
        /// This flag is carried as a 4-byte unsigned integer rather than a bool.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint StaticLimitsAreUsed;
        /// <summary>
        /// Pack = 1 puts this first double at offset 16, and the doubles follow in 8-byte steps, so
        /// Units starts at offset 72.
        /// </summary>
        [MarshalAs(UnmanagedType.R8)]
        public double StaticUpperLimit;
        [MarshalAs(UnmanagedType.R8)]
        public double StaticLowerLimit;
        [MarshalAs(UnmanagedType.R8)]
        public double CurrentUpperLimit;
        [MarshalAs(UnmanagedType.R8)]
        public double CurrentLowerLimit;
        [MarshalAs(UnmanagedType.R8)]
        public double DefaultValue;
        [MarshalAs(UnmanagedType.R8)]
        public double StaticPrecision;
        [MarshalAs(UnmanagedType.R8)]
        public double CurrentPrecision;
        [MarshalAs(UnmanagedType.I4)]
        public int Units;
    }
}
