using System;
using System.Collections.Generic;
using System.Linq;
using Dionex.Chromeleon.Symbols;
using RALVORA.Common.Log;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Hardware;
using RALVORA.Driver.Hardware.Socket;

namespace RALVORA.Driver.Control
{
    /// <summary>
    /// This class implements both  acquisition on and off commands. It also handles acquisition time while executing the commands.
    /// </summary>
    /// <remarks>
    /// This implementation is part of a mechanism that delays the acquisition timing as follows:
    /// - Eliminate of acquired values which are in the period defined by the requested tqacquisition time in the DCS.
    /// The parameters are configurable in the PCS driver configuration file by key (ConfigurationParameters.PCSDriverConfigurationInformations.DriverOptions).
    /// </remarks>
    internal sealed class AcquisitionCommandHandler : IDisposable
    {
        private readonly object m_Lock;
        private IChannel m_Channel;

        /// <summary>
        /// Handle the acquisition time for DetectorData
        /// </summary>
        private ChannelFilteringBuffer m_ChannelFilteringBuffer;

        private readonly ConfigurationDriverDetector m_detectorConfiguration;

        /// <summary>
        /// Called from when the DataClient.Initialize() is done.
        /// </summary>
        public AcquisitionCommandHandler(ConfigurationDriverDetector detectorConfiguration)
        {
            m_Lock = new object();

            m_ChannelFilteringBuffer = new ChannelFilteringBuffer();

            m_detectorConfiguration = detectorConfiguration;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Dispose assumes SetChannelCommand has already run. Without it, the channel is still
            // null here.
            m_Channel.OnPreflightBegin -= Channel_OnPreflightBegin;
            m_Channel.OnSequenceEnd -= Channel_OnSequenceEnd;

            m_Channel.AcquisitionOnCommand.OnCommand -= AcquisitionCommand_OnCommand;
            m_Channel.AcquisitionOffCommand.OnCommand -= AcquisitionCommand_OnCommand;

            m_Channel.AcquisitionOnCommand.OnPreflightCommand -= AcquisitionCommand_OnPreflightCommand;
            m_Channel.AcquisitionOffCommand.OnPreflightCommand -= AcquisitionCommand_OnPreflightCommand;
        }

        /// <summary>
        /// Called from when the DataClient.CreateAcquisitionControl() is done.
        /// </summary>
        public void SetChannelCommand(IChannel channel)
        {
            lock (m_Lock)
            {
                m_Channel = channel;
                m_Channel.OnPreflightBegin += Channel_OnPreflightBegin;
                m_Channel.OnSequenceEnd += Channel_OnSequenceEnd;

                m_Channel.AcquisitionOnCommand.OnCommand += AcquisitionCommand_OnCommand;
                m_Channel.AcquisitionOffCommand.OnCommand += AcquisitionCommand_OnCommand;

                m_Channel.AcquisitionOnCommand.OnPreflightCommand += AcquisitionCommand_OnPreflightCommand;
                m_Channel.AcquisitionOffCommand.OnPreflightCommand += AcquisitionCommand_OnPreflightCommand;
            }
        }

        /// <summary>
        /// Called when DataCollectionRateProperty is updated.
        /// </summary>
        /// <param name="dataCollectionRate">Data collection rate in Hz.</param>
        public void SetDataCollectionRate(double dataCollectionRate)
        {
            // The time step is factor divided by divisor. For example, 10 Hz gives divisor 1000
            // and factor 10000, which is 10 steps per point. Rates are truncated to hundredths of
            // a hertz.
            m_Channel.TimeStepDivisorProperty.Update((int)(dataCollectionRate * 100));
            m_Channel.TimeStepFactorProperty.Update(10000);
            // The buffer's start and stop indexes depend on the rate, so this call recomputes
            // them.
            m_ChannelFilteringBuffer.SetDataCollectionRate(dataCollectionRate);
        }

        /// <summary>
        /// Called when the given <see cref="Dionex.ES.Driver.DataClient"/> is ready to acquire data.
        /// </summary>
        public void ConnectDataAvailableEvents(IHardwareLayer hardwareLayer)
        {
            hardwareLayer.DataReceived += HardwareLayer_DataReceived;
        }

        /// <summary>
        /// Called when Driver is stopped.
        /// </summary>
        public void DisconnectDataAvailableEvents(IHardwareLayer hardwareLayer)
        {
            hardwareLayer.DataReceived -= HardwareLayer_DataReceived;
        }


        /// <summary>
        /// This function will be executed each time an "Acquisition On" or "Acquisition Off" 
        /// command was sent while the sequence is running.
        /// </summary>
        /// <remarks>
        /// This function is used to detect when the adequate acquisition command was received
        /// in order to take it into account for delay acquisition timing.
        /// </remarks>
        private void AcquisitionCommand_OnCommand(CommandEventArgs args)
        {
            lock (m_Lock)
            {
                var isAcquisitionOnCommand = IsAcquisitionOnCommand(args.Command);
                // Acquisition Off only ends the preflight-defined window. Ending the data stream
                // is left to the filtering buffer.
                if (isAcquisitionOnCommand)
                {
                    Logger.Driver.Debug("Data notification enabled on channel.");
                    m_ChannelFilteringBuffer.EnableNotification();
                }
            }
        }

