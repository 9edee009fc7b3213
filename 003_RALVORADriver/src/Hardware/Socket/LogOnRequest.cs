/*
 * Describes a packed 745-byte request: two unsigned 32-bit fields, one byte, six 80-character
 * strings and one 256-character string, all stored inline at one byte per character.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LogOnRequest
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint ConnectionHandle;
        [MarshalAs(UnmanagedType.U4)]
        public uint ConnectionType;
        /// <summary>
        /// With Pack = 1 this single byte is followed directly by Service at offset 9, with no
        /// alignment padding between them.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public byte ModuleNumber;
        /// <summary>
        /// ByValTStr reserves a fixed buffer that includes the terminating null, so at most 79
        /// characters fit here and longer strings are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string Service;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string ClientName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string ClientModule;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string ClientModuleAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string ClientVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string ClientPassword;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ClientDomainName;
    }
}
