/*
 * Streams monitoring data to the detector during manual runs. In a manual run context, the
 * detector's acquisition on and off commands start and stop the proxy's monitoring buffer. Each
 * buffered sample is forwarded to the detector as a single data point. Dispose removes the three
 * handlers attached by the constructor.
 */
using System;
using Dionex.Chromeleon.Symbols;
using RALVORA.Driver.Control;

namespace RALVORA.Driver.Flight
{
    internal sealed class MonitoringFlightController : IDisposable
    {
        private ControlProxy m_ControlProxy;
        private MelvidorGCDevice m_Device;

        public MonitoringFlightController(ControlProxy controlProxy, MelvidorGCDevice device)
        {
            m_ControlProxy = controlProxy;
            m_Device = device;

            m_Device.DetectorSymbols.DetectorDevice.AcquisitionOnCommand.OnCommand += AcquisitionOnCommand_OnCommand;
            m_Device.DetectorSymbols.DetectorDevice.AcquisitionOffCommand.OnCommand += AcquisitionOffCommand_OnCommand;
            m_ControlProxy.MonitoringBuffer.OnMonitoringData += MonitoringBuffer_OnMonitoringData;
        }

        public void Dispose()
        {
            m_ControlProxy.MonitoringBuffer.OnMonitoringData -= MonitoringBuffer_OnMonitoringData;
            m_Device.DetectorSymbols.DetectorDevice.AcquisitionOnCommand.OnCommand -= AcquisitionOnCommand_OnCommand;
            m_Device.DetectorSymbols.DetectorDevice.AcquisitionOffCommand.OnCommand -= AcquisitionOffCommand_OnCommand;
        }

        /// <summary>
        /// Commands with no run context or a non-manual one are ignored; after monitoring stops,
        /// the detector is told that no more data will come.
        /// </summary>
        private void AcquisitionOffCommand_OnCommand(CommandEventArgs args)
        {
            if (args.RunContext != null && args.RunContext.IsManual)
            {
                m_ControlProxy.MonitoringBuffer.StopMonitoring();
                m_Device.DetectorSymbols.DetectorDevice.NoMoreData();
            }
        }

        /// <summary>
        /// Only a manual run context starts monitoring; other acquisition starts leave the buffer
        /// idle.
        /// </summary>
        private void AcquisitionOnCommand_OnCommand(CommandEventArgs args)
        {
            if (args.RunContext != null && args.RunContext.IsManual)
            {
                m_ControlProxy.MonitoringBuffer.StartMonitoring();
            }
        }

        /// <summary>
        /// Each event becomes a one-element update holding the sample's retention time in
        /// milliseconds and its value.
        /// </summary>
        private void MonitoringBuffer_OnMonitoringData(object sender, MonitoringDataEventArgs e)
        {
            m_Device.DetectorSymbols.DetectorDevice.UpdateDataEx(
                new DataPointEx[] { new DataPointEx(e.Data.RetentionTimeInMilliseconds, e.Data.Data) });
        }
    }
}
