/*
 * Routes start and stop acquisition commands from diagnostic channels to the device's matching
 * filtering buffers while a run is in progress. The constructor attaches the same two handlers to
 * the general temperature channel and, where present, to the injector's column pressure and total
 * flow channels. Dispose detaches exactly that set, so the two lists must stay in step. Each
 * handler looks up the buffer whose Channel is the command's owner and starts or stops its
 * notification. Commands that arrive without a run context are ignored.
 */
using Dionex.Chromeleon.Symbols;
using FENVENIA.Driver.Control;
using System;
using System.Linq;

namespace RALVORA.Driver.Flight
{
    internal class DiagnosticChannelFlightController : IDisposable
    {
        
        /// <summary>
        /// The device supplies both the channel symbols and the buffer list. Subscribe and
        /// unsubscribe read the same symbols through it, so the handlers are removed from the same
        /// commands they were added to.
        /// </summary>
        private MelvidorGCDevice m_Device;

        public DiagnosticChannelFlightController(MelvidorGCDevice device)
        {
            m_Device = device;

            // General Diagnostic only channel
            if (m_Device.GeneralSymbols.TemperatureDiagnosticChannel != null)
            {
                m_Device.GeneralSymbols.TemperatureDiagnosticChannel.AcquisitionOnCommand.OnCommand += AcquisitionOnCommand_OnCommand;
                m_Device.GeneralSymbols.TemperatureDiagnosticChannel.AcquisitionOffCommand.OnCommand += AcquisitionOffCommand_OnCommand;
            }

            // Injector channels are optional; the nested null checks in the helper skip any that
            // the device does not have.
            ConnectInjectorDiagnosticChannels();
        }

        public void Dispose()
        {
            // General Diagnostic only channel
            if (m_Device.GeneralSymbols.TemperatureDiagnosticChannel != null)
            {
                m_Device.GeneralSymbols.TemperatureDiagnosticChannel.AcquisitionOnCommand.OnCommand -= AcquisitionOnCommand_OnCommand;
                m_Device.GeneralSymbols.TemperatureDiagnosticChannel.AcquisitionOffCommand.OnCommand -= AcquisitionOffCommand_OnCommand;
            }

            // Without this, the channels' commands would keep references to this object and would
            // go on calling its handlers after disposal.
            DisconnectInjectorDiagnosticChannels();
        }

        /// <summary>
        /// Uses the same null checks as ConnectInjectorDiagnosticChannels, so it only touches
        /// channels that could have been subscribed.
        /// </summary>
        private void DisconnectInjectorDiagnosticChannels()
        {
            // Column Pneumatics diag channels
            if (m_Device.InjectorSymbols != null && m_Device.InjectorSymbols.ColumnPneumaticSymbols != null)
            {
                if (m_Device.InjectorSymbols.ColumnPneumaticSymbols.PressureDiagnosticChannel != null)
                {
                    m_Device.InjectorSymbols.ColumnPneumaticSymbols.PressureDiagnosticChannel.AcquisitionOnCommand.OnCommand -= AcquisitionOnCommand_OnCommand;
                    m_Device.InjectorSymbols.ColumnPneumaticSymbols.PressureDiagnosticChannel.AcquisitionOffCommand.OnCommand -= AcquisitionOffCommand_OnCommand;
                }

                if (m_Device.InjectorSymbols.ColumnPneumaticSymbols.TotalFlowDiagnosticChannel != null)
                {
                    m_Device.InjectorSymbols.ColumnPneumaticSymbols.TotalFlowDiagnosticChannel.AcquisitionOnCommand.OnCommand -= AcquisitionOnCommand_OnCommand;
                    m_Device.InjectorSymbols.ColumnPneumaticSymbols.TotalFlowDiagnosticChannel.AcquisitionOffCommand.OnCommand -= AcquisitionOffCommand_OnCommand;
                }
            }
        }

        private void ConnectInjectorDiagnosticChannels()
        {
            // Column Pneumatics diag channels
            if (m_Device.InjectorSymbols != null && m_Device.InjectorSymbols.ColumnPneumaticSymbols != null)
            {
                if (m_Device.InjectorSymbols.ColumnPneumaticSymbols.PressureDiagnosticChannel != null)
                {
                    m_Device.InjectorSymbols.ColumnPneumaticSymbols.PressureDiagnosticChannel.AcquisitionOnCommand.OnCommand += AcquisitionOnCommand_OnCommand;
                    m_Device.InjectorSymbols.ColumnPneumaticSymbols.PressureDiagnosticChannel.AcquisitionOffCommand.OnCommand += AcquisitionOffCommand_OnCommand;
                }

                if (m_Device.InjectorSymbols.ColumnPneumaticSymbols.TotalFlowDiagnosticChannel != null)
                {
                    m_Device.InjectorSymbols.ColumnPneumaticSymbols.TotalFlowDiagnosticChannel.AcquisitionOnCommand.OnCommand += AcquisitionOnCommand_OnCommand;
                    m_Device.InjectorSymbols.ColumnPneumaticSymbols.TotalFlowDiagnosticChannel.AcquisitionOffCommand.OnCommand += AcquisitionOffCommand_OnCommand;
                }
            }
        }

        private void AcquisitionOffCommand_OnCommand(CommandEventArgs args)
        {
            // A command executed with no run context changes no buffer.
            if (args.RunContext != null)
            {
                // The first buffer whose channel is the command's owner is used; if none is
                // registered for that channel, the command is ignored.
                DiagnosticChannelFilteringBuffer buffer = m_Device.DiagnosticChannelBuffers.FirstOrDefault(x => x.Channel == args.Command.Owner);
                if (buffer != null)
                {
                    buffer.StopNotification();
                }
            }
        }

        private void AcquisitionOnCommand_OnCommand(CommandEventArgs args)
        {
            if (args.RunContext != null)
            {
                DiagnosticChannelFilteringBuffer buffer = m_Device.DiagnosticChannelBuffers.FirstOrDefault(x => x.Channel == args.Command.Owner);
                if (buffer != null)
                {
                    // In a manual run notification starts from 0.0. Otherwise it starts at the
                    // command's retention time in minutes; for example, an On command scheduled at
                    // 3 minutes passes 3.
                    buffer.EnableNotification(args.RunContext.IsManual ? 0.0 : args.RetentionTime.Minutes);
                }
            }
        }
    }
}
