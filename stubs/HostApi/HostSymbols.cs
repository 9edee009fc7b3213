// Stand-in for the host's symbol tree: concrete devices, channels, structs, properties and commands kept in memory.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dionex.Chromeleon.Symbols;

namespace HostApi
{
    /// <summary>
    /// A node of the symbol tree. Children are kept in creation order; a path is the dotted list of
    /// names from the top-level device.
    /// </summary>
    public abstract partial class HostSymbol : ISymbol
    {
        private readonly List<HostSymbol> m_Children = new List<HostSymbol>();
        private HostSymbol m_Owner;

        protected HostSymbol(HostDDK ddk, string name, string helpText, SymbolType type)
        {
            DDK = ddk;
            Name = name;
            HelpText = helpText;
            Type = type;
            AuditLevel = AuditLevel.Normal;
        }

        public HostDDK DDK { get; private set; }
        public string Name { get; private set; }
        public string HelpText { get; set; }
        public SymbolType Type { get; private set; }
        public AuditLevel AuditLevel { get; set; }
        public object CustomData { get; set; }

        /// <summary>
        /// Ramp limits attached by GcRampHelper.RampAttributes, or null.
        /// </summary>
        public GcUtils.GcRampHelper.RampAttributes RampAttributes { get; set; }

        public ISymbol Owner
        {
            get { return m_Owner; }
        }

        public ReadOnlyCollection<HostSymbol> Children
        {
            get
            {
                lock (m_Children)
                {
                    return new ReadOnlyCollection<HostSymbol>(m_Children.ToList());
                }
            }
        }

        public string Path
        {
            get { return this.GetSymbolPath(); }
        }

        public IDevice Device
        {
            get
            {
                for (HostSymbol symbol = this; symbol != null; symbol = symbol.m_Owner)
                {
                    if (symbol is HostDevice)
                    {
                        return (HostDevice)symbol;
                    }
                }
                return null;
            }
        }

        public ISymbol Child(string path)
        {
            return FindChild(path);
        }

