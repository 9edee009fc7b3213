// Stand-in for the host itself: the concrete IDDK that keeps the symbol tree, records what the driver reports and raises preflight, run and broadcast events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.Symbols;

namespace HostApi
{
    /// <summary>
    /// The host as the driver sees it. A host program creates one, hands it to the driver
    /// (InitPorts, Init), then drives the driver through it: SetFromUser / ExecuteFromUser on the
    /// symbols, Preflight, BatchPreflight, RunSteps, RaiseBroadcast, Abort. What the driver reports
    /// arrives through the events and lists here.
    /// </summary>
    public partial class HostDDK : IDDK
    {
        [ThreadStatic]
        private static List<HostAuditMessage> t_PreflightMessages;

        private readonly List<HostDevice> m_Devices = new List<HostDevice>();
        private readonly List<HostAuditMessage> m_AuditMessages = new List<HostAuditMessage>();
        private readonly List<HostInputPort> m_InputPorts = new List<HostInputPort>();
        private readonly ManualResetEvent m_AbortEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent m_InjectEvent = new ManualResetEvent(false);
        private readonly object m_RunLock = new object();
        private bool m_Running;

        /// <summary>
        /// Every audit message, as it arrives (also those written during a preflight).
        /// </summary>
        public event Action<HostAuditMessage> AuditMessageReceived;

        /// <summary>
        /// New points of a channel (values already multiplied by its signal factor).
        /// </summary>
        public event Action<HostChannel, DataPointEx[]> DataReceived;

        /// <summary>
        /// The driver ended the data of a channel (NoMoreData).
        /// </summary>
        public event Action<HostChannel> DataComplete;

        public event Action<HostInputPort> InputPortUpdated;

        /// <summary>
        /// The Connect command of a device was run; the host program should connect the driver
        /// (sender is the device).
        /// </summary>
        public event EventHandler ConnectRequested;

        /// <summary>
        /// The driver called Disconnect (sender is this DDK) or the Disconnect command of a device
        /// was run (sender is the device); the host program should disconnect the driver.
        /// </summary>
        public event EventHandler DisconnectRequested;

        /// <summary>
        /// A device asked to abort the sample, with its reason; a run in RunSteps is aborted.
        /// </summary>
        public event Action<HostDevice, string> SampleAbortRequested;

        /// <summary>
        /// The driver reported that an injection is done.
        /// </summary>
        public event Action<HostInjectHandler> InjectResponded;

        /// <summary>
        /// The driver reported a missing vial; a run in RunSteps is aborted.
        /// </summary>
        public event Action<HostInjectHandler, string> MissingVial;

        /// <summary>
        /// All devices and channels, in creation order.
        /// </summary>
        public ReadOnlyCollection<HostDevice> Devices
        {
            get { lock (m_Devices) { return new ReadOnlyCollection<HostDevice>(m_Devices.ToList()); } }
        }

        /// <summary>
        /// The roots of the symbol tree: devices and channels without owner.
        /// </summary>
        public IEnumerable<HostDevice> TopLevelDevices
        {
            get { return Devices.Where(x => x.Owner == null); }
        }

        public ReadOnlyCollection<HostAuditMessage> AuditMessages
        {
            get { lock (m_AuditMessages) { return new ReadOnlyCollection<HostAuditMessage>(m_AuditMessages.ToList()); } }
        }

        public ReadOnlyCollection<HostInputPort> InputPorts
        {
            get { lock (m_InputPorts) { return new ReadOnlyCollection<HostInputPort>(m_InputPorts.ToList()); } }
        }

        /// <summary>
        /// True while RunSteps runs.
        /// </summary>
        public bool IsRunning
        {
            get { lock (m_RunLock) { return m_Running; } }
        }

        #region IDDK
        public IDevice CreateDevice(string name, string helpText)
        {
            return AddDevice(new HostDevice(this, name, helpText));
        }

        public IChannel CreateChannel(string name, string helpText, ITypeDouble signalType)
        {
            return (HostChannel)AddDevice(new HostChannel(this, name, helpText, (HostTypeDouble)signalType));
        }

        public ITypeInt CreateInt(int minimum, int maximum)
        {
            return new HostTypeInt(minimum, maximum);
        }

        public ITypeDouble CreateDouble(double minimum, double maximum, int digits)
        {
            return new HostTypeDouble(minimum, maximum, digits);
        }

