/*
 * Funnels every instrument command through one dispatcher thread so the asynchronous hardware
 * layer can be driven through plain method calls. Connect, GetConfiguration and SendConfiguration
 * block the caller until the queued work finishes or the 40 s timeout expires; the other commands
 * are queued and the caller does not wait. After StartUpdateSymbolsPeriodicRequest, a poll each
 * second refreshes the device symbols, feeds the monitoring buffer, the input port, the error
 * manager and the run aborted monitor, and raises InjectionDone after an Inject. A lost connection
 * or a dispatcher exception disposes the hardware layer, stops polling and raises ConnectionLost.
 * Commands that check m_HardwareLayer for null then do nothing until the next Connect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.Symbols;
using MELVIDOR.GC.Exception;
using MELVIDOR.GC.Threading;
using MELVIDOR.GC.Timetable;
using RALVORA.Common.Hardware;
using RALVORA.Common.i18n;
using RALVORA.Common.Log;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Control.Errors;
using RALVORA.Driver.Hardware;
using RALVORA.Driver.Hardware.Helper;
using RALVORA.Driver.Hardware.Simulation;
using RALVORA.Driver.Symbols.Wrapper;
using ComponentId = RALVORA.Driver.Hardware.Constants.ComponentId;
using ConfigurationParametersId = RALVORA.Driver.Hardware.Constants.ConfigurationParametersId;
using RunState = RALVORA.Common.Hardware.Constants.RunState;
using StatusParametersId = RALVORA.Driver.Hardware.Constants.StatusParametersId;

namespace RALVORA.Driver.Control
{
    /// <summary>
    /// This is the main object of the driver. Its purpose is to execute all the asynchronous command of the driver thanks
    /// to a synchronous interface.
    /// </summary>
    internal sealed class ControlProxy : IDisposable
    {
        /// <summary>
        /// Raised through OnAuditMessage for error manager events, dispatcher exceptions and
        /// timeouts in WaitForCompletion.
        /// </summary>
        public event EventHandler<AuditMessageEventArgs> AuditMessage;
        /// <summary>
        /// Raised only from HardwareLayer_ConnectionLost, after the hardware layer has been
        /// disposed and nulled; Dispatcher_OnException also ends up there.
        /// </summary>
        public event EventHandler ConnectionLost;
        /// <summary>
        /// Raised from the periodic poll, at most once per Inject call, when the run state is first
        /// seen as Running.
        /// </summary>
        public event EventHandler InjectionDone;
        /// <summary>
        /// Subscriptions are passed straight to the error manager, so that manager raises this
        /// event; the proxy itself never raises it.
        /// </summary>
        public event EventHandler VialMissing
        {
            add { m_ErrorManager.VialMissing += value; }
            remove { m_ErrorManager.VialMissing -= value; }
        }

        /// <summary>
        /// Timeout (in ms) for synchronous command.
        /// </summary>
        private const int m_Timeout = 40 * 1000;

        //Dispatcher thread
        private Dispatcher m_Dispatcher;

        //Monitoring
        public MonitoringBuffer MonitoringBuffer { get; private set; }

        /// <summary>
        /// Null before Connect and after a disconnect or a lost connection; each Connect replaces
        /// it with a new simulated or real layer.
        /// </summary>
        private IHardwareLayer m_HardwareLayer;

        //Period update symbol event
        private InvokePeriodicallyResult m_UpdateSymbolsPeriodicRequestResult;

        //Injection notification
        private volatile bool m_InjectionNotificationEnabled;
        /// <summary>
        /// May be null, in which case the poll skips the injection state update.
        /// </summary>
        private IInputPort_Provider m_InputPortProvider;

        //Error management
        private InstrumentErrorManager m_ErrorManager;

        //Run aborted monitor
        private RALVORA.Driver.Flight.RunAbortedMonitor m_RunAbortedMonitor;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inputPortProvider">The input port provider.</param>
        public ControlProxy(IInputPort_Provider inputPortProvider)
        {
            // Subscribed before the dispatcher starts, so errors found by the first poll already
            // reach AuditMessage.
            m_ErrorManager = new InstrumentErrorManager();
            m_ErrorManager.Error += ErrorManager_Error;
            m_InputPortProvider = inputPortProvider;
            m_InjectionNotificationEnabled = false;
            MonitoringBuffer = new MonitoringBuffer();

            //Start a dispatcher. This will execute all the asynchronous task in a synchronous way.
            m_Dispatcher = new Dispatcher("430GC Dispatcher thread");
            // Attached before Start so an exception thrown on the dispatcher thread is always
            // routed to the handler.
            m_Dispatcher.OnException += Dispatcher_OnException;
            m_Dispatcher.Start();

            //Init internal properties
            m_UpdateSymbolsPeriodicRequestResult = null;
        }

        /// <summary>
        /// The monitor may be left null; both AbortRun and the poll test for null before using it.
        /// </summary>
        public void SetRunAbortedMonitor(RALVORA.Driver.Flight.RunAbortedMonitor runAbortedMonitor)
        {
            m_RunAbortedMonitor = runAbortedMonitor;
        }

        /// <summary>
        /// Connect the driver to the instrument thanks its IP.
        /// </summary>
        /// <param name="IPAddress">IP address</param>
        /// <param name="dataPort">Port used to transfer data</param>
        /// <param name="simulation">Enable simulation mode</param>
        /// <param name="simulationConfiguration">The settings used for the simulation</param>
        /// <exception cref="MELVIDOR.GC.Exception.ConnectionFailedException">Thrown when the connection
        /// could not be established with the instrument</exception>
        public void Connect(string IPAddress, Int32 dataPort, bool simulation, SimulationConfiguration simulationConfiguration)
        {
            // Monitoring is stopped before the connection is rebuilt.
            MonitoringBuffer.StopMonitoring();
            // The lambda runs on the dispatcher thread, and Connect blocks on WaitForCompletion
            // until it ends or m_Timeout elapses.
            InvokeResult invokeResult = m_Dispatcher.Invoke((args) =>
            {
                // Tears down any previous layer first, including its ConnectionLost subscription,
                // so reconnecting never leaves two connections alive.
                DisconnectHardwareLayer();
                if (simulation)
                {
                    m_HardwareLayer = new SimulationHardwareLayer(simulationConfiguration);
                }
                else
                {
                    m_HardwareLayer = new HardwareLayer();
                }

                // Clears error state carried over from a previous connection before the new one
                // starts reporting.
                m_ErrorManager.Reset();
                m_HardwareLayer.ConnectionLost += HardwareLayer_ConnectionLost;
                try
                {
                    m_HardwareLayer.Connect(IPAddress, dataPort);
                }
                catch(MELVIDOR.GC.Exception.ConnectionFailedException)
                {
                    // On failure the new layer is torn down and nulled, so null checks elsewhere
                    // treat the proxy as disconnected. The exception then leaves the lambda and is
                    // rethrown to the caller by ThrowExceptionIfAny in WaitForCompletion.
                    DisconnectHardwareLayer();
                    throw;
                }
                return null;
            });
            // On timeout this returns false after raising an audit message, and Connect returns
            // without throwing.
            WaitForCompletion(invokeResult);
        }

        /// <summary>
        /// Disconnect the driver from the instrument.
        /// </summary>
        public void Disconnect()
        {
            // Stops new poll requests before teardown is queued. The caller does not wait for the
            // disconnection to complete.
            StopUpdateSymbolsPeriodicRequest();
            m_Dispatcher.Invoke((args) => { DisconnectHardwareLayer(); return null; });
        }

        /// <summary>
        /// Fill out the param configuration object with data from GC
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns>True if the configuration was obtained successfully; otherwise, false.</returns>
        public bool GetConfiguration(Configuration configuration)
        {
            // The configuration travels as x[0] and is filled in on the dispatcher thread. The
            // lambda returns true, so the result is false only on timeout; an exception from the
            // reads is rethrown instead.
            InvokeResult invokeResult = m_Dispatcher.Invoke((x) =>
            {
                GetConfigurationAsync(x[0] as Configuration);
                return true;
            }
            , configuration);
            // Short-circuit evaluation: Result is read only after the lambda completed in time.
            return this.WaitForCompletion(invokeResult) && (bool)(invokeResult.Result);
        }

        /// <summary>
        /// Send the input configuration assist to GC
        /// </summary>
        /// <param name="configuration">configuration to send GC</param>
        /// <returns></returns>
        public bool SendConfiguration(Configuration configuration)
        {
            // Same pattern as GetConfiguration: false means only a timeout; write failures surface
            // as exceptions.
            InvokeResult invokeResult = m_Dispatcher.Invoke((x) =>
            {
                SendConfigurationAsync(x[0] as Configuration);
                return true;
            }
            , configuration);
            return this.WaitForCompletion(invokeResult) && (bool)(invokeResult.Result);
        }

        /// <summary>
        /// Periodically update the symbol of the device.
        /// </summary>
        /// <param name="device">Device inside the driver</param>
        public void StartUpdateSymbolsPeriodicRequest(MelvidorGCDevice device)
        {
            // Cancels any running request so that only one periodic poll is ever active.
            if (m_UpdateSymbolsPeriodicRequestResult != null)
            {
                StopUpdateSymbolsPeriodicRequest();
            }

            // Polls once per second and hands device to UpdateSymbolsRequest as args[0].
            m_UpdateSymbolsPeriodicRequestResult = m_Dispatcher.InvokePeriodically(
                new TimeSpan(0, 0, 1),
                true,
                UpdateSymbolsRequest,
                device);
        }

        /// <summary>
        /// Execute a method run.
        /// </summary>
        /// <param name="isManual">True when it is a manual command</param>
        /// <param name="methodSteps">Steps to execute</param>
        /// <param name="ramps">Ramps to realize separately</param>
        /// <param name="timetables">Timetables to realize separately</param>
        public void SendMethod(bool isManual, IEnumerable<IProgramStep> methodSteps, IEnumerable<GCRamp> ramps, IEnumerable<GCTimetable> timetables)
        {
            // Queued without waiting. Ramps and timetables go out first, then each simple step,
            // then activation.
            m_Dispatcher.Invoke(args =>
            {
                // If the proxy is disconnected, the whole method is dropped without any error.
                if (m_HardwareLayer != null)
                {
                    IEnumerable<IProgramStep> localMethodSteps = args[1] as IEnumerable<IProgramStep>;

                    SendRampProgramSteps(args[2] as IEnumerable<GCRamp>);

                    SendTimetableProgramSteps(args[3] as IEnumerable<GCTimetable>);

                    foreach (IProgramStep programStep in localMethodSteps)
                    {
                        // isManual is read here from args[0], while NeedActivateMethod uses the
                        // captured parameter; both carry the same value.
                        SendSimpleProgramStep(programStep, (bool)args[0]);
                    }

                    // Activation is skipped only for a manual EndStabilization command sent alone
                    // (see NeedActivateMethod).
                    if (NeedActivateMethod(isManual, localMethodSteps))
                    {
                        m_HardwareLayer.ActivateMethod();
                    }
                }
                
                return null;
            }, isManual, methodSteps, ramps, timetables);
        }

        /// <summary>
        /// Stop a periodic update symbols request.
        /// </summary>
        /// <seealso cref="StartUpdateSymbolsPeriodicRequest"/>
        public void StopUpdateSymbolsPeriodicRequest()
        {
            // Cancel and then null, so StartUpdateSymbolsPeriodicRequest can see that no request
            // is active. Calling this again does nothing.
            if(m_UpdateSymbolsPeriodicRequestResult != null)
            {
                m_UpdateSymbolsPeriodicRequestResult.Cancel();
                m_UpdateSymbolsPeriodicRequestResult = null;
            }
        }

        /// <summary>
        /// Start a run.
        /// </summary>
        public void StartRun()
        {
            // Queued without waiting; unlike AbortRun there is no null check on the hardware layer
            // here.
            m_Dispatcher.Invoke(args => { m_HardwareLayer.StartRun(); return null; });
        }

        /// <summary>
        /// Abort a run.
        /// </summary>
        public void AbortRun()
        {
            m_Dispatcher.Invoke(args =>
            {
                // StopRun is sent only when connected, but the monitor is told of the abort in
                // either case.
                if (m_HardwareLayer != null)
                {
                    m_HardwareLayer.StopRun();
                }

                // Tells the monitor the abort came from Chromeleon, separately from the GC states
                // it receives on each poll.
                if (m_RunAbortedMonitor != null)
                {
                    m_RunAbortedMonitor.RunAbortedByChromeleon();
                }
                return null;
            });
        }

        /// <summary>
        /// Inject.
        /// </summary>
        public void Inject()
        {
            m_Dispatcher.Invoke(args =>
            {
                // Armed before Inject so the poll that later sees Running raises InjectionDone.
                // The field is volatile because the poll reads it on the dispatcher thread.
                m_InjectionNotificationEnabled = true;
                m_HardwareLayer.Inject();
                return null;
            });
        }

        /// <summary>
        /// Connect the Chromeleon channel to the GC "detector data" events to build the detector data
        /// chart.
        /// </summary>
        /// <param name="acquisitionCommandHandler">Acquisition command created by Chromeleon</param>
        public void ConnectDataAvailableEvents(AcquisitionCommandHandler acquisitionCommandHandler)
        {
            m_Dispatcher.Invoke(args =>
            {
                // Attaches the handler to the hardware layer instance that is current when this
                // queued call runs.
                acquisitionCommandHandler.ConnectDataAvailableEvents(m_HardwareLayer);
                return null;
            });
        }

        /// <summary>
        /// Disconnect the Chromeleon channel from the GC "detector data" events to build the detector data
        /// chart.
        /// </summary>
        /// <param name="acquisitionCommandHandler">Acquisition command created by Chromeleon</param>
        public void DisconnectDataAvailableEvents(AcquisitionCommandHandler acquisitionCommandHandler)
        {
            m_Dispatcher.Invoke(args =>
            {
                acquisitionCommandHandler.DisconnectDataAvailableEvents(m_HardwareLayer);
                return null;
            });
        }

        /// <summary>
        /// Send a property value to the hardware.
        /// </summary>
        /// <param name="hardwareParameter">Parameter to send to the hardware</param>
        /// <param name="value">Value to send</param>
        public void SendProperty(IHardwareParameter hardwareParameter, double value)
        {
            m_Dispatcher.Invoke((args) =>
            {
                // Arguments are boxed into args and unboxed with their exact types; an int passed
                // here would pick the int overload instead.
                IHardwareParameter localParameter = args[0] as IHardwareParameter;
                double localValue = (double)args[1];
                localParameter.SendToHardware(m_HardwareLayer, localValue);
                return null;
            }, hardwareParameter, value);
        }

        /// <summary>
        /// Send a property value to the hardware.
        /// </summary>
        /// <param name="hardwareParameter">Parameter to send to the hardware</param>
        /// <param name="value">Value to send</param>
        public void SendProperty(IHardwareParameter hardwareParameter, int value)
        {
            m_Dispatcher.Invoke((args) =>
            {
                // The unboxing cast must match the boxed type, which the int overload guarantees.
                IHardwareParameter localParameter = args[0] as IHardwareParameter;
                int localValue = (int)args[1];
                localParameter.SendToHardware(m_HardwareLayer, localValue);
                return null;
            }, hardwareParameter, value);
        }

        #region IDisposable

        /// <summary>
        /// Disconnect and dispose the internal control proxy.
        /// </summary>
        public void Dispose()
        {
            // Disconnection is queued first; TerminateDispatcher then waits for queued work, so
            // the hardware layer is torn down before the dispatcher is disposed.
            m_Dispatcher.Invoke(x => { DisconnectHardwareLayer(); return null; });
            TerminateDispatcher();
            m_ErrorManager.Error -= ErrorManager_Error;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Example: manual steps holding one command step named EndStabilization give false. Two
        /// command steps, or any non-manual call, give true. Non-command steps are ignored when
        /// counting.
        /// </summary>
        private static bool NeedActivateMethod(bool isManual, IEnumerable<IProgramStep> localMethodSteps)
        {
            bool activateMethod = true;
            var commandSteps = localMethodSteps.OfType<ICommandStep>();
            if (isManual && commandSteps.Count() == 1)
            {
                if (commandSteps.Any(x => x.Command.Name == "EndStabilization"))
                {
                    activateMethod = false;
                }
            }
            return activateMethod;
        }

        /// <summary>
        /// Afterwards m_Dispatcher is null, so no other method of this class may be called after
        /// Dispose.
        /// </summary>
        private void TerminateDispatcher()
        {
            // Lets all queued work, including the disconnect from Dispose, finish before the
            // handler is detached and the dispatcher disposed.
            m_Dispatcher.WaitForCompletion();
            m_Dispatcher.OnException -= Dispatcher_OnException;
            m_Dispatcher.Dispose();
            m_Dispatcher = null;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "No IDisposable")]
        private void ErrorManager_Error(object sender, ErrorEventArgs e)
        {
            // Maps three severities to audit levels; a severity outside this table makes the
            // indexer throw KeyNotFoundException.
            Dictionary<ErrorSeverity, AuditLevel> auditLevelMapping = new Dictionary<ErrorSeverity, AuditLevel>()
            {
                { ErrorSeverity.NoError, AuditLevel.Message },
                { ErrorSeverity.Soft, AuditLevel.Warning },
                { ErrorSeverity.Fatal, AuditLevel.Error },
            };
            // The resource format receives severity, code and message in that order.
            OnAuditMessage(auditLevelMapping[e.Severity],
                AuditMessageResources.InstrumentEventSeverityXCodeXMessageX,
                e.Severity, e.Code, e.Message);
        }

        /// <summary>
        /// Catch exception in the dispatcher thread
        /// </summary>
        private void Dispatcher_OnException(object sender, OnExceptionEventArgs e)
        {
            // Every dispatcher exception is logged, audited and then handled exactly like a lost
            // connection.
            Logger.Driver.Error("Dispatcher exception", e.CaughtException);
            // For a HardwareException, InvariantMessage is audited instead of Message.
            HardwareException ex = e.CaughtException as HardwareException;
            if (ex != null)
            {
                OnAuditMessage(AuditLevel.Error, ex.InvariantMessage);
            }
            else
            {
                OnAuditMessage(AuditLevel.Error, e.CaughtException.Message);
            }

            HardwareLayer_ConnectionLost(this, new EventArgs());
        }

        /// <summary>
        /// Sends the 'AuditMessage' event.
        /// </summary>
        /// <param name="level">Level of the audit</param>
        /// <param name="message">message to write into the audit.</param>
        /// <seealso cref="AuditMessage"/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.", MessageId = "2", Justification = "Method not called from an external assembly")]
        private void OnAuditMessage(AuditLevel level, string message, params object[] args)
        {
            // With no subscriber the message is dropped. Otherwise it is formatted with the
            // current culture.
            if (AuditMessage != null)
            {
                AuditMessage(this, new AuditMessageEventArgs(level, String.Format(CultureInfo.CurrentCulture, message, args)));
            }
        }

        /// <summary>
        /// Wait asynchronous request execution to be terminated.
        /// </summary>
        /// <param name="invokeResult">The request result to wait for completion.</param>
        /// <returns>True if the request has been completed; otherwise, false.</returns>
        private bool WaitForCompletion(InvokeResult invokeResult)
        {
            // Blocks for at most m_Timeout, that is 40 * 1000 = 40000 ms.
            if (invokeResult.WaitForCompletion(m_Timeout))
            {
                // Rethrows on the caller thread any exception the lambda threw, so true means the
                // lambda finished without error.
                invokeResult.ThrowExceptionIfAny();
            }
            else
            {
                OnAuditMessage(AuditLevel.Error, AuditMessageResources.ATimeoutHasOccuredWhileCommunicatingWithTheInstrument);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on the dispatcher thread and reads the instrument one value at a time.
        /// Sub-component values are read only when their parent component is reported as present.
        /// </summary>
        private void GetConfigurationAsync(Configuration configuration)
        {
            // General
            configuration.Driver.General.FirmwareVersion = m_HardwareLayer.ReadDouble(StatusParametersId.FirmwareVersion, false);
            configuration.Driver.General.PressureUnit = ProtocolValueConverter.ConvertToPressureUnit(m_HardwareLayer.ReadInteger(ConfigurationParametersId.EFCPressureUnit, false));

            // Miscellaneous
            configuration.Driver.Miscellaneous.ExternalEvents = m_HardwareLayer.CheckIfComponentPresent(ComponentId.ExternalEvents);
            // Marked configured unconditionally once the reads above have succeeded.
            configuration.Driver.Miscellaneous.Configured = true;

            // Autosampler
            configuration.Driver.Autosampler.AutosamplerType = ProtocolValueConverter.ConvertToAutosamplerType(m_HardwareLayer.CheckIfComponentPresent(ComponentId.SID), m_HardwareLayer.ReadTypeOfComponent(ComponentId.SID));

            // Injector
            configuration.Driver.Injector.Type = ProtocolValueConverter.ConvertToInjectorType(m_HardwareLayer.CheckIfComponentPresent(ComponentId.Injector), m_HardwareLayer.ReadTypeOfComponent(ComponentId.Injector));
            // Temperature limit and EFC type are read only when an injector is present; outlet
            // pressure is read only when an EFC is also present.
            if (configuration.Driver.Injector.Type != InjectorType.None)
            {
                configuration.Driver.Injector.TemperatureLimit = ProtocolValueConverter.ConvertDoubleToInt(m_HardwareLayer.ReadDouble(ConfigurationParametersId.InjectorMaximumTemperature, false));
                configuration.Driver.Injector.EFCType = ProtocolValueConverter.ConvertToInjectorEFCType(m_HardwareLayer.CheckIfComponentPresent(ComponentId.InjectorEFC), m_HardwareLayer.ReadTypeOfComponent(ComponentId.InjectorEFC));
                if (configuration.Driver.Injector.EFCType != InjectorEFCType.None)
                {
                    configuration.Driver.Injector.OutletPressure = ProtocolValueConverter.ConvertToOutletPressure(m_HardwareLayer.ReadInteger(ConfigurationParametersId.ColumnOutletPressure, false));
                }
            }

            // Column Oven
            configuration.Driver.ColumnOven.TemperatureLimit = ProtocolValueConverter.ConvertDoubleToInt(m_HardwareLayer.ReadDouble(ConfigurationParametersId.OvenMaxTemperature, false));
            // Carrier gas and column mode are read whatever the oven fitting.
            configuration.Driver.ColumnOven.CarrierGas = ProtocolValueConverter.ConvertToCarrierGas(m_HardwareLayer.ReadInteger(ConfigurationParametersId.ColumnCarrierGas, false));
            configuration.Driver.ColumnOven.Mode = ProtocolValueConverter.ConvertToColumnMode(m_HardwareLayer.ReadInteger(ConfigurationParametersId.ColumnMode, false));
            configuration.Driver.ColumnOven.Configured = true;

            // Detector
            configuration.Driver.Detector.Type = ProtocolValueConverter.ConvertToDetectorType(m_HardwareLayer.CheckIfComponentPresent(ComponentId.Detector), m_HardwareLayer.ReadTypeOfComponent(ComponentId.Detector));
            // Same nesting as the injector: detector extras are read only when a detector is
            // present, and makeup gas only with a detector EFC.
            if (configuration.Driver.Detector.Type != DetectorType.None)
            {
                configuration.Driver.Detector.TemperatureLimit = ProtocolValueConverter.ConvertDoubleToInt(m_HardwareLayer.ReadDouble(ConfigurationParametersId.DetectorMaximumTemperature, false));
                configuration.Driver.Detector.AnalogOut = m_HardwareLayer.CheckIfComponentPresent(ComponentId.AnalogOut);
                configuration.Driver.Detector.EFCType = ProtocolValueConverter.ConvertToDetectorEFCType(m_HardwareLayer.CheckIfComponentPresent(ComponentId.DetectorEFC), m_HardwareLayer.ReadTypeOfComponent(ComponentId.DetectorEFC));
                if (configuration.Driver.Detector.EFCType != DetectorEFCType.None)
                {
                    configuration.Driver.Detector.MakeupGas = ProtocolValueConverter.ConvertToMakeupGas(m_HardwareLayer.ReadInteger(ConfigurationParametersId.DetectorMakeupGas, false));
                }
            }

            // Compute limit of the inlet EFC max flow

            Hardware.Socket.ParameterInfoResponse informationParameter = m_HardwareLayer.GetParameterInformation(6);

            // Set even when no injector is present, from the current upper limit of the parameter
            // that GetParameterInformation returns.
            configuration.Driver.Injector.EFCFlowLimit = informationParameter.CurrentUpperLimit;
        }

        /// <summary>
        /// Writes back only the pressure unit and the temperature limits; types, gases and modes
        /// read in GetConfigurationAsync are not sent.
        /// </summary>
        private void SendConfigurationAsync(Configuration configuration)
        {
            // General
            m_HardwareLayer.WriteInteger(ConfigurationParametersId.EFCPressureUnit, ProtocolValueConverter.ConvertFromPressureUnit(configuration.Driver.General.PressureUnit), false);

            // Injector
            if (configuration.Driver.Injector.Type != InjectorType.None)
            {
                // The limit is passed to WriteDouble; its type comes from ConvertDoubleToInt in
                // GetConfigurationAsync.
                m_HardwareLayer.WriteDouble(ConfigurationParametersId.InjectorMaximumTemperature, configuration.Driver.Injector.TemperatureLimit, false);
            }

            // Column Oven
            m_HardwareLayer.WriteDouble(ConfigurationParametersId.OvenMaxTemperature, configuration.Driver.ColumnOven.TemperatureLimit, false);

            // Detector
           
            if (configuration.Driver.Detector.Type != DetectorType.None)
            {
                m_HardwareLayer.WriteDouble(ConfigurationParametersId.DetectorMaximumTemperature, configuration.Driver.Detector.TemperatureLimit, false);
            }
        }

        /// <summary>
        /// Invoked every second on the dispatcher thread. It does nothing while disconnected and
        /// returns a new object as its result.
        /// </summary>
        private object UpdateSymbolsRequest(params object[] args)
        {
            if(m_HardwareLayer != null)
            {
                // UpdateSymbols must run first, because every step below reads the symbols it has
                // just refreshed.
                MelvidorGCDevice device = args[0] as MelvidorGCDevice;
                device.UpdateSymbols(m_HardwareLayer);
                // Pushes one signal level sample into the monitoring buffer on every poll.
                MonitoringBuffer.Push(device.DetectorSymbols.SignalLevelProperty.ChromeleonSymbol.Value.Value);
                //We need to delay the termination of the device until the run has been completely stop by the GC
                device.ChromeleonDevice.DelayTermination = device.GeneralSymbols.RunStateProperty.Value == RunState.Running;
                // Uses the run state refreshed by UpdateSymbols above.
                NotifyInjectionDoneIfNeeded(device);

                //Error management
                double lastErrorTime;
                int lastErrorCode;
                int lastNumberOfEventInLog;
                // Reads the last error time, error code and event log count on every poll and
                // passes them to the error manager.
                m_HardwareLayer.GetError(out lastErrorTime, out lastErrorCode, out lastNumberOfEventInLog);
                m_ErrorManager.Update(lastErrorTime, lastErrorCode, lastNumberOfEventInLog);

                // Notification of the run aborted monitor
                if (m_RunAbortedMonitor != null)
                {
                    // Forwards the current GC run state on every poll.
                    m_RunAbortedMonitor.UpdateGCState(device.GeneralSymbols.RunStateProperty.Value);
                }
            }
            return new object();
        }

        private void NotifyInjectionDoneIfNeeded(MelvidorGCDevice device)
        {
            // Entering Running is taken as proof that the injection happened; the input port gets
            // this state on every poll, not only after Inject.
            bool injectionDone = device.GeneralSymbols.RunStateProperty.Value == RunState.Running;

            // A null provider skips the input port update; InjectionDone handling still runs.
            if (m_InputPortProvider != null)
            {
                m_InputPortProvider.Update(injectionDone);
            }

            // Set by Inject, so InjectionDone fires once for each Inject call, on the first poll
            // that sees Running, and is then disarmed.
            if (m_InjectionNotificationEnabled)
            {
                if (injectionDone)
                {
                    m_InjectionNotificationEnabled = false;
                    if (InjectionDone != null)
                    {
                        InjectionDone(this, new EventArgs());
                    }
                }
            }
            
        }

        /// <summary>
        /// The null guard means repeated loss reports raise ConnectionLost only once per
        /// connection. Unlike DisconnectHardwareLayer, it neither unsubscribes nor calls Disconnect
        /// before disposing.
        /// </summary>
        private void HardwareLayer_ConnectionLost(object sender, EventArgs e)
        {
            if (m_HardwareLayer != null)
            {
                // Stops the poll so that no further requests are queued against the layer being
                // disposed.
                StopUpdateSymbolsPeriodicRequest();
                m_HardwareLayer.Dispose();
                m_HardwareLayer = null;
                if (ConnectionLost != null)
                {
                    ConnectionLost(this, new EventArgs());
                }
            }
        }

        private void DisconnectHardwareLayer()
        {
            if (m_HardwareLayer != null)
            {
                // Unsubscribes first so a ConnectionLost raised during Disconnect does not reach
                // HardwareLayer_ConnectionLost or raise the public event.
                m_HardwareLayer.ConnectionLost -= HardwareLayer_ConnectionLost;
                m_HardwareLayer.Disconnect();
                m_HardwareLayer.Dispose();
                m_HardwareLayer = null;
            }
        }

        /// <summary>
        /// Commands are executed only for manual requests; in a method run, command steps whose
        /// CustomData is a hardware parameter are skipped here.
        /// </summary>
        private void SendCommandStep(ICommandStep command, bool isManual)
        {
            IHardwareParameter hardwareParameter = command.Command.CustomData as IHardwareParameter;
            if (hardwareParameter != null)
            {
                if (isManual)
                {
                    hardwareParameter.ExecuteCommandOnHardware(m_HardwareLayer);
                }
            }
        }

        /// <summary>
        /// A step is tested against each step interface in turn, and every branch it matches runs.
        /// </summary>
        private void SendSimpleProgramStep(IProgramStep programStep, bool isManual)
        {
            IPropertyAssignmentStep propertyAssignment = programStep as IPropertyAssignmentStep;
            if(propertyAssignment != null)
            {
                SendPropertyStep(propertyAssignment, isManual);
            }
            ICommandStep command = programStep as ICommandStep;
            if (command != null)
            {
                SendCommandStep(command, isManual);
            }
            IRampStep ramp = programStep as IRampStep;
            if (ramp != null)
            {
                // Ramp steps only reset the change monitor here; ramp data itself goes out through
                // SendRampProgramSteps.
                IHardwareParameter parameter = ramp.StartValue.Property.CustomData as IHardwareParameter;
                if (parameter != null)
                {
                    parameter.ResetChangeMonitorToInitialState();
                }
            }
        }

        private void SendPropertyStep(IPropertyAssignmentStep propertyAssignment, bool isManual)
        {
            IHardwareParameter localParameter = propertyAssignment.Property.CustomData as IHardwareParameter;
            if (localParameter != null)
            {
                // A value goes out immediately when the parameter has no timetable id or the
                // request is manual; otherwise it is left to the timetables.
                if (localParameter.TimetableParametersId == null || isManual)
                {
                    // Only int and double values are sent; other value types are skipped, though
                    // the monitor is still reset.
                    IIntPropertyValue intPropertyValue = propertyAssignment.Value as IIntPropertyValue;
                    if(intPropertyValue != null)
                    {
                        localParameter.SendToHardware(m_HardwareLayer, intPropertyValue.Value);
                    }
                    IDoublePropertyValue doublePropertyValue = propertyAssignment.Value as IDoublePropertyValue;
                    if (doublePropertyValue != null)
                    {
                        localParameter.SendToHardware(m_HardwareLayer, doublePropertyValue.Value);
                    }
                }
                // Reset runs whether or not a value was sent.
                localParameter.ResetChangeMonitorToInitialState();
            }
        }

        /// <summary>
        /// Each ramp is sent as is, in enumeration order.
        /// </summary>
        private void SendRampProgramSteps(IEnumerable<GCRamp> ramps)
        {
            foreach (GCRamp gcRamp in ramps)
            {
                m_HardwareLayer.SendRamp(gcRamp);
            }
        }

        private void SendTimetableProgramSteps(IEnumerable<GCTimetable> timetables)
        {
            foreach (GCTimetable timetable in timetables)
            {
                // Each timetable is consolidated before it is sent.
                timetable.Consolidate();
                m_HardwareLayer.SendTimetable(timetable);
            }
        }

        #endregion
    }
}
