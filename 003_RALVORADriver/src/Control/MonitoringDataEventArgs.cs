/*
 * Carriers for a single monitoring sample: MonitoringDataPoint pairs the raw value with its time
 * in milliseconds, and MonitoringDataEventArgs wraps that point so it can be delivered through an
 * event; neither can be changed from outside.
 */
using System;

namespace RALVORA.Driver.Control
{
    internal class MonitoringDataEventArgs : EventArgs
    {
        public MonitoringDataEventArgs(MonitoringDataPoint data)
        {
            Data = data;
        }

        public MonitoringDataPoint Data { get; private set; }
    }

    internal class MonitoringDataPoint
    {
        public MonitoringDataPoint(Int32 data, Int32 retentionTimeInMilliseconds)
        {
            Data = data;
            RetentionTimeInMilliseconds = retentionTimeInMilliseconds;
        }

        public Int32 Data { get; private set; }

        public Int32 RetentionTimeInMilliseconds { get; private set; }
    }
}