        public ITypeString CreateString(int maxLength)
        {
            return new HostTypeString(maxLength);
        }

        public IInputPort_Provider CreateInputPort(IPortProvidingDriver driver, string name)
        {
            var port = new HostInputPort(this, name);
            lock (m_InputPorts)
            {
                m_InputPorts.Add(port);
            }
            return port;
        }

        public void Disconnect()
        {
            Raise(DisconnectRequested, this);
        }
        #endregion

        #region symbol tree
        /// <summary>
        /// The symbol at a full dotted path such as "GC.Temperature.Nominal", or null.
        /// </summary>
        public HostSymbol FindSymbol(string path)
        {
            foreach (HostDevice device in TopLevelDevices)
            {
                if (device.Name == path)
                {
                    return device;
                }
                if (path.StartsWith(device.Name + ".", StringComparison.Ordinal))
                {
                    HostSymbol found = device.FindChild(path.Substring(device.Name.Length + 1));
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets Connected on every device made with CreateDevice; the host program calls it after
        /// the driver's Connect and Disconnect.
        /// </summary>
        public void SetConnected(bool connected)
        {
            foreach (HostDevice device in Devices.Where(x => x.ConnectedProperty != null))
            {
                device.ConnectedProperty.Update(connected ? 1 : 0);
            }
        }

        /// <summary>
        /// A property assignment step for a method, the value checked as for a user write
        /// (ArgumentException when the path is unknown or the value refused).
        /// </summary>
        public HostPropertyAssignmentStep CreatePropertyStep(double minutes, string path, string valueText)
        {
            var property = FindSymbol(path) as HostProperty;
            if (property == null)
            {
                throw new ArgumentException("no property " + path);
            }
            return new HostPropertyAssignmentStep(minutes, property, property.CreateValue(valueText));
        }

        /// <summary>
        /// A command step for a method, its parameters checked (ArgumentException when the path is
        /// unknown or a parameter refused).
        /// </summary>
        public HostCommandStep CreateCommandStep(double minutes, string path, IDictionary<string, string> parameterValues)
        {
            var command = FindSymbol(path) as HostCommand;
            if (command == null)
            {
                throw new ArgumentException("no command " + path);
            }
            return new HostCommandStep(minutes, command, command.CreateParameterValues(parameterValues));
        }
        #endregion

        #region preflight, broadcasts and runs
        /// <summary>
        /// Preflights a program: OnPreflightBegin on every device, OnPreflightCommand for each
        /// command step, OnPreflightEnd on every device. The context's check flags (IsSemanticCheck,
        /// IsReadyCheck, IsPreExecCheck) say which preflight it is. The result holds the audit
        /// messages written meanwhile; an Error among them fails the preflight.
        /// </summary>
        public HostPreflightResult Preflight(IRunContext runContext)
        {
            return CapturePreflightMessages(() =>
            {
                var args = new PreflightEventArgs(runContext);
                foreach (HostDevice device in Devices)
                {
                    device.RaisePreflightBegin(args);
                }
                foreach (ICommandStep step in runContext.ProgramSteps.OfType<ICommandStep>())
                {
                    var command = step.Command as HostCommand;
                    if (command != null)
                    {
                        command.RaisePreflightCommand(runContext, step.Retention, ParameterValuesOf(step));
                    }
                }
                foreach (HostDevice device in Devices)
                {
                    device.RaisePreflightEnd(args);
                }
            });
        }

        /// <summary>
        /// Preflights a batch of samples: OnBatchPreflightBegin, then OnBatchPreflightSample for
        /// each sample, on every device. The result is as for Preflight.
        /// </summary>
        public HostPreflightResult BatchPreflight(IEnumerable<ISamplePreflight> samples)
        {
            return CapturePreflightMessages(() =>
            {
                foreach (HostDevice device in Devices)
                {
                    device.RaiseBatchPreflightBegin(new BatchPreflightEventArgs());
                }
                foreach (ISamplePreflight sample in samples)
                {
                    var args = new SamplePreflightEventArgs(sample);
                    foreach (HostDevice device in Devices)
                    {
                        device.RaiseBatchPreflightSample(args);
                    }
                }
            });
        }

        /// <summary>
        /// OnSequenceEnd on every device.
        /// </summary>
        public void RaiseSequenceEnd()
        {
            var args = new SequencePreflightEventArgs();
            foreach (HostDevice device in Devices)
            {
                device.RaiseSequenceEnd(args);
            }
        }

        /// <summary>
        /// OnTransferPreflightToRun on every device: the program is handed over for execution.
        /// </summary>
        public void RaiseTransferPreflightToRun(IRunContext runContext)
        {
            var args = new PreflightEventArgs(runContext);
            foreach (HostDevice device in Devices)
            {
                device.RaiseTransferPreflightToRun(args);
            }
        }

        /// <summary>
        /// OnBroadcast on every device.
        /// </summary>
        public void RaiseBroadcast(Broadcast broadcast)
        {
            var args = new BroadcastEventArgs(broadcast);
            foreach (HostDevice device in Devices)
            {
                device.RaiseBroadcast(args);
            }
        }

        /// <summary>
        /// Executes one step of a run: a property assignment raises OnSetProperty when the driver
        /// handles it, a command raises OnCommand with its parameters, a broadcast is sent to every
        /// device. Other steps (ramps, sync) and the other assignments were handed over with the
        /// program at OnTransferPreflightToRun.
        /// </summary>
        public void ExecuteStep(IRunContext runContext, IProgramStep step)
        {
            var assignment = step as IPropertyAssignmentStep;
            if (assignment != null)
            {
                var property = assignment.Property as HostProperty;
                if (property != null && property.HasSetPropertyHandler)
                {
                    property.RaiseSetProperty(assignment.Value);
                }
            }
            var commandStep = step as ICommandStep;
            if (commandStep != null)
            {
                var command = commandStep.Command as HostCommand;
                if (command != null)
                {
                    command.RaiseCommand(runContext, step.Retention, ParameterValuesOf(commandStep));
                }
            }
            var broadcastStep = step as IBroadcastStep;
            if (broadcastStep != null)
            {
                RaiseBroadcast(broadcastStep.Broadcast);
            }
        }

        /// <summary>
        /// Runs a program that has passed its preflight, blocking until it ends: the program is
        /// handed over (OnTransferPreflightToRun), then each step is executed (ExecuteStep) at its
        /// time in minutes from the start, in real time; steps before time 0 are executed at once.
        /// After an Inject command the clock holds until the driver reports the injection done.
        /// The run ends at ProgramTime, once no device delays its termination. Abort (or a missing
        /// vial, or a device's AbortSample) stops it: RunAbort is broadcast and false returned.
        /// </summary>
        public bool RunSteps(IRunContext runContext)
        {
            lock (m_RunLock)
            {
                if (m_Running)
                {
                    throw new InvalidOperationException("a run is already running");
                }
                m_Running = true;
                m_AbortEvent.Reset();
            }
            try
            {
                RaiseTransferPreflightToRun(runContext);
                DateTime origin = DateTime.UtcNow;
                foreach (IProgramStep step in runContext.ProgramSteps)
                {
                    double minutes = Math.Max(0.0, step.Retention.Minutes);
                    if (!WaitUntil(origin.AddMinutes(minutes)))
                    {
                        return Aborted();
                    }
                    bool isInject = IsInject(step);
                    if (isInject)
                    {
                        m_InjectEvent.Reset();
                    }
                    ExecuteStep(runContext, step);
                    if (isInject)
                    {
                        if (WaitHandle.WaitAny(new WaitHandle[] { m_InjectEvent, m_AbortEvent }) == 1)
                        {
                            return Aborted();
                        }
                        origin = DateTime.UtcNow.AddMinutes(-minutes);
                    }
                }
                if (!WaitUntil(origin.AddMinutes(runContext.ProgramTime.Minutes)))
                {
                    return Aborted();
                }
                // The end of the run waits while a device delays its termination.
                while (Devices.Any(x => x.DelayTermination))
                {
                    if (m_AbortEvent.WaitOne(100))
                    {
                        return Aborted();
                    }
                }
                return true;
            }
            finally
            {
                lock (m_RunLock)
                {
                    m_Running = false;
                }
            }
        }

        /// <summary>
        /// Stops the run in RunSteps, if any (RunSteps then broadcasts RunAbort).
        /// </summary>
        public void Abort()
        {
            m_AbortEvent.Set();
        }

        /// <summary>
        /// A single action of the host user, as a manual run of one step: preflight (IsManual,
        /// IsPreExecCheck); when it has no error, the step goes to the driver, directly through
        /// OnSetProperty / OnCommand if the driver handles the symbol that way, else handed over
        /// with OnTransferPreflightToRun.
        /// </summary>
        public HostPreflightResult RunUserStep(IProgramStep step)
        {
            var runContext = new HostRunContext(new[] { step }) { IsManual = true, IsPreExecCheck = true };
            HostPreflightResult result = Preflight(runContext);
            if (result.HasErrors)
            {
                return result;
            }
            runContext.IsPreExecCheck = false;
            var assignment = step as IPropertyAssignmentStep;
            var property = assignment != null ? assignment.Property as HostProperty : null;
            var commandStep = step as ICommandStep;
            var command = commandStep != null ? commandStep.Command as HostCommand : null;
            if ((property != null && property.HasSetPropertyHandler) || (command != null && command.HasCommandHandler))
            {
                ExecuteStep(runContext, step);
            }
            else
            {
                RaiseTransferPreflightToRun(runContext);
            }
            return result;
        }
        #endregion

        #region called by the symbols
        internal void AddAuditMessage(HostDevice device, AuditLevel level, string text)
        {
            var message = new HostAuditMessage(device.Path, level, text);
            lock (m_AuditMessages)
            {
                m_AuditMessages.Add(message);
            }
            if (t_PreflightMessages != null)
            {
                t_PreflightMessages.Add(message);
            }
            var handler = AuditMessageReceived;
            if (handler != null)
            {
                handler(message);
            }
        }

        internal void ChannelDataReceived(HostChannel channel, DataPointEx[] points)
        {
            var handler = DataReceived;
            if (handler != null)
            {
                handler(channel, points);
            }
        }

        internal void ChannelDataComplete(HostChannel channel)
        {
            var handler = DataComplete;
            if (handler != null)
            {
                handler(channel);
            }
        }

        internal void InputPortChanged(HostInputPort port)
        {
            var handler = InputPortUpdated;
            if (handler != null)
            {
                handler(port);
            }
        }

        internal void RequestConnect(HostDevice device)
        {
            Raise(ConnectRequested, device);
        }

        internal void RequestDisconnect(HostDevice device)
        {
            Raise(DisconnectRequested, device);
        }

        internal void RequestAbortSample(HostDevice device, string reason)
        {
            var handler = SampleAbortRequested;
            if (handler != null)
            {
                handler(device, reason);
            }
            Abort();
        }

        internal void InjectDone(HostInjectHandler injectHandler)
        {
            m_InjectEvent.Set();
            var handler = InjectResponded;
            if (handler != null)
            {
                handler(injectHandler);
            }
        }

        internal void VialMissing(HostInjectHandler injectHandler, string message)
        {
            AddAuditMessage(injectHandler.Device, AuditLevel.Error, message);
            var handler = MissingVial;
            if (handler != null)
            {
                handler(injectHandler, message);
            }
            Abort();
        }
        #endregion

        private HostDevice AddDevice(HostDevice device)
        {
            lock (m_Devices)
            {
                m_Devices.Add(device);
            }
            return device;
        }

        private static HostPreflightResult CapturePreflightMessages(Action preflight)
        {
            List<HostAuditMessage> outer = t_PreflightMessages;
            t_PreflightMessages = new List<HostAuditMessage>();
            try
            {
                preflight();
                return new HostPreflightResult(t_PreflightMessages);
            }
            finally
            {
                if (outer != null)
                {
                    outer.AddRange(t_PreflightMessages);
                }
                t_PreflightMessages = outer;
            }
        }

        private static IEnumerable<IParameterValue> ParameterValuesOf(ICommandStep step)
        {
            var hostStep = step as HostCommandStep;
            return hostStep != null ? hostStep.ParameterValues : Enumerable.Empty<IParameterValue>();
        }

        private static bool IsInject(IProgramStep step)
        {
            var commandStep = step as ICommandStep;
            var command = commandStep != null ? commandStep.Command as HostCommand : null;
            return command != null && command.InjectHandler != null;
        }

        private static void Raise(EventHandler handler, object sender)
        {
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// False when the run is aborted before the time.
        /// </summary>
        private bool WaitUntil(DateTime time)
        {
            TimeSpan wait = time - DateTime.UtcNow;
            return !m_AbortEvent.WaitOne(wait > TimeSpan.Zero ? wait : TimeSpan.Zero);
        }

        private bool Aborted()
        {
            RaiseBroadcast(Broadcast.RunAbort);
            return false;
        }
    }
}
