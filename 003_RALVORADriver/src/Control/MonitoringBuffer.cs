/*
 * Stamps each raw integer monitoring sample with the milliseconds elapsed since StartMonitoring
 * and forwards it at once through OnMonitoringData. Samples pushed while monitoring is stopped, or
 * while nothing subscribes, are discarded. Start, stop and push all take the same lock.
 */
using System;

namespace RALVORA.Driver.Control
{
    internal class MonitoringBuffer
    {
        public MonitoringBuffer()
        {
            m_Lock = new object();

            m_StartMonitoringTime = DateTime.MinValue;
            m_MonitoringStarted = false;
        }

        public event EventHandler<MonitoringDataEventArgs> OnMonitoringData;

        public void StartMonitoring()
        {
            lock (m_Lock)
            {
                m_StartMonitoringTime = DateTime.Now;
                m_MonitoringStarted = true;
            }
        }

        public void StopMonitoring()
        {
            lock (m_Lock)
            {
                m_MonitoringStarted = false;
            }
        }

        public void Push(Int32 data)
        {
            lock (m_Lock)
            {
                if (OnMonitoringData != null && m_MonitoringStarted)
                {
                    var diff = DateTime.Now - m_StartMonitoringTime;
                    // Handlers run while the lock is held, so a slow handler delays callers of
                    // StartMonitoring and StopMonitoring. Elapsed time is rounded to whole
                    // milliseconds; for example, 1234.6 ms becomes 1235.
                    OnMonitoringData(this, new MonitoringDataEventArgs(new MonitoringDataPoint(data, (Int32)(Math.Round(diff.TotalMilliseconds)))));
                }
            }
        }

        private Object m_Lock;
        private DateTime m_StartMonitoringTime;
        private Boolean m_MonitoringStarted;
    }
}
