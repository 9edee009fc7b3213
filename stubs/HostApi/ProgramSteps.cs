// Stand-in for the host API's program steps and run context (Dionex.Chromeleon.Symbols) as the driver reads them.
using System.Collections.Generic;

namespace Dionex.Chromeleon.Symbols
{
    /// <summary>
    /// Host events sent to every device, and also found as steps of a program.
    /// </summary>
    public enum Broadcast
    {
        InitDev,
        Start,
        RunStart,
        StartRuns,
        NeedRunVerification,
        EmergencyCommand,
        BlnkRun,
        Running,
        Hold,
        Continue,
        StopFlow,
        InjectStop,
        RunAbort,
        Stop
    }

    /// <summary>
    /// The run a preflight or a program belongs to.
    /// </summary>
    public partial interface IRunContext
    {
        /// <summary>
        /// A single user action (property write or command) rather than a program.
        /// </summary>
        bool IsManual { get; }

        /// <summary>
        /// A sample of a sequence.
        /// </summary>
        bool IsSample { get; }

        bool IsEmergency { get; }

        /// <summary>
        /// Preflight checking the program alone, without the instrument.
        /// </summary>
        bool IsSemanticCheck { get; }

        /// <summary>
        /// Preflight checking the program against the instrument before a run is started.
        /// </summary>
        bool IsReadyCheck { get; }

        /// <summary>
        /// Preflight just before the program is executed.
        /// </summary>
        bool IsPreExecCheck { get; }

        IProgramSteps ProgramSteps { get; }

        /// <summary>
        /// Length of the program.
        /// </summary>
        RetentionTime ProgramTime { get; }
    }

    /// <summary>
    /// The steps of a program, in order.
    /// </summary>
    public partial interface IProgramSteps : IEnumerable<IProgramStep>
    {
    }

    public partial interface IProgramStep
    {
        RetentionTime Retention { get; }
    }

    public partial interface IPropertyAssignmentStep : IProgramStep
    {
        IProperty Property { get; }
        IPropertyValue Value { get; }
    }

    public partial interface ICommandStep : IProgramStep
    {
        ICommand Command { get; }
    }

    /// <summary>
    /// A property going from StartValue to EndValue during Duration, starting at Retention.
    /// </summary>
    public partial interface IRampStep : IProgramStep
    {
        IPropertyValue StartValue { get; }
        IPropertyValue EndValue { get; }
        RetentionTime Duration { get; }
    }

    public partial interface IBroadcastStep : IProgramStep
    {
        Broadcast Broadcast { get; }
    }

    /// <summary>
    /// A step where the program waits for other devices.
    /// </summary>
    public partial interface ISyncStep : IProgramStep
    {
    }

    public partial interface IPropertyValue
    {
        IProperty Property { get; }
    }

    /// <summary>
    /// Value is null when the program computes it at run time (formula).
    /// </summary>
    public partial interface IIntPropertyValue : IPropertyValue
    {
        int? Value { get; }
    }

    public partial interface IDoublePropertyValue : IPropertyValue
    {
        double? Value { get; }
    }

    public partial interface IStringPropertyValue : IPropertyValue
    {
        string Value { get; }
    }

    public partial interface IParameterValue
    {
        IParameter Parameter { get; }
    }

    public partial interface IIntParameterValue : IParameterValue
    {
        int? Value { get; }
    }

    public partial interface IDoubleParameterValue : IParameterValue
    {
        double? Value { get; }
    }
}
