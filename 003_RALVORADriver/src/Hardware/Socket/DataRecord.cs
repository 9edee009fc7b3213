/*
 * Describes a packed 20-byte record: a 4-byte RecordType followed inline by four 4-byte integers,
 * with no padding because Pack is 1.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DataRecord
    {
        [MarshalAs(UnmanagedType.I4)]
        public int RecordType;
        /// <summary>
        /// When the struct is marshaled out, this array must hold exactly four elements to match
        /// SizeConst.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] RawReadingSource;
    }
}
