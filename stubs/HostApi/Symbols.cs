// Stand-in for the host API's symbol interfaces (Dionex.Chromeleon.Symbols) as the driver calls them.
using System;
using System.Collections.Generic;
using System.Text;

namespace Dionex.Chromeleon.Symbols
{
    /// <summary>
    /// Level of an audit trail entry. The driver also casts its own negative values to this type.
    /// </summary>
    public enum AuditLevel
    {
        Nothing,
        Normal,
        Message,
        Important,
        Warning,
        Error,
        ReadOnlyReportOnly,
        ReadOnlyAnalysisReportOnly
    }

    /// <summary>
    /// Kind of a symbol in the symbol tree.
    /// </summary>
    public enum SymbolType
    {
        Device,
        Channel,
        IoBoard,
        Struct,
        Property,
        Command,
        Parameter
    }

    /// <summary>
    /// Properties with a name and meaning fixed by the host; the name each gets is given in
    /// HostSymbol.StandardName.
    /// </summary>
    public enum StandardPropertyID
    {
        DeviceStatus,
        DeviceTypeString,
        SystemLayout,
        Ready,
        Nominal,
        NominalValueDouble,
        SetPoint,
        Current,
        Value,
        ActualValueDouble,
        PresentValue,
        Actual,
        UpperLimit,
        TemperatureMaximumInt
    }

    public partial interface ISymbol
    {
        string Name { get; }

        /// <summary>
        /// The symbol this one belongs to; null for a top-level device.
        /// </summary>
        ISymbol Owner { get; }

        SymbolType Type { get; }

        /// <summary>
        /// The device this symbol belongs to (a device is its own device).
        /// </summary>
        IDevice Device { get; }

        /// <summary>
        /// Free slot for the driver's own object.
        /// </summary>
        object CustomData { get; set; }

        string HelpText { get; set; }

        AuditLevel AuditLevel { get; set; }

        /// <summary>
        /// The child at a relative dotted path ("Pressure.Nominal"), or null.
        /// </summary>
        ISymbol Child(string path);
    }

    public static class SymbolExtensions
    {
        /// <summary>
        /// Dotted path from the top-level device down to the symbol, e.g. "GC.Temperature.Nominal".
        /// </summary>
        public static string GetSymbolPath(this ISymbol symbol)
        {
            var path = new StringBuilder(symbol.Name);
            for (ISymbol owner = symbol.Owner; owner != null; owner = owner.Owner)
            {
                path.Insert(0, owner.Name + ".");
            }
            return path.ToString();
        }
    }

    public partial interface INamedValue<T>
    {
        string Name { get; }
        T Value { get; }
    }

    public partial interface IType
    {
        string Unit { get; set; }

        /// <summary>
        /// When true only the named values are legal.
        /// </summary>
        bool NamedValuesOnly { get; set; }
    }

    public partial interface ITypeInt : IType
    {
        IEnumerable<INamedValue<int>> NamedValues { get; }
        void AddNamedValue(string name, int value);
        int[] LegalValues { get; set; }
        bool EnforceLegalValues { get; set; }
    }

    public partial interface ITypeDouble : IType
    {
        int Digits { get; }
        IEnumerable<INamedValue<double>> NamedValues { get; }
        double[] LegalValues { get; set; }
        bool EnforceLegalValues { get; set; }
    }

    public partial interface ITypeString : IType
    {
    }

    public partial interface IProperty : ISymbol
    {
        bool Writeable { get; set; }

        /// <summary>
        /// A method may give a ramp (program) instead of a single value.
        /// </summary>
        bool RampSyntax { get; set; }

        /// <summary>
        /// Raised when the host user writes the property.
        /// </summary>
        event SetPropertyEventHandler OnSetProperty;
    }

    public partial interface IIntProperty : IProperty
    {
        ITypeInt DataType { get; }
        int? Value { get; }
        void Update(int value);
    }

    public partial interface IDoubleProperty : IProperty
    {
        ITypeDouble DataType { get; }
        double? Value { get; }
        void Update(double value);
    }

    public partial interface IStringProperty : IProperty
    {
        void Update(string value);
    }

    public partial interface IParameter : ISymbol
    {
    }

    public partial interface ICommand : ISymbol
    {
        IParameter FindParameter(string name);

        /// <summary>
        /// Raised when the command is executed (by the user or at its time in a run).
        /// </summary>
        event CommandEventHandler OnCommand;

        /// <summary>
        /// Raised for each command step of a program during preflight.
        /// </summary>
        event CommandEventHandler OnPreflightCommand;
    }

    public partial interface IStruct : ISymbol
    {
        IDoubleProperty CreateProperty(string name, string helpText, ITypeDouble type);
        IIntProperty CreateStandardProperty(StandardPropertyID id, ITypeInt type);
        IDoubleProperty CreateStandardProperty(StandardPropertyID id, ITypeDouble type);
    }

    public partial interface IDevice : ISymbol
    {
        void SetOwner(IDevice owner);

        IIntProperty CreateProperty(string name, string helpText, ITypeInt type);
        IDoubleProperty CreateProperty(string name, string helpText, ITypeDouble type);
        IStringProperty CreateProperty(string name, string helpText, ITypeString type);
        IIntProperty CreateStandardProperty(StandardPropertyID id, ITypeInt type);
        IStringProperty CreateStandardProperty(StandardPropertyID id, ITypeString type);

        /// <summary>
        /// An int property with the two named values falseName (0) and trueName (1).
        /// </summary>
        IIntProperty CreateBooleanProperty(string name, string helpText, string falseName, string trueName);

