// Stand-in for the host's programs and runs: concrete program steps, values, run context and preflight results.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Dionex.Chromeleon.Symbols;

namespace HostApi
{
    /// <summary>
    /// One audit trail entry written by a device.
    /// </summary>
    public partial class HostAuditMessage
    {
        public HostAuditMessage(string source, AuditLevel level, string text)
        {
            Time = DateTime.Now;
            Source = source;
            Level = level;
            Text = text;
        }

        public DateTime Time { get; private set; }

        /// <summary>
        /// Path of the device that wrote the entry.
        /// </summary>
        public string Source { get; private set; }

        public AuditLevel Level { get; private set; }
        public string Text { get; private set; }

        public override string ToString()
        {
            // Levels the driver casts from negative numbers have no name and print as numbers.
            return string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss} [{1}] {2}: {3}", Time, Level, Source, Text);
        }
    }

    /// <summary>
    /// The audit messages the devices wrote during a preflight; an Error entry makes it fail.
    /// </summary>
    public partial class HostPreflightResult
    {
        public HostPreflightResult(IEnumerable<HostAuditMessage> messages)
        {
            Messages = new ReadOnlyCollection<HostAuditMessage>(messages.ToList());
        }

        public ReadOnlyCollection<HostAuditMessage> Messages { get; private set; }

        public bool HasErrors
        {
            get { return Messages.Any(x => x.Level == AuditLevel.Error); }
        }
    }

    public partial class HostRunContext : IRunContext
    {
        private RetentionTime m_ProgramTime;

        public HostRunContext(IEnumerable<IProgramStep> steps)
        {
            ProgramSteps = new HostProgramSteps(steps);
        }

        public bool IsManual { get; set; }
        public bool IsSample { get; set; }
        public bool IsEmergency { get; set; }
        public bool IsSemanticCheck { get; set; }
        public bool IsReadyCheck { get; set; }
        public bool IsPreExecCheck { get; set; }

        public IProgramSteps ProgramSteps { get; private set; }

        /// <summary>
        /// Unless set, the time of the last step (or the end of the last ramp).
        /// </summary>
        public RetentionTime ProgramTime
        {
            get
            {
                if (m_ProgramTime != null)
                {
                    return m_ProgramTime;
                }
                double minutes = 0;
                foreach (IProgramStep step in ProgramSteps)
                {
                    var ramp = step as IRampStep;
                    minutes = Math.Max(minutes, step.Retention.Minutes + (ramp != null ? ramp.Duration.Minutes : 0));
                }
                return new RetentionTime(minutes);
            }
            set { m_ProgramTime = value; }
        }
    }

    public partial class HostProgramSteps : Collection<IProgramStep>, IProgramSteps
    {
        public HostProgramSteps(IEnumerable<IProgramStep> steps)
            : base(steps.ToList())
        {
        }
    }

    public abstract partial class HostProgramStep : IProgramStep
    {
        protected HostProgramStep(double minutes)
        {
            Retention = new RetentionTime(minutes);
        }

        public RetentionTime Retention { get; private set; }
    }

    public partial class HostPropertyAssignmentStep : HostProgramStep, IPropertyAssignmentStep
    {
        public HostPropertyAssignmentStep(double minutes, IProperty property, IPropertyValue value)
            : base(minutes)
        {
            Property = property;
            Value = value;
        }

        public IProperty Property { get; private set; }
        public IPropertyValue Value { get; private set; }
    }

    public partial class HostCommandStep : HostProgramStep, ICommandStep
    {
        public HostCommandStep(double minutes, ICommand command, IEnumerable<IParameterValue> parameterValues)
            : base(minutes)
        {
            Command = command;
            ParameterValues = new ReadOnlyCollection<IParameterValue>((parameterValues ?? new IParameterValue[0]).ToList());
        }

        public ICommand Command { get; private set; }
        public ReadOnlyCollection<IParameterValue> ParameterValues { get; private set; }
    }

    public partial class HostRampStep : HostProgramStep, IRampStep
    {
        public HostRampStep(double minutes, IPropertyValue startValue, IPropertyValue endValue, double durationMinutes)
            : base(minutes)
        {
            StartValue = startValue;
            EndValue = endValue;
            Duration = new RetentionTime(durationMinutes);
        }

        public IPropertyValue StartValue { get; private set; }
        public IPropertyValue EndValue { get; private set; }
        public RetentionTime Duration { get; private set; }
    }

    public partial class HostBroadcastStep : HostProgramStep, IBroadcastStep
    {
        public HostBroadcastStep(double minutes, Broadcast broadcast)
            : base(minutes)
        {
            Broadcast = broadcast;
        }

        public Broadcast Broadcast { get; private set; }
    }

    public partial class HostSyncStep : HostProgramStep, ISyncStep
    {
        public HostSyncStep(double minutes)
            : base(minutes)
        {
        }
    }

    public partial class HostIntPropertyValue : IIntPropertyValue
    {
        public HostIntPropertyValue(IIntProperty property, int? value)
        {
            Property = property;
            Value = value;
        }

        public IProperty Property { get; private set; }
        public int? Value { get; private set; }
    }

    public partial class HostDoublePropertyValue : IDoublePropertyValue
    {
        public HostDoublePropertyValue(IDoubleProperty property, double? value)
        {
            Property = property;
            Value = value;
        }

        public IProperty Property { get; private set; }
        public double? Value { get; private set; }
    }

    public partial class HostStringPropertyValue : IStringPropertyValue
    {
        public HostStringPropertyValue(IStringProperty property, string value)
        {
            Property = property;
            Value = value;
        }

        public IProperty Property { get; private set; }
        public string Value { get; private set; }
    }

    public partial class HostIntParameterValue : IIntParameterValue
    {
        public HostIntParameterValue(IParameter parameter, int? value)
        {
            Parameter = parameter;
            Value = value;
        }

        public IParameter Parameter { get; private set; }
        public int? Value { get; private set; }
    }

    public partial class HostDoubleParameterValue : IDoubleParameterValue
    {
        public HostDoubleParameterValue(IParameter parameter, double? value)
        {
            Parameter = parameter;
            Value = value;
        }

        public IParameter Parameter { get; private set; }
        public double? Value { get; private set; }
    }

    /// <summary>
    /// One sample of a batch preflight.
    /// </summary>
    public partial class HostSamplePreflight : ISamplePreflight
    {
        public HostSamplePreflight(IRunContext runContext, string position, double injectVolume, SampleType sampleType)
        {
            RunContext = runContext;
            Position = position;
            InjectVolume = injectVolume;
            SampleType = sampleType;
        }

        public IRunContext RunContext { get; private set; }
        public string Position { get; private set; }
        public double InjectVolume { get; private set; }
        public SampleType SampleType { get; private set; }
    }
}