        /// <summary>
        /// This function will be executed each time an "Acquisition On" or "Acquisition Off" 
        /// command was sent during preflight.
        /// </summary>
        /// <remarks>
        /// This function is used to get the adequate acquisition start or stop time in order
        /// to take it into account for delay acquisition timing.
        /// </remarks>
        private void AcquisitionCommand_OnPreflightCommand(CommandEventArgs args)
        {
            lock (m_Lock)
            {
                var isAcquisitionOnCommand = IsAcquisitionOnCommand(args.Command);
                var isManual = args.RunContext.IsManual;

                // Acquisition is enabled by an On command, and also by any command in an automatic
                // run. Only a manual Off command disables it.
                m_ChannelFilteringBuffer.SetAcquisitionInformation(isAcquisitionOnCommand || !isManual);

                // Muse be executed when ONLY when executing <Sample> to force acquisition but not only for injection.
                if (args.RunContext.IsSample && args.RunContext.IsPreExecCheck)
                {
                    SetAcquisitionTime(args.RetentionTime.Minutes, isAcquisitionOnCommand);
                }
            }
        }

        /// <summary>
        /// Used ti indicate to the channel buffer the acquisition start or stop time in order
        /// to take it into account for delay acquisition timing.
        /// </summary>
        private void SetAcquisitionTime(double retentionTime, bool isOnCommand)
        {
            if (isOnCommand)
            {
                m_ChannelFilteringBuffer.SetAcquisitionOnTime(retentionTime);
            }
            else
            {
                m_ChannelFilteringBuffer.SetAcquisitionOffTime(retentionTime);
            }
        }

        /// <summary>
        /// Reset channel filtering buffer at each new sequence.
        /// </summary>
        private void Channel_OnSequenceEnd(SequencePreflightEventArgs args)
        {
            Reinitialize();
        }

        /// <summary>
        /// Reset channel filtering buffer during <Sample>execution.
        /// If you reset the buffer during an automatic injection (only by <Sample> execution),
        /// the preflight commands will not work.
        /// </summary>
        private void Channel_OnPreflightBegin(PreflightEventArgs args)
        {
            // Resetting is limited to the sample pre-execution check. A reset in any other
            // preflight would wipe the times that this check just recorded.
            if (args.RunContext.IsSample && args.RunContext.IsPreExecCheck)
            {
                Reinitialize();
            }
        }

        /// <summary>
        /// Reset channel buffer.
        /// </summary>
        private void Reinitialize()
        {
            lock (m_Lock)
            {
                m_ChannelFilteringBuffer.Reset();
            }
        }

        /// <summary>
        /// This compares references, so it matches only the exact command instance exposed by the
        /// channel.
        /// </summary>
        private bool IsAcquisitionOnCommand(ICommand chromeleonCommand)
        {
            return (m_Channel.AcquisitionOnCommand == chromeleonCommand);
        }

        /// <summary>
        /// Called when data is received from detector.
        /// </summary>
        private void HardwareLayer_DataReceived(object sender, DataReceivedEventArgs e)
        {
            lock (m_Lock)
            {
                // Filtering and release happen under the same lock as the command handlers, so a
                // Reset cannot run between Push and Pop.
                m_ChannelFilteringBuffer.Push(e.DetectorData, e.LastRunPacket); //filtering
                bool endOfData;
                var data = m_ChannelFilteringBuffer.Pop(out endOfData);
                // The end of data is reported also when the last packet brings no point inside the
                // window.
                if (data.Any())
                {
                    var dataValues = GetDataValues(data); //calcul offset
                    m_Channel.UpdateData(0, dataValues.ToArray()); //add data to the channel
                }
                if (endOfData)
                {
                    Logger.Driver.Debug("AcquisitionCommandHandler: No more data on channel.");
                    m_Channel.NoMoreData(); //noMoreData
                }
            }
        }

        /// <summary>
        /// The raw pixel signal value is stored in the audit trail file and is not converted to the actual signal value.
        /// In order to apply the CurrentResultFile extraction spreadsheet, we need to account offset while acquiring signal.
        /// Here is an example of what happened on the detector:
        /// If the signal has a maximum value = 5, then signal value X after convertion is X = A + B*(5).
        /// Thus chromeleon will store <fileName>_DET.pns file: 
        ///	    A <fileName>_AT.dx file will contain for each points, B*(pointValue - 5), and the spreadsheet corresponding to the method will be as follows:
	    ///	    Formula = 'Uploaded File'.'Signal'.'Signal' + 'Uploaded File'.'Constants'.'Offset'
        /// Then to avoid this unwanted offset we need to modify the raw acquired values in accordance the before-mentioned formula.
        /// => X = (OffsetValue + 5) + B*(pointValue - 5).
        /// Note: 
        /// A value is defined as 'OffsetValue' parameter located in the detector configuration file located in data folder.
        /// B value is named "Factor" and also defined in the detector configuration file of the data folder. 
        /// </summary>
        /// <returns>A values X computed.</returns>
        private IEnumerable<int> GetDataValues(IEnumerable<int> data)
        {
            // The offset is divided by the factor so that, once the channel scales values by the
            // factor, it contributes exactly Offset. For example, Offset 50 with Factor 10 adds 5
            // to each raw point. When Factor is zero, the offset is added unscaled.
            var computedOffset = m_detectorConfiguration.Factor != 0 ? //In order to avoid a division by zero.
                Convert.ToInt32(m_detectorConfiguration.Offset / m_detectorConfiguration.Factor) :
                (m_detectorConfiguration.Offset);

            // The query is deferred, and the caller materializes it with ToArray while still
            // holding the lock.
            return data.Select(x => x + computedOffset);
        }
    }
}
