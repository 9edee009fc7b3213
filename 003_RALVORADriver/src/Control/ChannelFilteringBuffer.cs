using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVORA.Driver.Control
{
    /// <summary>
    /// This class is used as a channel buffer in order to store temporarily all
    /// acquired data from detector before sending it in Chromeleon.
    /// </summary>
    /// <remarks>
    /// Actually, it is used only to handle the acquisition time from data filtering.
    /// </remarks>
    internal class ChannelFilteringBuffer
    {
        private readonly List<int> m_DataBuffer;
        private double m_DataCollectionRate;
        private bool m_NotificationEnabled;

        /// <summary>
        /// Return the state of channel acquisition : ON or OFF.
        /// </summary>
        public bool AcquisitionEnabled { get; private set; }

        private double m_AcquisitionOnTime;

        private double m_AcquisitionOffTime;

        private double m_AcquisitionStartIndex;

        private double m_AcquisitionStopIndex;

        private int m_CurrentDataPointCount;

        private bool m_EndOfData;

        /// <summary>
        /// Initializes a new instance the ChannelFilteringBuffer class
        /// </summary>
        public ChannelFilteringBuffer()
        {
            m_DataBuffer = new List<int>();
            // Every field starts from the same state a new run starts from.
            Reset();
        }

        /// <summary>
        /// Reset the channel buffer.
        /// </summary>
        public void Reset()
        {
            m_DataBuffer.Clear();
            // A rate of 1 Hz keeps the index computation defined until the real rate is set. Reset
            // also clears a rate that SetDataCollectionRate set earlier.
            m_DataCollectionRate = 1;
            AcquisitionEnabled = false;
            m_NotificationEnabled = false;
            m_AcquisitionOnTime = 0;
            m_AcquisitionOffTime = 0;
            m_CurrentDataPointCount = 0;
            m_EndOfData = false;
            m_AcquisitionStartIndex = 0;
            m_AcquisitionStopIndex = 0;
        }

        /// <summary>
        /// Set acquisition state by reading Acquisition commands.
        /// </summary>
        /// <param name="acquisitionEnabled">
        ///     True if acquisition is enabled through Acquisition on command,
        ///     False if acquisition is enabled through Acquisitionff command 
        /// </param>
        public void SetAcquisitionInformation(bool acquisitionEnabled)
        {
            AcquisitionEnabled = acquisitionEnabled;
        }

        /// <summary>
        /// Set acquisition start time.
        /// </summary>
        /// <param name="time">Acquisition start time in minutes.</param>
        public void SetAcquisitionOnTime(double time)
        {
            m_AcquisitionOnTime = time;
            //Must be called each time we read new retention time.
            ComputeStartStopIndex();
        }

        /// <summary>
        /// Set acquisition stop time.
        /// </summary>
        /// <param name="time">Acquisition stop time in minutes.</param>
        public void SetAcquisitionOffTime(double time)
        {
            m_AcquisitionOffTime = time;
            //Must be called each time we read new retention time.
            ComputeStartStopIndex();
        }

        /// <summary>
        /// Set data collection rate.
        /// </summary>
        /// <param name="dataCollectionRate">Data collection rate in Hz.</param>
        public void SetDataCollectionRate(double dataCollectionRate)
        {
            m_DataCollectionRate = dataCollectionRate;
            //Must be called each time we change data collection rate.
            ComputeStartStopIndex();
        }

        /// <summary>
        /// Notify that notification has happened, and allow to send data to Chromeleon.
        /// </summary>
        public void EnableNotification()
        {
            m_NotificationEnabled = true;
        }

        /// <summary>
        /// Push data coming from detector into it.
        /// </summary>
        /// <param name="data">List of data np.</param>
        /// <param name="isLastRunPacket">True if last point in acquistion.</param>
        public void Push(IEnumerable<int> data, bool isLastRunPacket)
        {
            //Filter data
            if (AcquisitionEnabled)
            {
                PushDuringRun(data, isLastRunPacket);
            }
        }

        /// <summary>
        /// Give data collected if its necessary.
        /// </summary>
        public IEnumerable<int> Pop(out bool endOfData)
        {
            endOfData = false;
            var data = new List<int>();

            // Until notification is enabled, the pushed points stay in the buffer and an empty
            // list is returned. They are then released all at once on the first Pop after
            // notification is enabled.
            if (m_NotificationEnabled)
            {
                data.AddRange(m_DataBuffer);

                // The end is reported once: notification stays off until the next acquisition
                // enables it.
                if (m_EndOfData)
                {
                    endOfData = true;
                    m_NotificationEnabled = false;
                }
                // The buffer is cleared only when its contents were handed out, so no point is
                // returned twice.
                m_DataBuffer.Clear();

            }
            return data;
        }


        /// <summary>
        /// Called from when acquisition on time or data collection rate change, to recalculate start and stop index.
        /// </summary>
        private void ComputeStartStopIndex()
        {
            // Both indexes count points from the start of the run, so minutes are turned into
            // seconds and then multiplied by the rate in Hz. For example, 2.5 min at 10 Hz gives
            // start index 1500. The cast truncates toward zero.
            m_AcquisitionStartIndex = (int)((m_AcquisitionOnTime * 60.0) * m_DataCollectionRate);
            m_AcquisitionStopIndex = (int)((m_AcquisitionOffTime * 60.0) * m_DataCollectionRate);
        }

        /// <summary>
        /// Called when acquisition is active(Method is started).
        /// </summary>
        /// <param name="data">Data coming from Driver.</param>
        /// <param name="isLastRunPacket">True if last point in acquistion.</param>
        private void PushDuringRun(IEnumerable<int> data, bool isLastRunPacket)
        {
            var countData = data.Count();

            for (int i = 0; i < countData; i++)
            {
                var currentIndex = i + m_CurrentDataPointCount;
                // Both bounds are inclusive, so a window from 0 to 0 keeps exactly one point. When
                // the stop index is below the start index, no point is kept at all.
                if (currentIndex >= m_AcquisitionStartIndex && currentIndex <= m_AcquisitionStopIndex)
                {
                    m_DataBuffer.Add(data.ElementAt(i));
                }

                // End of data is flagged at the first point at or past the stop index. Once set, it
                // stays set until Reset.
                CheckEndOfData(currentIndex);
            }
            // The last run packet ends the data too, also when it holds no point.
            if (isLastRunPacket)
            {
                m_EndOfData = true;
            }
            // The running count includes points that were dropped by the window, so indexes stay
            // tied to the run time and not to the number of points kept.
            m_CurrentDataPointCount += data.Count();
        }

        /// <summary>
        /// Calculate end of channel's data.
        /// </summary>
        /// <param name="currentIndex">Index out of the current data.</param>
        private void CheckEndOfData(int currentIndex)
        {
            if (currentIndex >= m_AcquisitionStopIndex)
            {
                m_EndOfData = true;
            }
        }
    }
}
