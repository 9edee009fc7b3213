/*
 * Connects the host's run and autosampler events to the control proxy for one GC device. The
 * constructor subscribes to proxy, device and autosampler events and creates the monitoring and
 * diagnostic sub-controllers; Dispose removes the same handlers and disposes those parts. When a
 * run is transferred from preflight, ramps and timetables are rebuilt from the program, the data
 * collection rate and standby state are set, and the method goes to the proxy. Broadcasts start or
 * abort the run, and the inject command and autosampler property sets forward their values to the
 * proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dionex.Chromeleon.Symbols;
using RALVORA.Common.Hardware;
using Constants = RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using RALVORA.Common.Log;
using RALVORA.Driver.Control;
using RALVORA.Driver.Symbols.Wrapper;

namespace RALVORA.Driver.Flight
{
    internal sealed class FlightController : IDisposable
    {
        private ControlProxy m_ControlProxy;
        private MelvidorGCDevice m_Device;
        private RunAbortedMonitor m_RunAbortedMonitor;
        private MonitoringFlightController m_MonitoringFlightController;
        private DiagnosticChannelFlightController m_DiagnosticChannelFlightController;
        private RampManager m_RampManager;
        private TimetableManager m_TimetableManager;

        /// <summary>
        /// The run-aborted monitor is given to the proxy before any handlers are attached.
        /// </summary>
        public FlightController(ControlProxy controlProxy, MelvidorGCDevice device)
        {
            m_RampManager = new RampManager();
            m_TimetableManager = new TimetableManager();

            m_ControlProxy = controlProxy;
            
            m_Device = device;
            
            m_RunAbortedMonitor = new RunAbortedMonitor(m_Device);
            m_ControlProxy.SetRunAbortedMonitor(m_RunAbortedMonitor);
            
            m_ControlProxy.InjectionDone += ControlProxy_InjectionDone;
            m_ControlProxy.VialMissing += ControlProxy_VialMissing;

            m_Device.ChromeleonDevice.OnTransferPreflightToRun += ChromeleonDevice_OnTransferPreflightToRun;
            m_Device.ChromeleonDevice.OnBroadcast += ChromeleonDevice_OnBroadcast;
            
            m_MonitoringFlightController  = new MonitoringFlightController(m_ControlProxy, m_Device);
            m_DiagnosticChannelFlightController = new DiagnosticChannelFlightController(m_Device);
            
            // Autosampler handlers are attached only when an autosampler device exists; Dispose
            // checks the same condition before detaching them.
            if (m_Device.AutosamplerSymbols.AutosamplerDevice != null)
            {
                m_Device.AutosamplerSymbols.InjectHandler.InjectCommand.OnCommand += InjectCommand_OnCommand;
                m_Device.AutosamplerSymbols.InjectHandler.PositionProperty.OnSetProperty += PositionProperty_OnSetProperty;
                m_Device.AutosamplerSymbols.InjectHandler.VolumeProperty.OnSetProperty += VolumeProperty_OnSetProperty;
            }
        }

        /// <summary>
        /// Pairs with DisconnectDataAvailableEvents; both pass the same acquisition command handler
        /// to the proxy.
        /// </summary>
        public void ConnectDataAvailableEvents()
        {
            m_ControlProxy.ConnectDataAvailableEvents(m_Device.AcquisitionCommandHandler);
        }

        public void DisconnectDataAvailableEvents()
        {
            m_ControlProxy.DisconnectDataAvailableEvents(m_Device.AcquisitionCommandHandler);
        }

        /// <summary>
        /// Detaches every handler the constructor attached and disposes the sub-controllers and the
        /// run-aborted monitor.
        /// </summary>
        public void Dispose()
        {
            if (m_Device.AutosamplerSymbols.AutosamplerDevice != null)
            {
                m_Device.AutosamplerSymbols.InjectHandler.PositionProperty.OnSetProperty -= PositionProperty_OnSetProperty;
                m_Device.AutosamplerSymbols.InjectHandler.VolumeProperty.OnSetProperty -= VolumeProperty_OnSetProperty;
                m_Device.AutosamplerSymbols.InjectHandler.InjectCommand.OnCommand -= InjectCommand_OnCommand;
            }
            
            m_DiagnosticChannelFlightController.Dispose();
            m_MonitoringFlightController.Dispose();
            
            m_Device.ChromeleonDevice.OnTransferPreflightToRun -= ChromeleonDevice_OnTransferPreflightToRun;
            m_Device.ChromeleonDevice.OnBroadcast -= ChromeleonDevice_OnBroadcast;
            m_ControlProxy.InjectionDone -= ControlProxy_InjectionDone;
            m_ControlProxy.VialMissing -= ControlProxy_VialMissing;
            m_RunAbortedMonitor.Dispose();
        }

        /// <summary>
        /// Reports the missing vial to the inject handler with the localized audit message; without
        /// an autosampler the event is ignored.
        /// </summary>
        private void ControlProxy_VialMissing(object sender, EventArgs e)
        {
            if (m_Device.AutosamplerSymbols.AutosamplerDevice != null)
            {
                m_Device.AutosamplerSymbols.InjectHandler.NotifyMissingVial(AuditMessageResources.SamplerVialMissing);
            }
        }

        /// <summary>
        /// Only manual, sample and emergency runs are handled; any other run context leaves the
        /// proxy untouched.
        /// </summary>
        private void ChromeleonDevice_OnTransferPreflightToRun(PreflightEventArgs args)
        {
            if (args.RunContext.IsManual || args.RunContext.IsSample || args.RunContext.IsEmergency)
            {
                // A lazy query that the ramp manager, the timetable manager, SetDataCollectionRate
                // and SendMethod each enumerate again.
                var steps = args.RunContext.ProgramSteps.OfType<IProgramStep>();

                // Rebuild ramps and timetables from run description
                m_RampManager.ClearAllRamp();
                m_TimetableManager.ClearAllTimeTable();
                // A manual run clears but does not rebuild, so it sends empty ramps and timetables
                // and only the IsManual flag and the steps tell the proxy about it.
                if (!args.RunContext.IsManual)
                {
                    m_RampManager.BuildAllRamps(steps);
                    m_TimetableManager.BuildAllTimetable(steps);
                }

                // The data collection rate and the standby ready state are both set before
                // SendMethod hands the method to the proxy.
                SetDataCollectionRate(steps);
				
				m_Device.GeneralSymbols.ReadyProperty.Value = Constants.ReadyState.Standby;

                m_ControlProxy.SendMethod(args.RunContext.IsManual, steps, m_RampManager.GCRamps, m_TimetableManager.Timetables);
            }
        }

        /// <summary>
        /// Uses the first DataCollectionRate assignment in the program, for example 10 gives 10.
        /// Without such a step, it falls back to the detector symbol's current value.
        /// </summary>
        private void SetDataCollectionRate(IEnumerable<IProgramStep> steps)
        {
            var dataCollectionStep = steps.OfType<IPropertyAssignmentStep>()
                                       .FirstOrDefault(x => x.Property.Name == "DataCollectionRate");
            if (dataCollectionStep != null)
            {
                m_Device.AcquisitionCommandHandler.SetDataCollectionRate(
                    (dataCollectionStep.Value as IDoublePropertyValue).Value.Value);
            }
            else
            {
                m_Device.AcquisitionCommandHandler.SetDataCollectionRate(
                    m_Device.DetectorSymbols.DataCollectionRateProperty.ChromeleonSymbol.Value.Value);
            }
        }

        /// <summary>
        /// The two checks are independent. RunStart or StartRuns starts the run only if the device
        /// is not already running, which avoids a second start of a run that is already underway.
        /// RunAbort or InjectStop aborts the run.
        /// </summary>
        private void ChromeleonDevice_OnBroadcast(BroadcastEventArgs args)
        {
            Logger.Driver.Debug("Broadcast = " + args.Broadcast);
            if (args.Broadcast == Broadcast.RunStart || args.Broadcast == Broadcast.StartRuns)
            {
                // Sequence won't release any run command until the instrument gets ready.
                // No need to handle the case that BeforeAutoStart is aborted.
                if (m_Device.GeneralSymbols.RunStateProperty.Value != Constants.RunState.Running)
                {
                    Logger.Driver.Debug("Starting run on GC for blank run or by software trigger");
                    m_ControlProxy.StartRun();
                }
            }
            if ((args.Broadcast == Broadcast.RunAbort) || (args.Broadcast == Broadcast.InjectStop))
            {
                m_ControlProxy.AbortRun();
            }
        }

        /// <summary>
        /// Volume is sent before position and both before Inject; a parameter that is missing or
        /// has no value is skipped, but the injection is still issued.
        /// </summary>
        private void InjectCommand_OnCommand(CommandEventArgs args)
        {
            Logger.Driver.Debug("Inject ");
            var volumeValue = args.ParameterValue(m_Device.AutosamplerSymbols.InjectHandler.InjectCommand.FindParameter("Volume")) as IDoubleParameterValue;
            if (volumeValue != null && volumeValue.Value != null)
            {
                Logger.Driver.Debug("FlightController.InjectCommand: SetProperty volume");
                m_ControlProxy.SendProperty(m_Device.AutosamplerSymbols.VolumeProperty, volumeValue.Value.Value);
            }

            var positionValue = args.ParameterValue(m_Device.AutosamplerSymbols.InjectHandler.InjectCommand.FindParameter("Position")) as IIntParameterValue;
            if (positionValue != null && positionValue.Value != null)
            {
                Logger.Driver.Debug("FlightController.InjectCommand: SetProperty position");
                m_ControlProxy.SendProperty(m_Device.AutosamplerSymbols.PositionProperty, positionValue.Value.Value);
            }
            
            m_ControlProxy.Inject();
        }

        /// <summary>
        /// Forwards the new position to the proxy through the property's hardware parameter;
        /// clearing the value (null) sends nothing.
        /// </summary>
        private void PositionProperty_OnSetProperty(SetPropertyEventArgs args)
        {
            Logger.Driver.Debug("FlightController.OnSetProperty: PositionProperty_OnSetProperty");
            var intArg = args as SetIntPropertyEventArgs;
            if (intArg.NewValue != null)
            {
                m_ControlProxy.SendProperty(intArg.Property.CustomData as IHardwareParameter, intArg.NewValue.Value);
            }
        }

        /// <summary>
        /// Forwards the new volume to the proxy in the same way as the position; a null value sends
        /// nothing.
        /// </summary>
        private void VolumeProperty_OnSetProperty(SetPropertyEventArgs args)
        {
            Logger.Driver.Debug("FlightController.OnSetProperty: VolumeProperty_OnSetProperty");
            var doubleArg = args as SetDoublePropertyEventArgs;
            if (doubleArg.NewValue != null)
            {
                m_ControlProxy.SendProperty(doubleArg.Property.CustomData as IHardwareParameter, doubleArg.NewValue.Value);
            }
        }

        /// <summary>
        /// Passes the proxy's completion signal on to the autosampler inject handler as the inject
        /// response.
        /// </summary>
        private void ControlProxy_InjectionDone(object sender, EventArgs e)
        {
            Logger.Driver.Debug("Injection done!");
            if (m_Device.AutosamplerSymbols != null)
            {
                m_Device.AutosamplerSymbols.InjectHandler.NotifyInjectResponse();
            }
        }
    }
}
