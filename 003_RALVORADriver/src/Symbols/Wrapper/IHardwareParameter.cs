using System.Collections.Generic;
using MELVIDOR.GC.Ramp;
using MELVIDOR.GC.Timetable;
using RALVORA.Common.Hardware;
using RALVORA.Driver.Hardware;
using RALVORA.Driver.Hardware.Socket;

namespace RALVORA.Driver.Symbols.Wrapper
{
    /// <summary>
    /// Interface for all hardware parameters
    /// </summary>
    internal interface IHardwareParameter
    {
        /// <summary>
        /// Build read request by setting request parameters
        /// </summary>
        void BuildReadRequest(List<ParameterToRead> parameters);

        /// <summary>
        /// Parse read response
        /// </summary>
        void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary);

        /// <summary>
        /// Writes the parameter to the hardware
        /// </summary>
        void SendToHardware(IHardwareLayer hardwareLayer, int? value);

        /// <summary>
        /// Writes the parameter to the hardware
        /// </summary>
        void SendToHardware(IHardwareLayer hardwareLayer, double? value);

        /// <summary>
        /// Executes the parameter on the hardware
        /// </summary>
        void ExecuteCommandOnHardware(IHardwareLayer hardwareLayer);

        /// <summary>
        /// Ramp parameter symbol definition.
        /// </summary>
        GCRampDescription RampDescription { get; }

        /// <summary>
        /// Ramp parameter identifier describing which parameter a specified ramp parameter corresponds to.
        /// </summary>
        RampParameterIdentifiers RampParametersId { get; }

        /// <summary>
        /// Timetable parameter symbol definition.
        /// </summary>
        GCTimetableDescription TimetableDescription { get; }

        /// <summary>
        /// Timetable parameter identifier describing which parameter a specified timetable parameter corresponds to.
        /// </summary>
        TimetableParameterIdentifiers TimetableParametersId { get; }

        /// <summary>
        /// Flag for ramp or timetable
        /// </summary>
        bool IsRampOrTimeTable { get; }

        /// <summary>
        /// Resets change monitors to the initial state.
        /// </summary>
        void ResetChangeMonitorToInitialState();
    }
}