        /// <summary>
        /// The descendant at a relative dotted path, or null.
        /// </summary>
        public HostSymbol FindChild(string path)
        {
            foreach (HostSymbol child in Children)
            {
                if (child.Name == path)
                {
                    return child;
                }
                if (path.StartsWith(child.Name + ".", StringComparison.Ordinal))
                {
                    HostSymbol found = child.FindChild(path.Substring(child.Name.Length + 1));
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This symbol and all its descendants, depth first.
        /// </summary>
        public IEnumerable<HostSymbol> Walk()
        {
            yield return this;
            foreach (HostSymbol child in Children)
            {
                foreach (HostSymbol descendant in child.Walk())
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// The name a standard property gets.
        /// </summary>
        public static string StandardName(StandardPropertyID id)
        {
            switch (id)
            {
                case StandardPropertyID.DeviceStatus:
                case StandardPropertyID.Ready:
                    return "Ready";
                case StandardPropertyID.DeviceTypeString:
                    return "ModelNo";
                case StandardPropertyID.SystemLayout:
                    return "SystemLayout";
                case StandardPropertyID.Nominal:
                case StandardPropertyID.NominalValueDouble:
                case StandardPropertyID.SetPoint:
                case StandardPropertyID.Current:
                    return "Nominal";
                case StandardPropertyID.UpperLimit:
                case StandardPropertyID.TemperatureMaximumInt:
                    return "UpperLimit";
                default:
                    return "Value";
            }
        }

        protected internal void AddChild(HostSymbol child)
        {
            if (child.m_Owner != null)
            {
                lock (child.m_Owner.m_Children)
                {
                    child.m_Owner.m_Children.Remove(child);
                }
            }
            child.m_Owner = this;
            lock (m_Children)
            {
                m_Children.Add(child);
            }
        }

        protected HostIntProperty AddProperty(string name, string helpText, ITypeInt type)
        {
            var property = new HostIntProperty(DDK, name, helpText, (HostTypeInt)type);
            AddChild(property);
            return property;
        }

        protected HostDoubleProperty AddProperty(string name, string helpText, ITypeDouble type)
        {
            var property = new HostDoubleProperty(DDK, name, helpText, (HostTypeDouble)type);
            AddChild(property);
            return property;
        }

        protected HostStringProperty AddProperty(string name, string helpText, ITypeString type)
        {
            var property = new HostStringProperty(DDK, name, helpText, (HostTypeString)type);
            AddChild(property);
            return property;
        }

        protected HostCommand AddCommand(string name, string helpText)
        {
            var command = new HostCommand(DDK, name, helpText);
            AddChild(command);
            return command;
        }
    }

    public partial class HostStruct : HostSymbol, IStruct
    {
        public HostStruct(HostDDK ddk, string name, string helpText)
            : base(ddk, name, helpText, SymbolType.Struct)
        {
        }

        public IDoubleProperty CreateProperty(string name, string helpText, ITypeDouble type)
        {
            return AddProperty(name, helpText, type);
        }

        public IIntProperty CreateStandardProperty(StandardPropertyID id, ITypeInt type)
        {
            return AddProperty(StandardName(id), string.Empty, type);
        }

        public IDoubleProperty CreateStandardProperty(StandardPropertyID id, ITypeDouble type)
        {
            return AddProperty(StandardName(id), string.Empty, type);
        }
    }

    /// <summary>
    /// A property. Its value is what the driver last gave with Update; a write by the host user
    /// (SetFromUser) or by a program goes to the driver, never straight into the value.
    /// </summary>
    public abstract partial class HostProperty : HostSymbol, IProperty
    {
        protected HostProperty(HostDDK ddk, string name, string helpText)
            : base(ddk, name, helpText, SymbolType.Property)
        {
        }

        public bool Writeable { get; set; }
        public bool RampSyntax { get; set; }

        public event SetPropertyEventHandler OnSetProperty;

        /// <summary>
        /// True when the driver handles writes of this property itself (OnSetProperty).
        /// </summary>
        public bool HasSetPropertyHandler
        {
            get { return OnSetProperty != null; }
        }

        /// <summary>
        /// The value as text (its name when it has one), empty when there is none.
        /// </summary>
        public abstract string ValueText { get; }

        public abstract string UnitText { get; }

        /// <summary>
        /// Reads and checks a value for this property; throws ArgumentException when the property
        /// is read-only or the value is not legal.
        /// </summary>
        public abstract IPropertyValue CreateValue(string text);

        /// <summary>
        /// Raises OnSetProperty with the value.
        /// </summary>
        public abstract void RaiseSetProperty(IPropertyValue value);

        /// <summary>
        /// Writes the property as the host user does: the value is checked (ArgumentException when
        /// refused), then HostDDK.RunUserStep passes it to the driver.
        /// </summary>
        public HostPreflightResult SetFromUser(string text)
        {
            return DDK.RunUserStep(new HostPropertyAssignmentStep(0, this, CreateValue(text)));
        }

        protected void CheckWriteable()
        {
            if (!Writeable)
            {
                throw new ArgumentException(Path + " is read-only");
            }
        }

        protected void Raise(SetPropertyEventArgs args)
        {
            var handler = OnSetProperty;
            if (handler != null)
            {
                handler(args);
            }
        }
    }

    public partial class HostIntProperty : HostProperty, IIntProperty
    {
        private readonly object m_Lock = new object();
        private int? m_Value;

        public HostIntProperty(HostDDK ddk, string name, string helpText, HostTypeInt type)
            : base(ddk, name, helpText)
        {
            DataType = type;
        }

        public ITypeInt DataType { get; private set; }

        public int? Value
        {
            get { lock (m_Lock) { return m_Value; } }
        }

        public void Update(int value)
        {
            lock (m_Lock)
            {
                m_Value = value;
            }
        }

        public override string ValueText
        {
            get
            {
                int? value = Value;
                return value.HasValue ? ((HostTypeInt)DataType).Format(value.Value) : string.Empty;
            }
        }

        public override string UnitText
        {
            get { return DataType.Unit ?? string.Empty; }
        }

        public override IPropertyValue CreateValue(string text)
        {
            CheckWriteable();
            return new HostIntPropertyValue(this, ((HostTypeInt)DataType).Parse(text));
        }

        public override void RaiseSetProperty(IPropertyValue value)
        {
            Raise(new SetIntPropertyEventArgs(this, ((IIntPropertyValue)value).Value));
        }
    }

    public partial class HostDoubleProperty : HostProperty, IDoubleProperty
    {
        private readonly object m_Lock = new object();
        private double? m_Value;

        public HostDoubleProperty(HostDDK ddk, string name, string helpText, HostTypeDouble type)
            : base(ddk, name, helpText)
        {
            DataType = type;
        }

        public ITypeDouble DataType { get; private set; }

        public double? Value
        {
            get { lock (m_Lock) { return m_Value; } }
        }

        public void Update(double value)
        {
            lock (m_Lock)
            {
                m_Value = value;
            }
        }

        public override string ValueText
        {
            get
            {
                double? value = Value;
                return value.HasValue ? ((HostTypeDouble)DataType).Format(value.Value) : string.Empty;
            }
        }

        public override string UnitText
        {
            get { return DataType.Unit ?? string.Empty; }
        }

        public override IPropertyValue CreateValue(string text)
        {
            CheckWriteable();
            return new HostDoublePropertyValue(this, ((HostTypeDouble)DataType).Parse(text));
        }

        public override void RaiseSetProperty(IPropertyValue value)
        {
            Raise(new SetDoublePropertyEventArgs(this, ((IDoublePropertyValue)value).Value));
        }
    }

    public partial class HostStringProperty : HostProperty, IStringProperty
    {
        private volatile string m_Value;

        public HostStringProperty(HostDDK ddk, string name, string helpText, HostTypeString type)
            : base(ddk, name, helpText)
        {
            DataType = type;
        }

        public ITypeString DataType { get; private set; }

        public string Value
        {
            get { return m_Value; }
        }

        public void Update(string value)
        {
            m_Value = value;
        }

        public override string ValueText
        {
            get { return m_Value ?? string.Empty; }
        }

        public override string UnitText
        {
            get { return DataType.Unit ?? string.Empty; }
        }

        public override IPropertyValue CreateValue(string text)
        {
            CheckWriteable();
            ((HostTypeString)DataType).Check(text);
            return new HostStringPropertyValue(this, text);
        }

        /// <summary>
        /// The driver has no string write events; nothing is raised.
        /// </summary>
        public override void RaiseSetProperty(IPropertyValue value)
        {
        }
    }

    /// <summary>
    /// A command parameter, with an int or a double type.
    /// </summary>
    public partial class HostParameter : HostSymbol, IParameter
    {
        public HostParameter(HostDDK ddk, string name, string helpText, IType type)
            : base(ddk, name, helpText, SymbolType.Parameter)
        {
            DataType = type;
        }

        public IType DataType { get; private set; }

        /// <summary>
        /// Reads and checks a value; throws ArgumentException when it is not legal.
        /// </summary>
        public IParameterValue CreateValue(string text)
        {
            var intType = DataType as HostTypeInt;
            if (intType != null)
            {
                return new HostIntParameterValue(this, intType.Parse(text));
            }
            return new HostDoubleParameterValue(this, ((HostTypeDouble)DataType).Parse(text));
        }
    }

    public partial class HostCommand : HostSymbol, ICommand
    {
        public HostCommand(HostDDK ddk, string name, string helpText)
            : base(ddk, name, helpText, SymbolType.Command)
        {
        }

        public event CommandEventHandler OnCommand;
        public event CommandEventHandler OnPreflightCommand;

        /// <summary>
        /// Set when this is the Inject command of an inject handler.
        /// </summary>
        public HostInjectHandler InjectHandler { get; internal set; }

        /// <summary>
        /// True when the driver handles this command itself (OnCommand).
        /// </summary>
        public bool HasCommandHandler
        {
            get { return OnCommand != null; }
        }

        public IEnumerable<HostParameter> Parameters
        {
            get { return Children.OfType<HostParameter>(); }
        }

        public HostParameter AddParameter(string name, string helpText, IType type)
        {
            var parameter = new HostParameter(DDK, name, helpText, type);
            AddChild(parameter);
            return parameter;
        }

        public IParameter FindParameter(string name)
        {
            return Parameters.FirstOrDefault(x => x.Name == name);
        }

        /// <summary>
        /// Reads and checks parameter values given by name; throws ArgumentException for an
        /// unknown name or a value that is not legal.
        /// </summary>
        public IList<IParameterValue> CreateParameterValues(IDictionary<string, string> values)
        {
            var result = new List<IParameterValue>();
            foreach (KeyValuePair<string, string> value in values ?? new Dictionary<string, string>())
            {
                var parameter = (HostParameter)FindParameter(value.Key);
                if (parameter == null)
                {
                    throw new ArgumentException(Path + " has no parameter " + value.Key);
                }
                result.Add(parameter.CreateValue(value.Value));
            }
            return result;
        }

        /// <summary>
        /// Runs the command as the host user does: parameters are checked (ArgumentException when
        /// refused), then HostDDK.RunUserStep passes the command to the driver.
        /// </summary>
        public HostPreflightResult ExecuteFromUser(IDictionary<string, string> parameterValues)
        {
            return DDK.RunUserStep(new HostCommandStep(0, this, CreateParameterValues(parameterValues)));
        }

        public void RaiseCommand(IRunContext runContext, RetentionTime retentionTime, IEnumerable<IParameterValue> parameterValues)
        {
            var handler = OnCommand;
            if (handler != null)
            {
                handler(new CommandEventArgs(this, runContext, retentionTime, parameterValues));
            }
        }

        public void RaisePreflightCommand(IRunContext runContext, RetentionTime retentionTime, IEnumerable<IParameterValue> parameterValues)
        {
            var handler = OnPreflightCommand;
            if (handler != null)
            {
                handler(new CommandEventArgs(this, runContext, retentionTime, parameterValues));
            }
        }
    }

    /// <summary>
    /// A device. Devices made with HostDDK.CreateDevice also get the host's own symbols: Connected
    /// (0/1, set by HostDDK.SetConnected) and the Connect and Disconnect commands, which raise
    /// HostDDK.ConnectRequested / DisconnectRequested.
    /// </summary>
    public partial class HostDevice : HostSymbol, IDevice
    {
        public HostDevice(HostDDK ddk, string name, string helpText)
            : this(ddk, name, helpText, SymbolType.Device)
        {
            var connectedType = new HostTypeInt(0, 1);
            connectedType.AddNamedValue("No", 0);
            connectedType.AddNamedValue("Yes", 1);
            connectedType.NamedValuesOnly = true;
            ConnectedProperty = AddProperty("Connected", "Whether the driver is connected", connectedType);
            ConnectedProperty.Update(0);
            AddCommand("Connect", "Connects the driver").OnCommand += args => DDK.RequestConnect(this);
            AddCommand("Disconnect", "Disconnects the driver").OnCommand += args => DDK.RequestDisconnect(this);
        }

        protected HostDevice(HostDDK ddk, string name, string helpText, SymbolType type)
            : base(ddk, name, helpText, type)
        {
        }

        /// <summary>
        /// Null for channels.
        /// </summary>
        public HostIntProperty ConnectedProperty { get; private set; }

        public bool ImmediateNotReady { get; set; }
        public bool DelayTermination { get; set; }

        public event PreflightEventHandler OnPreflightBegin;
        public event PreflightEventHandler OnPreflightEnd;
        public event PreflightEventHandler OnTransferPreflightToRun;
        public event BatchPreflightEventHandler OnBatchPreflightBegin;
        public event SamplePreflightEventHandler OnBatchPreflightSample;
        public event SequencePreflightEventHandler OnSequenceEnd;
        public event BroadcastEventHandler OnBroadcast;

        public void SetOwner(IDevice owner)
        {
            ((HostSymbol)owner).AddChild(this);
        }

        public IIntProperty CreateProperty(string name, string helpText, ITypeInt type)
        {
            return AddProperty(name, helpText, type);
        }

        public IDoubleProperty CreateProperty(string name, string helpText, ITypeDouble type)
        {
            return AddProperty(name, helpText, type);
        }

        public IStringProperty CreateProperty(string name, string helpText, ITypeString type)
        {
            return AddProperty(name, helpText, type);
        }

        public IIntProperty CreateStandardProperty(StandardPropertyID id, ITypeInt type)
        {
            return AddProperty(StandardName(id), string.Empty, type);
        }

        public IStringProperty CreateStandardProperty(StandardPropertyID id, ITypeString type)
        {
            return AddProperty(StandardName(id), string.Empty, type);
        }

        public IIntProperty CreateBooleanProperty(string name, string helpText, string falseName, string trueName)
        {
            var type = new HostTypeInt(0, 1);
            type.AddNamedValue(falseName, 0);
            type.AddNamedValue(trueName, 1);
            type.NamedValuesOnly = true;
            return AddProperty(name, helpText, type);
        }

        public IStruct CreateStruct(string name, string helpText)
        {
            var structSymbol = new HostStruct(DDK, name, helpText);
            AddChild(structSymbol);
            return structSymbol;
        }

        public ICommand CreateCommand(string name, string helpText)
        {
            return AddCommand(name, helpText);
        }

        public IInjectHandler CreateInjectHandler(ITypeDouble volumeType, ITypeInt positionType)
        {
            HostCommand inject = AddCommand("Inject", "Injects a sample");
            inject.AddParameter("Volume", "Injection volume", volumeType);
            inject.AddParameter("Position", "Vial position", positionType);
            HostDoubleProperty volume = AddProperty("Volume", "Injection volume", volumeType);
            HostIntProperty position = AddProperty("Position", "Vial position", positionType);
            var handler = new HostInjectHandler(this, inject, volume, position);
            inject.InjectHandler = handler;
            return handler;
        }

        public void AuditMessage(AuditLevel level, string text)
        {
            DDK.AddAuditMessage(this, level, text);
        }

        public void AbortSample(string reason)
        {
            DDK.RequestAbortSample(this, reason);
        }

        public void RaisePreflightBegin(PreflightEventArgs args)
        {
            var handler = OnPreflightBegin;
            if (handler != null)
            {
                handler(args);
            }
        }

        public void RaisePreflightEnd(PreflightEventArgs args)
        {
            var handler = OnPreflightEnd;
            if (handler != null)
            {
                handler(args);
            }
        }

        public void RaiseTransferPreflightToRun(PreflightEventArgs args)
        {
            var handler = OnTransferPreflightToRun;
            if (handler != null)
            {
                handler(args);
            }
        }

        public void RaiseBatchPreflightBegin(BatchPreflightEventArgs args)
        {
            var handler = OnBatchPreflightBegin;
            if (handler != null)
            {
                handler(args);
            }
        }

        public void RaiseBatchPreflightSample(SamplePreflightEventArgs args)
        {
            var handler = OnBatchPreflightSample;
            if (handler != null)
            {
                handler(args);
            }
        }

        public void RaiseSequenceEnd(SequencePreflightEventArgs args)
        {
            var handler = OnSequenceEnd;
            if (handler != null)
            {
                handler(args);
            }
        }

        public void RaiseBroadcast(BroadcastEventArgs args)
        {
            var handler = OnBroadcast;
            if (handler != null)
            {
                handler(args);
            }
        }
    }

    /// <summary>
    /// A data channel. It keeps the points of the current acquisition; points arriving after
    /// NoMoreData start a new acquisition.
    /// </summary>
    public partial class HostChannel : HostDevice, IChannel
    {
        private readonly object m_Lock = new object();
        private readonly List<DataPointEx> m_Points = new List<DataPointEx>();
        private long m_NextIndex;
        private bool m_Complete;

        public HostChannel(HostDDK ddk, string name, string helpText, HostTypeDouble signalType)
            : base(ddk, name, helpText, SymbolType.Channel)
        {
            SignalProperty = AddProperty("Signal", "Current signal", signalType);
            HostDoubleProperty factor = AddProperty("SignalFactor", "Factor applied to every data value", new HostTypeDouble(double.MinValue, double.MaxValue, 6));
            factor.Update(1.0);
            SignalFactorProperty = factor;
            HostIntProperty timeStepFactor = AddProperty("TimeStepFactor", "Time between points, in hundredths of a second, is TimeStepFactor / TimeStepDivisor", new HostTypeInt(1, int.MaxValue));
            timeStepFactor.Update(1);
            TimeStepFactorProperty = timeStepFactor;
            HostIntProperty timeStepDivisor = AddProperty("TimeStepDivisor", "Time between points, in hundredths of a second, is TimeStepFactor / TimeStepDivisor", new HostTypeInt(1, int.MaxValue));
            timeStepDivisor.Update(1);
            TimeStepDivisorProperty = timeStepDivisor;
            AcquisitionOnCommand = AddCommand("AcqOn", "Starts data acquisition");
            AcquisitionOffCommand = AddCommand("AcqOff", "Stops data acquisition");
            NeedsIntegration = true;
        }

        public IProperty SignalProperty { get; private set; }
        public IDoubleProperty SignalFactorProperty { get; private set; }
        public IIntProperty TimeStepFactorProperty { get; private set; }
        public IIntProperty TimeStepDivisorProperty { get; private set; }
        public ICommand AcquisitionOnCommand { get; private set; }
        public ICommand AcquisitionOffCommand { get; private set; }
        public bool NeedsIntegration { get; set; }

        /// <summary>
        /// The points of the current acquisition, values multiplied by the signal factor.
        /// </summary>
        public ReadOnlyCollection<DataPointEx> Points
        {
            get
            {
                lock (m_Lock)
                {
                    return new ReadOnlyCollection<DataPointEx>(m_Points.ToList());
                }
            }
        }

        /// <summary>
        /// True after NoMoreData.
        /// </summary>
        public bool DataComplete
        {
            get { lock (m_Lock) { return m_Complete; } }
        }

        public void ClearData()
        {
            lock (m_Lock)
            {
                m_Points.Clear();
                m_NextIndex = 0;
                m_Complete = false;
            }
        }

        public void UpdateData(int skippedPoints, int[] data)
        {
            double stepMilliseconds = 10.0 * TimeStepFactorProperty.Value.GetValueOrDefault(1) / TimeStepDivisorProperty.Value.GetValueOrDefault(1);
            var points = new List<DataPointEx>();
            lock (m_Lock)
            {
                StartAcquisitionIfComplete();
                m_NextIndex += skippedPoints;
                foreach (int value in data)
                {
                    points.Add(new DataPointEx(m_NextIndex * stepMilliseconds, value * Factor));
                    m_NextIndex++;
                }
            }
            AddPoints(points);
        }

        public void UpdateDataEx(DataPointEx[] data)
        {
            var points = data.Select(x => new DataPointEx(x.RetentionTimeMilliseconds, x.Value * Factor)).ToList();
            lock (m_Lock)
            {
                StartAcquisitionIfComplete();
            }
            AddPoints(points);
        }

        public void NoMoreData()
        {
            lock (m_Lock)
            {
                m_Complete = true;
            }
            DDK.ChannelDataComplete(this);
        }

        private double Factor
        {
            get { return SignalFactorProperty.Value.GetValueOrDefault(1.0); }
        }

        private void StartAcquisitionIfComplete()
        {
            if (m_Complete)
            {
                m_Points.Clear();
                m_NextIndex = 0;
                m_Complete = false;
            }
        }

        private void AddPoints(List<DataPointEx> points)
        {
            if (points.Count == 0)
            {
                return;
            }
            lock (m_Lock)
            {
                m_Points.AddRange(points);
            }
            ((HostDoubleProperty)SignalProperty).Update(points[points.Count - 1].Value);
            DDK.ChannelDataReceived(this, points.ToArray());
        }
    }

    public partial class HostInjectHandler : IInjectHandler
    {
        public HostInjectHandler(HostDevice device, HostCommand injectCommand, HostDoubleProperty volumeProperty, HostIntProperty positionProperty)
        {
            Device = device;
            InjectCommand = injectCommand;
            VolumeProperty = volumeProperty;
            PositionProperty = positionProperty;
        }

        public HostDevice Device { get; private set; }
        public ICommand InjectCommand { get; private set; }
        public IDoubleProperty VolumeProperty { get; private set; }
        public IIntProperty PositionProperty { get; private set; }

        public void NotifyInjectResponse()
        {
            Device.DDK.InjectDone(this);
        }

        public void NotifyMissingVial(string message)
        {
            Device.DDK.VialMissing(this, message);
        }
    }

    public partial class HostInputPort : Dionex.Chromeleon.DDK.IInputPort_Provider
    {
        private readonly HostDDK m_DDK;
        private bool? m_State;

        public HostInputPort(HostDDK ddk, string name)
        {
            m_DDK = ddk;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Null until the driver first sets it.
        /// </summary>
        public bool? State
        {
            get { lock (this) { return m_State; } }
        }

        public void Update(bool state)
        {
            bool changed;
            lock (this)
            {
                changed = m_State != state;
                m_State = state;
            }
            if (changed)
            {
                m_DDK.InputPortChanged(this);
            }
        }
    }
}
