#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using MELVIDOR.GC.Exception;
using RALVORA.Common.Hardware;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using RALVORA.Common.Log;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Helper;
using RALVORA.Driver.Hardware.Socket;

#endregion

namespace RALVORA.Driver.Hardware
{
	/// <summary>
	/// The Hardware management Class
	/// </summary>
	internal class HardwareLayer : IHardwareLayer, IDisposable
	{
		#region Declarations

		/// <summary>
		/// the socket based service to communicate with the GC module
		/// </summary>
		private GC430ServiceBase m_ServiceBase;

		/// <summary>
		/// The socket based service to receive real time data
		/// </summary>
		private GC430DataServiceBase m_DataServiceBase;

		/// <summary>
		/// A flag that show if the remote control is enabled on module
		/// </summary>
		private bool m_IsRemoteEnabled;

		#endregion

		/// <summary>
		/// Initializes a new instance of the HardwareLayer class
		/// </summary>
		public HardwareLayer()
		{
			// The control service is created before any connection is made, so every other member
			// assumes it exists; Connect must still be called before any read, write or command.
			m_ServiceBase = new GC430ServiceBase("control");
			m_DataServiceBase = new GC430DataServiceBase();

			// These subscriptions are removed again in Dispose(true); adding a handler elsewhere
			// without removing it there would keep this instance reachable from the services.
			m_ServiceBase.OnConnectionLost += ServiceBase_OnConnectionIssue;
			m_DataServiceBase.DataReceived += DataServiceBase_DataReceived;
		}

		#region Connection

		/// <summary>
		/// Connect to the GC module with given IP address and port
		/// </summary>
		/// <param name="deviceAddress">IP address of the module</param>
		/// <param name="dataPort">Port on local PC to contact</param>
		/// <exception cref="ConnectionFailedException">if module can't be accessed from current status</exception>
		public void Connect(string deviceAddress, int dataPort)
		{
			// Logging in must come first, because the permission check below reads its parameters
			// over this same control connection.
			m_ServiceBase.ConnectAndLogToGC(deviceAddress);

			bool isUnlock;
			bool inRun;

			// This also stores the remote-enabled flag in the field, so Disconnect later knows
			// whether the stop-stream command may be sent.
			IsInstrumentAllowedToControl(out isUnlock, out m_IsRemoteEnabled, out inRun);

			// The checks run in the order locked, remote disabled, in run; only the first failing
			// reason is reported. Each throw carries a localized text for the user and an
			// invariant audit text.
			if (!isUnlock)
			{
				string reasonInDesiredLanguage = string.Format(CultureInfo.CurrentCulture, i18n.ConnectionFailedDueToTheFollowingReasonX, i18n.GCLocked);
				throw new ConnectionFailedException(reasonInDesiredLanguage, string.Format(CultureInfo.InvariantCulture, AuditMessageResources.ConnectionFailedDueToTheFollowingReasonX, AuditMessageResources.GCLocked));
			}

			if (!m_IsRemoteEnabled)
			{
				string reasonInDesiredLanguage = string.Format(CultureInfo.CurrentCulture, i18n.ConnectionFailedDueToTheFollowingReasonX, i18n.RemoteControlDisabled);
				throw new ConnectionFailedException(reasonInDesiredLanguage, string.Format(CultureInfo.InvariantCulture, AuditMessageResources.ConnectionFailedDueToTheFollowingReasonX, AuditMessageResources.RemoteControlDisabled));
			}

			if (inRun)
			{
				string reasonInDesiredLanguage = string.Format(CultureInfo.CurrentCulture, i18n.ConnectionFailedDueToTheFollowingReasonX, i18n.ConnectionCannotBeEstablishedWhileTheGCIsRunning);
				throw new ConnectionFailedException(reasonInDesiredLanguage, string.Format(CultureInfo.InvariantCulture, AuditMessageResources.ConnectionFailedDueToTheFollowingReasonX, AuditMessageResources.ConnectionCannotBeEstablishedWhileTheGCIsRunning));
			}

			// The data socket must already be listening and the GC must know where to send data
			// before the stream is started on the next line.
			ProvideDataSocketDetailsToGC(dataPort);

			m_ServiceBase.ExecuteCommand(0, CommandId.StartSendingDataStream);

			// Runs only after a successful connect and stream start; it may send tray orientation
			// commands to the autosampler.
			PerformTrayOrientationIfSamplerReady();
		}

