using System;
using Dionex.Chromeleon.Symbols;

namespace FENVENIA.Driver.Control
{
    /// <summary>
    /// This buffer filters data received on the channel until we enable data notification.
    /// </summary>
    internal class DiagnosticChannelFilteringBuffer
    {
        private object m_Lock;
        private IDoubleProperty m_Property;
        private bool m_NotificationEnabled;
        private bool m_LastNotification;
        private DateTime m_AcquisitionStartTime;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="channel">Channel to notify when notification is enabled</param>
        /// <param name="property">Property to monitor</param>
        public DiagnosticChannelFilteringBuffer(IChannel channel, IDoubleProperty property)
        {
            m_Lock = new object();
            Channel = channel;
            m_Property = property;
            m_NotificationEnabled = false;
            m_LastNotification = false;
        }

        /// <summary>
        /// Channel notified with the data when notification is enabled.
        /// </summary>
        public IChannel Channel { get; private set; }

        /// <summary>
        /// Enable generation of XYT data notification.
        /// </summary>
        /// <param name="retentionTime">Given retention time for start of acquisition</param>
        public void EnableNotification(double retentionTime)
        {
            lock (m_Lock)
            {
                // The start time is moved back by the retention time in minutes; e.g. 2.5 min
                // makes the first point about 150000 ms.
                m_AcquisitionStartTime = DateTime.Now - TimeSpan.FromMinutes(retentionTime);
                m_NotificationEnabled = true;
                m_LastNotification = false;
            }
        }

        /// <summary>
        /// Stop the generation of XYT data notification.
        /// </summary>
        public void StopNotification()
        {
            lock (m_Lock)
            {
                // Only marks the end; the next UpdateData still sends one final point and then
                // calls NoMoreData.
                m_LastNotification = true;
            }
        }

        /// <summary>
        /// Update the internal buffer with new data from device.
        /// </summary>
        public void UpdateData()
        {
            lock (m_Lock)
            {
                // Data is dropped while notification is off; each call sends one point, time in ms
                // since the shifted start.
                if (m_NotificationEnabled)
                {
                    TimeSpan duration = DateTime.Now - m_AcquisitionStartTime;
                    Channel.UpdateDataEx(new DataPointEx[] { new DataPointEx(duration.TotalMilliseconds, m_Property.Value.Value) });
                    
                    if (m_LastNotification)
                    {
                        m_NotificationEnabled = false;
                        Channel.NoMoreData();
                    }
                }
            }
        }
    }
}
