/*
 * Carries one decoded batch of detector readings, and whether that batch closes the run, for
 * GC430DataServiceBase.DataReceived.
 */
using System;
using System.Collections.Generic;

namespace RALVORA.Driver.Hardware.Socket
{
    internal class DataReceivedEventArgs : EventArgs
    {
        internal DataReceivedEventArgs(List<int> detectorData, bool lastRunPacket)
        {
            DetectorData = detectorData;
            LastRunPacket = lastRunPacket;
        }

        internal List<int> DetectorData { get; private set; }
        internal bool LastRunPacket { get; private set; }
    }
}