		/// <summary>
		/// Disconnect from the GC module
		/// </summary>
		public void Disconnect()
		{
			// Without a live control connection nothing is sent and nothing is broken, so calling
			// Disconnect twice does no harm.
			if (m_ServiceBase.Connected)
			{
				// The stop command is sent only when the connect check found remote control
				// enabled, since commands are refused otherwise.
				if (m_IsRemoteEnabled)
				{
					m_ServiceBase.ExecuteCommand(0, CommandId.StopSendingDataStream);
				}

				// used to break sockets communications
				m_ServiceBase.BreakCommunication();
			}
		}

		#endregion

		#region Info

		/// <summary>
		/// Get all the information about parameters for the GC
		/// </summary>
		/// <returns>A dictionary containing all the information</returns>
		/// <exception cref="CommunicationLostException">if hardware provider lost communication with the GC instrument</exception>
		public Dictionary<int, ParameterInfoResponse> GetAllParametersInformation()
		{
			// Every id from 0 through 309 is queried one at a time, so this makes 310 round trips.
			// A failure on any id stops the loop and no partial dictionary is returned.
			Dictionary<int, ParameterInfoResponse> allInformations = new Dictionary<int, ParameterInfoResponse>();
			for (int id = 0; id <= 309; id++)
			{
				ParameterInfoResponse singleInformation;
				m_ServiceBase.ReadParameterInformation(id, true, out singleInformation);
				allInformations.Add(id, singleInformation);
			}

			return allInformations;
		}

		/// <summary>
		/// Retrieves the information data of a single parameter
		/// </summary>
		/// <param name="parameterID">the index of the parameter</param>
		/// <returns>the information data for this parameter</returns>
		public ParameterInfoResponse GetParameterInformation(int parameterID)
		{
			ParameterInfoResponse response;
			m_ServiceBase.ReadParameterInformation(parameterID, true, out response);
			return response;
		}

		#endregion

		#region Read and Write

		/// <summary>
		/// Read an integer from the GC module
		/// </summary>
		/// <param name="parameterId">which parameter to inquire</param>
		/// <param name="isMethod">if true query it from method, if false read it from current status</param>
		/// <returns>the value of the parameter</returns>
		/// <exception cref="CommunicationLostException">if hardware provider lost communication with the GC instrument</exception>
		public int ReadInteger(int parameterId, bool isMethod = false)
		{
			// Only the integer (natural) half of the reply is used here; the real half is
			// discarded.
			double realValue = 0;
			int naturalValue = 0;
			m_ServiceBase.ReadParameter(parameterId, isMethod, out realValue, out naturalValue);
			return naturalValue;
		}

		/// <summary>
		/// Set an integer to the GC module
		/// </summary>
		/// <param name="parameterId">which parameter to set</param>
		/// <param name="value">the value</param>
		/// <param name="isMethod">if true the operation will modify the method, otherwise modify the status</param>
		/// <exception cref="CommunicationLostException">if hardware provider lost communication with the GC instrument</exception>
		/// <exception cref="DriverOperationFailedException">if required operation failed due to driver side</exception>
		/// <exception cref="InstrumentOperationFailedException">if required operation failed due to the GC module</exception>
		public void WriteInteger(int parameterId, int value, bool isMethod = false)
		{
			// Integer writes put the value in the natural slot and 0 in the real slot; WriteDouble
			// does the reverse.
			m_ServiceBase.WriteParameter(parameterId, isMethod, 0, value);
		}