        IStruct CreateStruct(string name, string helpText);
        ICommand CreateCommand(string name, string helpText);

        /// <summary>
        /// Creates the Inject command with its Volume and Position parameters, and the Volume and
        /// Position properties, on this device.
        /// </summary>
        IInjectHandler CreateInjectHandler(ITypeDouble volumeType, ITypeInt positionType);

        /// <summary>
        /// Writes an entry into the audit trail.
        /// </summary>
        void AuditMessage(AuditLevel level, string text);

        /// <summary>
        /// The device shows not ready from creation on.
        /// </summary>
        bool ImmediateNotReady { get; set; }

        /// <summary>
        /// While true the host waits before terminating the device at the end of a run.
        /// </summary>
        bool DelayTermination { get; set; }

        /// <summary>
        /// Asks the host to abort the running sample, giving the reason.
        /// </summary>
        void AbortSample(string reason);

        event PreflightEventHandler OnPreflightBegin;
        event PreflightEventHandler OnPreflightEnd;
        event PreflightEventHandler OnTransferPreflightToRun;
        event BatchPreflightEventHandler OnBatchPreflightBegin;
        event SamplePreflightEventHandler OnBatchPreflightSample;
        event SequencePreflightEventHandler OnSequenceEnd;
        event BroadcastEventHandler OnBroadcast;
    }

    /// <summary>
    /// A data channel: a device that takes signal data.
    /// </summary>
    public partial interface IChannel : IDevice
    {
        /// <summary>
        /// The current signal value; its type is the one given to CreateChannel.
        /// </summary>
        IProperty SignalProperty { get; }

        /// <summary>
        /// Every data value is multiplied by this factor.
        /// </summary>
        IDoubleProperty SignalFactorProperty { get; }

        /// <summary>
        /// The time between two points of UpdateData is TimeStepFactor / TimeStepDivisor hundredths
        /// of a second.
        /// </summary>
        IIntProperty TimeStepFactorProperty { get; }
        IIntProperty TimeStepDivisorProperty { get; }

        ICommand AcquisitionOnCommand { get; }
        ICommand AcquisitionOffCommand { get; }

        bool NeedsIntegration { get; set; }

        /// <summary>
        /// Equally spaced data points; they follow the points already received after skippedPoints
        /// missing ones.
        /// </summary>
        void UpdateData(int skippedPoints, int[] data);

        /// <summary>
        /// Data points with their own times.
        /// </summary>
        void UpdateDataEx(DataPointEx[] data);

        /// <summary>
        /// The data of the current acquisition is complete.
        /// </summary>
        void NoMoreData();
    }

    /// <summary>
    /// One data point with its time in milliseconds from the start of acquisition.
    /// </summary>
    public partial class DataPointEx
    {
        public DataPointEx(double retentionTimeMilliseconds, double value)
        {
            RetentionTimeMilliseconds = retentionTimeMilliseconds;
            Value = value;
        }

        public double RetentionTimeMilliseconds { get; private set; }
        public double Value { get; private set; }
    }

    public partial interface IInjectHandler
    {
        ICommand InjectCommand { get; }
        IDoubleProperty VolumeProperty { get; }
        IIntProperty PositionProperty { get; }

        /// <summary>
        /// The injection asked for by the Inject command is done.
        /// </summary>
        void NotifyInjectResponse();

        /// <summary>
        /// The vial to inject from is missing.
        /// </summary>
        void NotifyMissingVial(string message);
    }

    /// <summary>
    /// A time in a run.
    /// </summary>
    public partial class RetentionTime
    {
        public RetentionTime(double minutes)
        {
            Minutes = minutes;
        }

        public double Minutes { get; private set; }
    }

    public delegate void SetPropertyEventHandler(SetPropertyEventArgs args);

    public delegate void CommandEventHandler(CommandEventArgs args);

    public partial class SetPropertyEventArgs : EventArgs
    {
    }

    public partial class SetIntPropertyEventArgs : SetPropertyEventArgs
    {
        public SetIntPropertyEventArgs(IIntProperty property, int? newValue)
        {
            Property = property;
            NewValue = newValue;
        }

        public IIntProperty Property { get; private set; }
        public int? NewValue { get; private set; }
    }

    public partial class SetDoublePropertyEventArgs : SetPropertyEventArgs
    {
        public SetDoublePropertyEventArgs(IDoubleProperty property, double? newValue)
        {
            Property = property;
            NewValue = newValue;
        }

        public IDoubleProperty Property { get; private set; }
        public double? NewValue { get; private set; }
    }

    public partial class CommandEventArgs : EventArgs
    {
        private readonly List<IParameterValue> m_ParameterValues;

        public CommandEventArgs(ICommand command, IRunContext runContext, RetentionTime retentionTime, IEnumerable<IParameterValue> parameterValues)
        {
            Command = command;
            RunContext = runContext;
            RetentionTime = retentionTime;
            m_ParameterValues = new List<IParameterValue>(parameterValues ?? new IParameterValue[0]);
        }

        public ICommand Command { get; private set; }

        /// <summary>
        /// The run the command belongs to; null when executed outside a run.
        /// </summary>
        public IRunContext RunContext { get; private set; }

        public RetentionTime RetentionTime { get; private set; }

        /// <summary>
        /// The value given for a parameter, or null when none was given.
        /// </summary>
        public IParameterValue ParameterValue(IParameter parameter)
        {
            return m_ParameterValues.Find(x => x.Parameter == parameter);
        }
    }
}
