using System;
using System.Collections.Generic;
using RALVORA.Common.Hardware;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;

namespace RALVORA.Driver.Hardware {
    /// <summary>
    /// The definition of all the hardware communication used by the driver
    /// </summary>
    internal interface IHardwareLayer : IDisposable {
        /// <summary>
        /// Event raised when connection is lost with instrument
        /// </summary>
        event System.EventHandler ConnectionLost;

        /// <summary>
        /// Event raise when the instrument send asynchronous data
        /// </summary>
        event System.EventHandler<DataReceivedEventArgs> DataReceived;

        /// <summary>
        /// Activates a method
        /// </summary>
        void ActivateMethod();

        /// <summary>
        /// Send command to make Auto sampler find home
        /// </summary>
        void ASFindHome();

        /// <summary>
        /// Checks if a component is present
        /// </summary>
        /// <param name="componentId">the component id</param>
        /// <returns>true if the component is present</returns>
        bool CheckIfComponentPresent(ComponentId componentId);

        /// <summary>
        /// Clears an auto-sampler fault
        /// </summary>
        void ClearAutoSamplerFault();

        /// <summary>
        /// Connect to the instrument
        /// </summary>
        /// <param name="deviceAddress">the IP address of the device</param>
        /// <param name="dataPort">The data port</param>
        void Connect(string deviceAddress, int dataPort);

        /// <summary>
        /// Disconnect from instrument
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Execute a simple command
        /// </summary>
        /// <param name="commandID">the command id to execute</param>
        void ExecuteSimpleCommand(CommandId commandID);

        /// <summary>
        /// Send the find tray orientation command
        /// </summary>
        void FindTrayOrientation();

        /// <summary>
        /// Retrieves properties about all parameters
        /// </summary>
        /// <returns>A dictionary containing all information about all parameters in this component</returns>
        Dictionary<int, ParameterInfoResponse> GetAllParametersInformation();

        /// <summary>
        /// Retrieves properties about a specified parameter
        /// </summary>
        /// <param name="parameterID">the parameter ID the member is reading</param>
        /// <returns>The property of this parameter</returns>
        ParameterInfoResponse GetParameterInformation(int parameterID);

        /// <summary>
        /// Gets list of errors from instrument
        /// </summary>
        /// <param name="time">The time to get</param>
        /// <param name="errorCode">The error code corresponding to the error</param>
        /// <param name="numberOfEventInLog">A number in log</param>
        void GetError(out double time, out int errorCode, out int numberOfEventInLog);

        /// <summary>
        /// Sends the inject command
        /// </summary>
        void Inject();

        /// <summary>
        /// Checks if the find tray orientation is completed
        /// </summary>
        /// <returns>True if the find tray orientation is completed</returns>
        bool IsFindTrayOrientationOperationCompleted();

        /// <summary>
        /// Read a parameter which type is double
        /// NB: precondition is parameters must received from Instrument with proper type
        /// </summary>
        /// <param name="parameterId">The parameter to read</param>
        /// <param name="isMethod">Specifies if this parameter is a method parameter</param>
        /// <returns>The instrument double value</returns>
        double ReadDouble(int parameterId, bool isMethod = false);
        
        /// <summary>
        /// Read a parameter which type is an enum
        /// NB: precondition is parameters must be received from Instrument with proper type
        /// </summary>
        /// <typeparam name="T">The enum type</typeparam>
        /// <param name="parameterId">The parameter to read</param>
        /// <param name="isMethod">Specifies if this parameter is a method parameter</param>
        /// <returns>The instrument enum value</returns>
        T ReadEnum<T>(int parameterId, bool isMethod = false) where T : struct, IConvertible;
        
        /// <summary>
        /// Read a parameter which type is integer
        /// NB: precondition is parameters must be received from Instrument with proper type
        /// </summary>
        /// <param name="parameterId">The parameter to read</param>
        /// <param name="isMethod">Specifies if this parameter is a method parameter</param>
        /// <returns>The instrument integer value</returns>
        int ReadInteger(int parameterId, bool isMethod = false);

        /// <summary>
        /// Reads the type of a component
        /// </summary>
        /// <param name="componentId">the component id</param>
        /// <returns>The type of the component as an integer</returns>
        int ReadTypeOfComponent(ComponentId componentId);

        /// <summary>
        /// Reads the of a component
        /// </summary>
        /// <typeparam name="T">The enum of the component</typeparam>
        /// <param name="componentId">the component id</param>
        /// <returns>The type of the component</returns>
        T ReadTypeOfComponent<T>(ComponentId componentId) where T : struct, IConvertible;

        /// <summary>
        /// Sends a ramp to the instrument
        /// </summary>
        /// <param name="ramp">the ramp to send</param>
        void SendRamp(GCRamp ramp);

        /// <summary>
        /// Send a timetable to the instrument
        /// </summary>
        /// <param name="timetable">the timetable to send</param>
        void SendTimetable(GCTimetable timetable);

        /// <summary>
        /// Send star run command
        /// </summary>
        void StartRun();

        /// <summary>
        /// Sends the stop run command
        /// </summary>
        void StopRun();

        /// <summary>
        /// Write a parameter which type is double and set the value given
        /// NB: precondition is parameters must received from Instrument with proper type
        /// </summary>
        /// <param name="parameterId">The parameter to write</param>
        /// <param name="value">The driver value to set</param>
        /// <param name="isMethod">Specifies if this parameter is a method parameter</param>
        void WriteDouble(int parameterId, double value, bool isMethod = false);

        /// <summary>
        /// Write a parameter which type is an enum and set the value given
        /// NB: precondition is parameters must received from Instrument with proper type
        /// </summary>
        /// <typeparam name="T">The enum type</typeparam>
        /// <param name="parameterId">The parameter to write</param>
        /// <param name="value">The driver value to set</param>
        /// <param name="isMethod">Specifies if this parameter is a method parameter</param>
        void WriteEnum<T>(int parameterId, T value, bool isMethod = false) where T : struct, IConvertible;
        
        /// <summary>
        /// Write a parameter which type is integer and set the value given
        /// NB: precondition is parameters must receieved from instrument with proper type
        /// </summary>
        /// <param name="parameterId">The parameter to read</param>
        /// <param name="value">The driver value to set</param>
        /// <param name="isMethod">Specifies if this parameter is a method parameter</param>
        void WriteInteger(int parameterId, int value, bool isMethod = false);

        /// <summary>
        /// Read the parameters and return them in the response
        /// </summary>
        /// <param name="parametersInRequest">The enumerator of parameter to read</param>
        /// <param name="response">The dictionary to put result in</param>
        void ReadParameters(IEnumerable<ParameterToRead> parametersInRequest, out Dictionary<int, ParameterReceivedFromInstrument> response);
    }
}