		/// <summary>
		/// Write a double value to the GC module
		/// </summary>
		/// <param name="parameterId">which parameter to set</param>
		/// <param name="value">the value</param>
		/// <param name="isMethod">if true the operation will modify the method, otherwise modify the status</param>
		/// <exception cref="CommunicationLostException">if hardware provider lost communication with the GC instrument</exception>
		/// <exception cref="DriverOperationFailedException">if required operation failed due to driver side</exception>
		/// <exception cref="InstrumentOperationFailedException">if required operation failed due to the GC module</exception>
		public void WriteDouble(int parameterId, double value, bool isMethod = false)
		{
			m_ServiceBase.WriteParameter(parameterId, isMethod, value, 0);
		}

		/// <summary>
		/// Read a double value from the GC module
		/// </summary>
		/// <param name="parameterId">which parameter to read</param>
		/// <param name="isMethod">if true query it from method, if false read it from current status</param>
		/// <returns>the value of the parameter</returns>
		/// <exception cref="CommunicationLostException">if hardware provider lost communication with the GC instrument</exception>
		public double ReadDouble(int parameterId, bool isMethod = false)
		{
			double value;
			int naturalValue = 0;
			m_ServiceBase.ReadParameter(parameterId, isMethod, out value, out naturalValue);
			return value;
		}

		/// <summary>
		/// Read an enumerated snapshot parameter
		/// </summary>
		/// <typeparam name="T">must be an enumerations</typeparam>
		/// <param name="parameterId">id with which read</param>
		/// <param name="isMethod">if true query it from method, if false read it from current status</param>
		/// <returns>the integer value converted to a correct enumeration</returns>
		/// <exception cref="CommunicationLostException">if hardware provider lost communication with the GC instrument</exception>
		public T ReadEnum<T>(int parameterId, bool isMethod = false) where T : struct, System.IConvertible
		{
			double value;
			int enumInt = 0;
			m_ServiceBase.ReadParameter(parameterId, isMethod, out value, out enumInt);
			// The enum is built from the natural integer; an integer with no matching member still
			// converts without error.
			return ProtocolValueConverter.ConvertInteger<T>(enumInt);
		}

