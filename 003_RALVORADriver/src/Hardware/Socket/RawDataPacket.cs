/*
 * Describes a packed 1288-byte packet: two 4-byte fields, then 64 inline DataRecord entries of 20
 * bytes each.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RawDataPacket
    {
        [MarshalAs(UnmanagedType.U4)]
        public int PacketType;
        [MarshalAs(UnmanagedType.U4)]
        public int ActualRecordCount;
        /// <summary>
        /// When the struct is marshaled out, this array must hold exactly 64 elements to match
        /// SizeConst.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public DataRecord[] DataRecords;
    }
}
