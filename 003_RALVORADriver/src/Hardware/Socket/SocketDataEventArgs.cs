/*
 * Wraps one chunk of bytes read from the data socket for OnData.
 */
using System;

namespace RALVORA.Driver.Hardware.Socket
{
    internal class SocketDataEventArgs : EventArgs
    {
        public SocketDataEventArgs(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
