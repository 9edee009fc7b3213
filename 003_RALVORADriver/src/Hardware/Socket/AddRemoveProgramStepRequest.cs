/*
 * Five packed unsigned 32-bit fields, in declared order with no padding, form a fixed 20-byte
 * request body for marshalling.
 */
using System.Runtime.InteropServices;

namespace RALVORA.Driver.Hardware.Socket {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AddRemoveProgramStepRequest {
        [MarshalAs(UnmanagedType.U4)]
        public uint ConnectionHandle;
        [MarshalAs(UnmanagedType.U4)]
        public uint Method;
        [MarshalAs(UnmanagedType.U4)]
        public uint Channel;
        [MarshalAs(UnmanagedType.U4)]
        public uint ProgramId;
        [MarshalAs(UnmanagedType.U4)]
        public uint Step;
    }
}
