/*
 * Describes a packed 20-byte layout of five 4-byte fields in declaration order.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FirstDataPacket
    {
        /// <summary>
        /// These fields are C# int but marshaled as U4, so an unmanaged value of 2^31 or more reads
        /// back as a negative number.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public int PacketType;
        [MarshalAs(UnmanagedType.U4)]
        public int NumberDetectorSource;
        [MarshalAs(UnmanagedType.U4)]
        public int RecordSize;
        [MarshalAs(UnmanagedType.U4)]
        public int Frequency;
        [MarshalAs(UnmanagedType.U4)]
        public int LSBMicroVolts;
    }
}