		/// <summary>
		/// Write an enum value to given parameter
		/// </summary>
		/// <typeparam name="T">must be an enumerations</typeparam>
		/// <param name="parameterId">id with which write</param>
		/// <param name="value">the value</param>
		/// <param name="isMethod">if true the operation will set the value to the method in Instrument, otherwise it will set the value to current status</param>
		public void WriteEnum<T>(int parameterId, T value, bool isMethod = false) where T : struct, System.IConvertible
		{
			// The enum is sent as its integer value, so the type must be convertible to int.
			m_ServiceBase.WriteParameter(parameterId, isMethod, 0, (int)Convert.ChangeType(value, typeof(int), CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Get the type of the component
		/// </summary>
		/// <typeparam name="T">The type of the component</typeparam>
		/// <param name="componentId">the identifier of the component</param>
		/// <returns>the type of the component if instrument is turned on and actively communicating, otherwise will throw an exception</returns>
		/// <exception cref="CommunicationLostException">thrown if the GC instrument is turned off or actively not responding</exception>
		/// <exception cref="ComponentNotDetectedException">thrown if component requested is not found</exception>
		public T ReadTypeOfComponent<T>(ComponentId componentId) where T : struct, System.IConvertible
		{
			int naturalValue;
			naturalValue = m_ServiceBase.DetermineComponentType(0, componentId);
			return ProtocolValueConverter.ConvertInteger<T>(naturalValue);
		}

		/// <summary>
		/// Get the integer value of type of the component
		/// </summary>
		/// <param name="componentId">The identifier of the component</param>
		/// <returns>the type of the component if instrument is turned on and actively communicating, otherwise will throw an exception</returns>
		/// <exception cref="CommunicationLostException">thrown if the GC instrument is turned off or actively not responding</exception>
		/// <exception cref="ComponentNotDetectedException">thrown if component requested is not found</exception>
		public int ReadTypeOfComponent(ComponentId componentId)
		{
			return m_ServiceBase.DetermineComponentType(0, componentId);
		}

		/// <summary>
		/// Check if a given component is physically present inside the GC module
		/// </summary>
		/// <param name="componentId">the component identifier</param>
		/// <returns>true if component is present</returns>
		public bool CheckIfComponentPresent(ComponentId componentId)
		{
			return ProtocolValueConverter.ConvertIntToBoolean(m_ServiceBase.CheckComponentPresent(0, componentId));
		}

		#endregion

		#region Commands

		/// <summary>
		/// Startrun command
		/// </summary>
		/// <exception cref="CommandNotSucceedException">if module could not execute the command</exception>
		public void StartRun()
		{
			m_ServiceBase.ExecuteCommand(0, CommandId.StartRun);
		}

		/// <summary>
		/// Stoprun command
		/// </summary>
		/// <exception cref="CommandNotSucceedException">if module could not execute the command</exception>
		public void StopRun()
		{
			// The autosampler is stopped before the run so no injection sequence continues after
			// the run ends.
			m_ServiceBase.ExecuteCommand(0, CommandId.StopAutoSamplerOperation);
			m_ServiceBase.ExecuteCommand(0, CommandId.StopRun);
		}

		/// <summary>
		/// AutoSampler find home command
		/// </summary>
		/// <exception cref="CommandNotSucceedException">if module could not execute the command</exception>
		public void ASFindHome()
		{
			// Each autosampler action sends its clear command first and then the action itself;
			// the same pairing is used for tray orientation and inject.
			m_ServiceBase.ExecuteCommand(0, CommandId.HomeClear);
			m_ServiceBase.ExecuteCommand(0, CommandId.FindHome);
		}

		/// <summary>
		/// Calibrate tray orientation
		/// </summary>
		public void FindTrayOrientation()
		{
			m_ServiceBase.ExecuteCommand(0, CommandId.FindTrayOrientationClear);
			m_ServiceBase.ExecuteCommand(0, CommandId.FindTrayOrientation);
		}

		/// <summary>
		/// execute a command that expect no result
		/// </summary>
		/// <param name="commandID">the identifier of the command</param>
		/// <exception cref="CommandNotSucceedException">if module could not execute the command</exception>
		public void ExecuteSimpleCommand(CommandId commandID)
		{
			m_ServiceBase.ExecuteCommand(0, commandID);
		}

		#endregion

		#region Programs

		/// <summary>
		/// Sends a ramp to the instrument. Step 0 supplies only the initial value and hold time;
		/// each later step k becomes program step k-1 with its own hold, rate and value. For
		/// example, 3 steps give 2 inserted program steps, indexed 0 and 1.
		/// </summary>
		public void SendRamp(GCRamp ramp)
		{
			// An empty ramp sends nothing and leaves the instrument's program unchanged.
			if (ramp.Steps.Count > 0)
			{
				// The program is preset and its step 0 removed, so the inserts below start from an
				// empty step list and the indices line up.
				m_ServiceBase.PresetProgram(0, ramp.RampParametersId.ProgramId);
				m_ServiceBase.RemoveProgramStep(0, ramp.RampParametersId.ProgramId, 0);

				ParametersToWrite paramsToWrite = new ParametersToWrite();
				paramsToWrite.Add(ramp.RampParametersId.InitialHoldTimeParameterId, ramp.Steps[0].HoldTime, 0);
				// The initial value is taken from HardwareValue, while later steps use Value.
				paramsToWrite.Add(ramp.RampParametersId.InitialValueParameterId, ramp.Steps[0].HardwareValue, 0);

				for (int i = 0; i < ramp.Steps.Count - 1; i++)
				{
					m_ServiceBase.InsertProgramStep(0, ramp.RampParametersId.ProgramId, i);

					paramsToWrite.Add(ramp.RampParametersId.HoldTimeParameterId, ramp.Steps[i + 1].HoldTime, i);
					paramsToWrite.Add(ramp.RampParametersId.RateParameterId, ramp.Steps[i + 1].Rate, i);
					paramsToWrite.Add(ramp.RampParametersId.ValueParameterId, ramp.Steps[i + 1].Value, i);
				}

				ReadOnlyCollection<ServiceStatusResponse> responses = null;
				// All ramp parameters go out in one batch, after all steps have been inserted.
				m_ServiceBase.WriteParameters(paramsToWrite.Parameters, out responses);
			}
		}

		/// <summary>
		/// Sends a timetable to the instrument. An empty timetable sends nothing; otherwise the
		/// program is preset, then the initial values are written, then the later steps.
		/// </summary>
		public void SendTimetable(GCTimetable timetable)
		{
			if (timetable.Steps.Count > 0)
			{
				m_ServiceBase.PresetProgram(0, timetable.TimetableProgramId);

				SendTimetableInitials(timetable);

				SendTimetableSteps(timetable);
			}
		}

		#endregion

		#region Telegrams

		/// <summary>
		/// Send inject command
		/// </summary>
		/// <exception cref="CommandNotSucceedException">thrown if inject telegram was not accepted</exception>
		/// <exception cref="CommunicationLostException">if hardware provider lost communication with the GC instrument</exception>
		/// <remarks>if gc is not in run, inject will return but will not actually end running</remarks>
		public void Inject()
		{
			Logger.Driver.Debug("HardwareLayer.Inject");

			m_ServiceBase.ExecuteCommand(0, CommandId.InjectClear);
			m_ServiceBase.ExecuteCommand(0, CommandId.Inject);
		}

		#endregion

		#region Utilities

		#region Driver diagnostics

		/// <summary>
		/// Determines if the 'FindTrayOrientation Procedure' was completed. 
		/// </summary>
		/// <returns>true if the procedure is complete</returns>
		public bool IsFindTrayOrientationOperationCompleted()
		{
			double realValue = 0;
			int naturalValue = 0;
			// Parameter 149 in status, not method, is read here as a boolean for whether tray
			// orientation has finished.
			m_ServiceBase.ReadParameter(StatusParametersId.UpdateTrayPositionComplete, false, out realValue, out naturalValue);
			return ProtocolValueConverter.ConvertIntToBoolean(naturalValue);
		}

		/// <summary>
		/// Clear the autosampler fault
		/// </summary>
		public void ClearAutoSamplerFault()
		{
			m_ServiceBase.ExecuteCommand(0, CommandId.ClearAutoSamplerFault);
		}

		/// <summary>
		/// save current method to working method of the GC module
		/// </summary>
		public void ActivateMethod()
		{
			if (m_ServiceBase.Connected)
			{
				List<ParameterToWrite> parametersToWrite = new List<ParameterToWrite>();
				// This is a single status write (Method 0) of parameter 248 with natural value 5.
				// When the control connection is down, nothing is written.
				parametersToWrite.Add(new ParameterToWrite() { Channel = 0, Method = 0, ParameterID = MethodParametersId.ActivateMethod, Step = 0, NaturalValue = 5, RealValue = 0 });
				ReadOnlyCollection<ServiceStatusResponse> responses = null;
				m_ServiceBase.WriteParameters(parametersToWrite.AsReadOnly(), out responses);
			}
		}

		#endregion

		#region Multiple Parameter

		/// <summary>
		/// Read multiple parameters from the GC module
		/// </summary>
		/// <param name="parametersInRequest">which parameter to read</param>
		/// <param name="response">all the reponses</param>
		/// <exception cref="CommunicationLostException">if hardware provider lost communication with the GC instrument</exception>
		/// <exception cref="WrongDataException">if hardware provider did not receive valid data</exception>
		public void ReadParameters(IEnumerable<ParameterToRead> parametersInRequest, out Dictionary<int, ParameterReceivedFromInstrument> response)
		{
			IEnumerable<ParameterReceivedFromInstrument> receivedParameters = null;
			// The request is copied to a list once, but the loop below enumerates
			// parametersInRequest again; a lazy sequence will therefore be evaluated more than
			// once.
			m_ServiceBase.ReadParameters(new ReadOnlyCollection<ParameterToRead>(parametersInRequest.ToList()), out receivedParameters);

			Dictionary<int, ParameterReceivedFromInstrument> result = new Dictionary<int, ParameterReceivedFromInstrument>();

			for (int i = 0; i < parametersInRequest.Count(); i++)
			{
				// Replies are paired with requests by position, so the service must answer in
				// request order. A duplicate ParameterID makes Add throw.
				result.Add((int)parametersInRequest.ElementAt(i).ParameterID, receivedParameters.ElementAt(i));
			}

			response = result;
		}

		#endregion

		#region Diagnostics

		/// <summary>
		/// Read error information from current method
		/// </summary>
		/// <param name="time">when does the error occur</param>
		/// <param name="errorCode">the error code</param>
		/// <param name="numberOfEventInLog">number of auto start log</param>
		public void GetError(out double time, out int errorCode, out int numberOfEventInLog)
		{
			time = 0;
			errorCode = 0;
			int eventCount;
			int maximumEventCount;
			// Only the event count from program information 5 is returned; the maximum event count is read
			// and dropped.
			m_ServiceBase.ReadProgramInformation(StatusParametersId.LogFaultProgram, out eventCount, out maximumEventCount);
			numberOfEventInLog = eventCount;
			IEnumerable<ParameterReceivedFromInstrument> parametersToReceived;

			// Parameters 166 and 167 are read from status at step 0; their order fixes which reply
			// is the time and which is the code.
			this.AskForParametersAndReceiveThem(new int[] { StatusParametersId.LogTime, StatusParametersId.LogFault }, 0, false, out parametersToReceived);
			time = parametersToReceived.ElementAt(0).RealValue;
			errorCode = parametersToReceived.ElementAt(1).NaturalValue;
		}

		#endregion

		#endregion

		#region Event

		/// <summary>
		/// Event to indicator that connection lost
		/// </summary>
		public event EventHandler ConnectionLost;

		/// <summary>
		/// Event for data receiving
		/// </summary>
		public event EventHandler<DataReceivedEventArgs> DataReceived;

		#endregion

		#region Dispose

		/// <summary>
		/// Destructor
		/// </summary>
		~HardwareLayer()
		{
			// The finalizer releases nothing, because the services are themselves managed objects.
			Dispose(false);
		}

		/// <summary>
		/// Dispose all managed and unmanaged resources
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose all the resources
		/// </summary>
		/// <param name="cleanManaged">true clean managed resources, otherwise not</param>
		protected virtual void Dispose(bool cleanManaged)
		{
			if (cleanManaged)
			{
				m_DataServiceBase.DataReceived -= DataServiceBase_DataReceived;
				m_ServiceBase.OnConnectionLost -= ServiceBase_OnConnectionIssue;
				m_DataServiceBase.Dispose();
				m_ServiceBase.Dispose();
			}
		}

		#endregion

		#region Static Helpers

		/// <summary>
		/// For a received response from the GC module for multiple parameters, test if they are valid
		/// </summary>
		/// <param name="receivedParameters">the response received</param>
		/// <param name="expectedCount">expected number of parameters returned</param>
		/// <returns>true if response is valid</returns>
		private static bool IsResponseValid(IEnumerable<ParameterReceivedFromInstrument> receivedParameters, int expectedCount)
		{
			// A null reply or a reply with a different number of parameters is treated as invalid.
			return receivedParameters != null && receivedParameters.Count() == expectedCount;
		}

		#endregion

		#region Private

		private void PerformTrayOrientationIfSamplerReady()
		{
			bool isSamplerPresent = this.CheckIfComponentPresent(ComponentId.SID);
			// Parameter 139 is read as the sampler state; tray orientation runs only when the
			// sampler is present and the state equals 8.
			int samplerState = this.ReadInteger(StatusParametersId.AutoSampler.State);

			if (isSamplerPresent && samplerState == (int)AutosamplerStateEnumeration.IdleReady)
			{
				this.FindTrayOrientation();
			}
		}

		private void SendTimetableSteps(GCTimetable timetable)
		{
			ReadOnlyCollection<ServiceStatusResponse> responses;
			ParametersToWrite paramsToWrite = new ParametersToWrite();

			// Timetable step k becomes program step k-1, the same mapping SendRamp uses.
			for (int i = 0; i < timetable.Steps.Count - 1; i++)
			{
				// A step with no parameters is skipped entirely, with no program step inserted.
				// Any later step is then written at its own index i, not at the next free slot.
				if (timetable.Steps[i + 1].Parameters.Count > 0)
				{
					m_ServiceBase.InsertProgramStep(0, timetable.TimetableProgramId, i);

					// The batch is cleared and sent once per step, so each program step's writes
					// follow its own insert.
					paramsToWrite.Clear();
					// The time is written under the first parameter's time id only, because all
					// parameters in the step share one time.
					paramsToWrite.Add(timetable.Steps[i + 1].Parameters[0].ParameterId.TimeParameterId, timetable.Steps[i + 1].Time, i);
					for (int j = 0; j < timetable.Steps[i + 1].Parameters.Count; j++)
					{
						// Only int, double and bool values are sent; a value of any other type is
						// skipped silently.
						if (timetable.Steps[i + 1].Parameters[j].Value is int)
						{
							paramsToWrite.Add(timetable.Steps[i + 1].Parameters[j].ParameterId.ValueParameterId, (int)timetable.Steps[i + 1].Parameters[j].Value, i);
						}

						if (timetable.Steps[i + 1].Parameters[j].Value is double)
						{
							paramsToWrite.Add(timetable.Steps[i + 1].Parameters[j].ParameterId.ValueParameterId, (double)timetable.Steps[i + 1].Parameters[j].Value, i);
						}

						if (timetable.Steps[i + 1].Parameters[j].Value is bool)
						{
							paramsToWrite.Add(timetable.Steps[i + 1].Parameters[j].ParameterId.ValueParameterId, (bool)timetable.Steps[i + 1].Parameters[j].Value, i);
						}
					}
					m_ServiceBase.WriteParameters(paramsToWrite.Parameters, out responses);
				}
			}
		}

		private void SendTimetableInitials(GCTimetable timetable)
		{
			ReadOnlyCollection<ServiceStatusResponse> responses;
			ParametersToWrite paramsToWrite = new ParametersToWrite();

			for (int i = 0; i < timetable.Steps[0].Parameters.Count; i++)
			{
				if (timetable.Steps[0].Parameters[i].Value is int)
				{
					paramsToWrite.Add(timetable.Steps[0].Parameters[i].ParameterId.InitialValueParameterId, (int)timetable.Steps[0].Parameters[i].Value, 0);
				}
				if (timetable.Steps[0].Parameters[i].Value is double)
				{
					paramsToWrite.Add(timetable.Steps[0].Parameters[i].ParameterId.InitialValueParameterId, (double)timetable.Steps[0].Parameters[i].Value, 0);
				}
				if (timetable.Steps[0].Parameters[i].Value is bool)
				{
					paramsToWrite.Add(timetable.Steps[0].Parameters[i].ParameterId.InitialValueParameterId, (bool)timetable.Steps[0].Parameters[i].Value, 0);
				}
			}
			m_ServiceBase.WriteParameters(paramsToWrite.Parameters, out responses);
		}

		/// <summary>
		/// determine if the GC is allowed to be controlled by driver
		/// </summary>
		/// <param name="isUnlock">true if GC can be controlled remotely</param>
		/// <param name="isEnabled">true if remote control is enabled</param>
		/// <param name="inRun">true if module is in a analysis run</param>
		private void IsInstrumentAllowedToControl(out bool isUnlock, out bool isEnabled, out bool inRun)
		{
			isUnlock = false;
			isEnabled = false;
			inRun = false;
			// The replies are read by position: index 0 is parameter 269 (0 means unlocked), index
			// 1 is parameter 252 (non-zero means enabled), and index 2 is parameter 0 (3 or 4
			// means in run).
			int[] parameterRequested = new int[] { StatusParametersId.LockStatus, StatusParametersId.RemoteControlEnable, StatusParametersId.AnalysisPhase };
			IEnumerable<ParameterReceivedFromInstrument> receivedParameters = null;
			AskForParametersAndReceiveThem(parameterRequested, 0, false, out receivedParameters);
			// An invalid reply leaves all three flags at their defaults, so Connect reports the
			// instrument as locked.
			if (IsResponseValid(receivedParameters, parameterRequested.Length))
			{
				isUnlock = receivedParameters.ElementAt(0).NaturalValue == 0;
				isEnabled = receivedParameters.ElementAt(1).NaturalValue != 0;
				inRun = receivedParameters.ElementAt(2).NaturalValue == (int)RunState.Monitoring || receivedParameters.ElementAt(2).NaturalValue == (int)RunState.Running;
			}
		}

		/// <summary>
		/// ask for parameters
		/// </summary>
		/// <param name="requestParameterID">the set of parameters to request</param>
		/// <param name="step">step index</param>
		/// <param name="isMethod">if true the parameters are retrieved from method, otherwise from status</param>
		/// <param name="parametersReceived">the read back parameters</param>
		private void AskForParametersAndReceiveThem(int[] requestParameterID, int step, bool isMethod, out IEnumerable<ParameterReceivedFromInstrument> parametersReceived)
		{
			parametersReceived = null;
			List<ParameterToRead> parametersToRead = new List<ParameterToRead>();
			for (int i = 0; i < requestParameterID.Length; i++)
			{
				// In this protocol the method selector is 5 for method values and 0 for status
				// values; ParametersToWrite always uses 5.
				parametersToRead.Add(new ParameterToRead() { Channel = 0, Method = Convert.ToUInt32(isMethod ? 5 : 0), ParameterID = Convert.ToUInt32(requestParameterID[i]), Step = Convert.ToUInt32(step) });
			}

			m_ServiceBase.ReadParameters(parametersToRead.AsReadOnly(), out parametersReceived);
		}

		/// <summary>
		/// do proper cleansing if communication with the GC module is lost
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the eventargs</param>
		private void ServiceBase_OnConnectionIssue(object sender, EventArgs e)
		{
			this.OnConnectionLost();
		}

		/// <summary>
		/// Trigger the real ConnectionLost event
		/// </summary>
		private void OnConnectionLost()
		{
			// The handler is checked and then invoked through the field; it is not first copied to
			// a local.
			if (this.ConnectionLost != null)
			{
				this.ConnectionLost(this, new EventArgs());
			}
		}

		/// <summary>
		/// Forward received data to above layer
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the eventargs</param>
		private void DataServiceBase_DataReceived(object sender, DataReceivedEventArgs e)
		{
			// With no subscriber, incoming data is dropped without being logged.
			if (this.DataReceived != null)
			{
				Logger.Driver.Debug(string.Format(CultureInfo.InvariantCulture, "HardwareLayer.DataServiceBase_DataReceived, count = {0}, lastPacket = {1}", e.DetectorData.Count, e.LastRunPacket));
				this.DataReceived(this, new DataReceivedEventArgs(e.DetectorData, e.LastRunPacket));
			}
		}

		/// <summary>
		/// Provide the local IP address and port to listen to for data
		/// </summary>
		/// <param name="dataPort">the port to listen</param>
		private void ProvideDataSocketDetailsToGC(int dataPort)
		{
			// Listening starts before the GC is told the address, so the first data packet cannot
			// arrive before a listener exists.
			this.m_DataServiceBase.StartListen(dataPort);
			// This is the PC's local address on the control connection, which the GC will send
			// data to.
			var localAddress = this.m_ServiceBase.LocalIPAddress;
			List<ParameterToWrite> parameters = new List<ParameterToWrite>();

			parameters.Add(new ParameterToWrite() { Channel = 0, Method = 0, ParameterID = ConfigurationParametersId.IPAddress, Step = 0, NaturalValue = BitConverter.ToInt32(IPAddress.Parse(localAddress).GetAddressBytes(), 0), RealValue = BitConverter.ToInt32(IPAddress.Parse(localAddress).GetAddressBytes(), 0) });
			parameters.Add(new ParameterToWrite() { Channel = 0, Method = 0, ParameterID = ConfigurationParametersId.PortNumber, Step = 0, NaturalValue = dataPort, RealValue = dataPort });
			ReadOnlyCollection<ServiceStatusResponse> responses = null;
			m_ServiceBase.WriteParameters(parameters.AsReadOnly(), out responses);
		}

		#endregion
	}
}
