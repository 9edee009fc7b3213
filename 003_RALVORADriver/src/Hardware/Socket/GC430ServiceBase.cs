using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Helper;
using RALVORA.Common.i18n;


namespace RALVORA.Driver.Hardware.Socket
{
    /// <summary>
    /// Provides service methods for interaction with
    /// the GC instrument.
    /// </summary>
    internal sealed class GC430ServiceBase : IDisposable
    {
        /// <summary>
        /// This event is triggered when the connection with the instrument is lost.
        /// </summary>
        public event EventHandler OnConnectionLost;

        private readonly string m_ServiceName;
        private GC430Socket m_Socket;
        /// <summary>
        /// Only BuildHeader increments this; it starts at 0, so the first header carries 1, and it
        /// wraps to 0 after UInt32.MaxValue.
        /// </summary>
        private UInt32 m_SequenceNumber;
        /// <summary>
        /// Handle returned by the logon response; every later request carries it, so it is 0 until
        /// ConnectAndLogToGC has run.
        /// </summary>
        private UInt32 m_ConnectionHandle;

        /// <summary>
        /// Class constructor
        /// </summary>
        public GC430ServiceBase(String serviceName) : this(new GC430Socket(), serviceName)
        {
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        ///<param name="socket">Socket to instrument</param>
        /// <param name="serviceName">Service name</param>
        public GC430ServiceBase(GC430Socket socket, String serviceName)
        {
            m_SequenceNumber = 0;
            m_ServiceName = serviceName;
            m_Socket = socket;
        }

        /// <summary>
        /// Log on to the GC
        /// </summary>
        /// <param name="address">IP Address</param>
        public void ConnectAndLogToGC(String address)
        {
            m_Socket.Connect(address);

            LogOnRequest logonRequest = FillLogOnRequestPacket();
            LogOnResponse response = new LogOnResponse();
            // The handle is stored before the status is checked, so a rejected logon still leaves
            // whatever handle the response held.
            SendCommand(ServiceId.EstablishConnection, ref logonRequest, out response);
            m_ConnectionHandle = response.ConnectionHandle;
            // Throws when the instrument refuses the logon, leaving the socket connected.
            ServiceStatus.Check(response.ServiceStatus, i18n.FailedToLogon, AuditMessageResources.FailedToLogon);
        }

        /// <summary>
        /// Get IP Address. Please note that this command may not establish a connection with
        /// the instrument.
        /// </summary>
        public String LocalIPAddress
        {
            get { return m_Socket.LocalIPAddress; }
        }

        /// <summary>
        /// Discover the current connection status with the instrument.
        /// </summary>
        public bool Connected
        {
            get { return m_Socket.IsConnected; }
        }

        /// <summary>
        /// Reads a parameter from the instrument. E.g. whether a component
        /// is present or not, or the oven temperature.
        /// </summary>
        ///<param name="parameterId">Parameter code</param>
        /// <param name="isMethod">Whether the parameter is a method parameter.</param>
        /// <param name="realValue">Real value of the parameter to be read</param>
        /// <param name="integerValue">Integer value of the parameter to be read</param>
        public void ReadParameter(int parameterId, bool isMethod, out double realValue, out int integerValue)
        {
            realValue = 0;
            integerValue = 0;
            var request = new ReadParameterRequest
            {
                ConnectionHandle = m_ConnectionHandle,
                Method = Convert.ToUInt32(isMethod ? 5 : 0),
                Step = 0,
                ParameterID = Convert.ToUInt32(parameterId)
            };
            var response = new ReadParameterResponse();

            SendCommand(ServiceId.ReadParameter, ref request, out response);
            // Outputs are set from the response before the status check, so a caller catching the
            // exception may still see values from a failed read.
            realValue = response.RealValue;
            integerValue = response.NaturalValue;
            ServiceStatus.Check(response.ServiceStatus, i18n.FailedToReadTheParameterXFromTheInstrument,
                                AuditMessageResources.FailedToReadTheParameterXFromTheInstrument, parameterId);
        }

        /// <summary>
        /// Writes a parameter to the instrument. E.g. to control hardware such as
        /// the oven / detector or inlet temperature.
        /// </summary>
        /// <param name="parameterId">Parameter code</param>
        /// <param name="isMethod">Whether the parameter is a method parameter.</param>
        /// <param name="realValue">Real Value of the parameter to be write</param>
        /// <param name="integerValue">Integer value of the parameter to be write</param>
        public void WriteParameter(int parameterId, bool isMethod, double realValue, int integerValue)
        {
            var request = new WriteParameterRequest
            {
                ConnectionHandle = m_ConnectionHandle,
                Method = Convert.ToUInt32(isMethod ? 5 : 0),
                Step = 0,
                ParameterID = Convert.ToUInt32(parameterId),
                RealValue = realValue,
                NaturalValue = integerValue
            };
            var response = new WriteParameterResponse();

            SendCommand(ServiceId.WriteParameter, ref request, out response);
            ServiceStatus.Check(response.ServiceStatus, i18n.FailedToWriteTheParameterXFromTheInstrument,
                                AuditMessageResources.FailedToWriteTheParameterXFromTheInstrument, parameterId);
        }

        /// <summary>
        /// Reads the configuration of a parameter. E.g. Ramp1 of 
        /// the oven is a threshold parameter.
        /// </summary>
        /// <param name="parameterId">Parameter code</param>
        /// <param name="isMethod">Whether the parameter is a method parameter.</param>
        /// <param name="responseReceived">Response received from the instrument</param>
        public void ReadParameterInformation(int parameterId, bool isMethod, out ParameterInfoResponse responseReceived)
        {
            var request = new ReadParameterRequest
            {
                ConnectionHandle = m_ConnectionHandle,
                Method = Convert.ToUInt32(isMethod ? 5 : 0),
                Step = 0,
                ParameterID = Convert.ToUInt32(parameterId)
            };

            // Uses the same request layout as a single read; only the service id and response type
            // differ.
            SendCommand(ServiceId.ReadParameterInformation, ref request, out responseReceived);
            ServiceStatus.Check(responseReceived.ServiceStatus, i18n.FailedToReadTheParameterXInformationFromTheInstrument,
                                AuditMessageResources.FailedToReadTheParameterXInformationFromTheInstrument, parameterId);
        }

        /// <summary>
        /// Closes the communication with the instrument.
        /// </summary>
        public void BreakCommunication()
        {
            // Skips the break request when the socket is already down, so calling this after a
            // lost connection does not throw from this check.
            if (m_Socket.IsConnected)
            {
                var request = new BreakConnectionRequest {Handle = m_ConnectionHandle};
                var response = new BreakConnectionResponse();

                SendCommand(ServiceId.BreakConnection, ref request, out response);
                ServiceStatus.Check(response.ServiceStatus, i18n.FailedToBreakTheCommunicationWithTheInstrument,
                                    AuditMessageResources.FailedToBreakTheCommunicationWithTheInstrument);
            }
        }

        /// <summary>
        /// Determines the component type of the component type.
        /// </summary>
        /// <param name="channel">Channel number</param>
        /// <param name="componentCategory">Instrument component received from instrument like injector , detector etc</param>
        public Int32 DetermineComponentType(uint channel, ComponentId componentCategory)
        {
            var request = new DetermineComponentTypeRequest
            {
                Handle = m_ConnectionHandle,
                ComponentCategory = Convert.ToUInt32(componentCategory, CultureInfo.InvariantCulture),
                Channel = channel
            };
            var response = new DetermineComponentTypeResponse();

            SendCommand(ServiceId.DetermineComponentType, ref request, out response);
            ServiceStatus.Check(response.ServiceStatus, i18n.FailedToDetermineComponentXType,
                                AuditMessageResources.FailedToDetermineComponentXType, componentCategory);
            // Convert.ToInt32 throws OverflowException when the instrument returns a value above
            // Int32.MaxValue.
            return Convert.ToInt32(response.ComponentType);
        }

        /// <summary>
        /// Checks if the component is present or not.
        /// </summary>
        /// <param name="channel">Channel number</param>
        /// <param name="componentCategory">Instrument component received from instrument like injector , detector etc</param>
        public Int32 CheckComponentPresent(uint channel, ComponentId componentCategory)
        {
            var request = new CheckComponentPresentRequest
            {
                Handle = m_ConnectionHandle,
                ComponentCategory = Convert.ToUInt32(componentCategory, CultureInfo.InvariantCulture),
                Channel = channel
            };
            var response = new CheckComponentPresentResponse();

            SendCommand(ServiceId.CheckComponentPresent, ref request, out response);
            ServiceStatus.Check(response.ServiceStatus, i18n.FailedToDetermineIfComponentXIsPresent,
                                AuditMessageResources.FailedToDetermineIfComponentXIsPresent, componentCategory);
            return Convert.ToInt32(response.IsPresent);
        }

        /// <summary>
        /// Reads multiple parameters in one request.
        /// </summary>
        /// <param name="parametersInRequest">Parameters to be read</param>
        /// <param name="parametersInResponse">Parameters received from instrument</param>
        public void ReadParameters(IEnumerable<ParameterToRead> parametersInRequest,
                                   out IEnumerable<ParameterReceivedFromInstrument> parametersInResponse)
        {
            //Variables
            parametersInResponse = null;

            // The request is sized from the enumerable, which is enumerated several times, so it
            // must yield the same items each time.
            var protocolParameterData = ConstructReadParametersDataRequest(parametersInRequest);

            byte[] response;
            int length;
            try
            {
                // Batched calls go straight to the socket rather than through SendCommandRaw, so
                // they repeat its connection-lost handling here.
                m_Socket.SendRequest(ServiceId.ReadParameters, protocolParameterData, out response, out length);
            }
            catch (MELVIDOR.GC.Exception.HardwareException)
            {
                // Subscribers are told before the exception is rethrown to the caller.
                CommunicationLost();
                throw;
            }

            var parametersReceived = new List<ParameterReceivedFromInstrument>();

            // The status check inside ProcessReadOutput throws before any parameters are returned
            // if the batch as a whole failed.
            ProcessReadOutput(response, parametersReceived);

            parametersInResponse = parametersReceived;
        }

        /// <summary>
        /// Writes multiple parameters in one request.
        /// </summary>
        /// <param name="parametersInRequest">Parameters to be written</param>
        /// <param name="serviceStatus">Response received to write multiple parameters</param>
        public void WriteParameters(ReadOnlyCollection<ParameterToWrite> parametersInRequest,
                                    out ReadOnlyCollection<ServiceStatusResponse> serviceStatus)
        {
            serviceStatus = null;

            // The buffer is a ParametersRequest header followed by one ParameterToWrite block per
            // entry, in collection order.
            byte[] dataToSend = ConstructWriteParametersRequest(parametersInRequest);

            byte[] response;
            int length;
            try
            {
                m_Socket.SendRequest(ServiceId.WriteParameters, dataToSend, out response, out length);
            }
            catch (MELVIDOR.GC.Exception.HardwareException)
            {
                CommunicationLost();
                throw;
            }

            var parametersResponse = new List<ServiceStatusResponse>();

            ProcessWriteOutput(response, parametersResponse);

            serviceStatus = parametersResponse.AsReadOnly();
        }

        /// <summary>
        /// Presets a program into the instrument
        /// </summary>
        /// <param name="channel">Channel</param>
        /// <param name="programId">Program identifier</param>
        public void PresetProgram(uint channel, int programId)
        {
            var request = new PresetProgramRequest
            {
                ConnectionHandle = m_ConnectionHandle,
                Method = Convert.ToUInt32(5),
                Channel = channel,
                ProgramId = Convert.ToUInt32(programId)
            };
            var response = new ServiceStatusResponse();

            SendCommand(ServiceId.PresetProgram, ref request, out response);
            ServiceStatus.Check(response.ServiceStatus, i18n.FailedToPresetProgramX, AuditMessageResources.FailedToPresetProgramX, programId);
        }

        /// <summary>
        /// Adds a method step to a program within the instrument.
        /// </summary>
        /// <param name="channel">Channel</param>
        /// <param name="programId">Program identifier</param>
        /// <param name="methodStep">Step to insert</param>
        public void InsertProgramStep(uint channel, int programId, int methodStep)
        {
            InsertDeleteProgramStep(channel, programId, methodStep, ServiceId.InsertStep);
        }

        /// <summary>
        /// Removes a method step from a program within the instrument.
        /// </summary>
        /// <param name="channel">Channel</param>
        /// <param name="programId">Program identifier</param>
        /// <param name="methodStep">Step to remove</param>
        public void RemoveProgramStep(uint channel, int programId, int methodStep)
        {
            InsertDeleteProgramStep(channel, programId, methodStep, ServiceId.RemoveStep);
        }

        /// <summary>
        /// Method to get program informartion like total steps and maximum steps
        /// for each method program
        /// </summary>
        /// <param name="programId">Program identifier</param>
        /// <param name="presentRows">Present rows</param>
        /// <param name="maximumRows">Maximum rows</param>
        public void ReadProgramInformation(int programId, out int presentRows, out int maximumRows)
        {
            presentRows = 0;
            maximumRows = 0;
            var request = new PresetProgramRequest
            {
                ConnectionHandle = m_ConnectionHandle,
                Method = Convert.ToUInt32(5),
                Channel = 0,
                ProgramId = Convert.ToUInt32(programId)
            };
            var response = new ProgramInformationResponse();

            SendCommand(ServiceId.ReadProgramInformation, ref request, out response);
            ServiceStatus.Check(response.ServiceStatus, i18n.FailedToReadProgramXInformation,
                                AuditMessageResources.FailedToReadProgramXInformation, programId);
            presentRows = Convert.ToInt32(response.TotalSteps);
            maximumRows = Convert.ToInt32(response.MaximumSteps);
        }

        /// <summary>
        /// Issues a command to the instrument.
        /// </summary>
        /// <param name="channel">Instrument channel</param>
        /// <param name="commandId"><see cref="CommandId"/></param>
        public void ExecuteCommand(uint channel, CommandId commandId)
        {
            if (Connected)
            {
                var request = new ExecuteCommandRequest
                {
                    ConnectionHandle = m_ConnectionHandle,
                    Channel = channel,
                    CommandId = Convert.ToUInt32(commandId, CultureInfo.InvariantCulture)
                };
                var response = new ServiceStatusResponse();

                SendCommand(ServiceId.ExecuteCommand, ref request, out response);
                ServiceStatus.Check(response.ServiceStatus, i18n.FailedToExecuteCommandX, AuditMessageResources.FailedToExecuteCommandX,
                                    commandId);
            }
        }

        /// <summary>
        /// Takes the received bytes from the parse function and sorts them into
        /// the appropriate packets for further processing.
        /// </summary>
        /// <param name="responseBytes">Response bytes received from instrument</param>
        /// <param name="parametersInResponse">Parameter received from instrument</param>
        private static void ProcessReadOutput(byte[] responseBytes, List<ParameterReceivedFromInstrument> parametersInResponse)
        {
            var dataReceived = new List<byte>();
            dataReceived.AddRange(responseBytes);

            var paramsResponse = new ParametersResponse();
            // The response starts with a ParametersResponse header; a reply shorter than that
            // makes GetRange throw ArgumentException.
            paramsResponse = NetworkHelper.ByteArrayToStructure<ParametersResponse>(dataReceived.GetRange(0, Marshal.SizeOf(typeof (ParametersResponse))).ToArray());
            ServiceStatus.Check(paramsResponse.ServiceStatus, i18n.FailedToReadParameters, AuditMessageResources.FailedToReadParameters);

            // This is the byte size of one parameter record; records follow the
            // header back to back.
            int recordSize = Marshal.SizeOf(typeof (ParameterReceivedFromInstrument));
            int offset = Marshal.SizeOf(typeof (ParametersResponse));

            // The count comes from the instrument's header; if it claims more records than the
            // reply holds, GetRange throws.
            for (int count = 0; count < paramsResponse.NumberOfParameters; count++)
            {
                parametersInResponse.Add(
                        NetworkHelper.ByteArrayToStructure<ParameterReceivedFromInstrument>(dataReceived.GetRange(offset,
                        recordSize).ToArray()));

                offset += recordSize;
            }
        }

        /// <summary>
        /// Takes the bytes and sorts them into the appropriate packets for further
        /// processing.
        /// </summary>
        /// <param name="responseBytes">Response bytes received from instrument</param>
        /// <param name="parametersResponse">Parameter written response received from instrument</param>
        private static void ProcessWriteOutput(byte[] responseBytes, List<ServiceStatusResponse> parametersResponse)
        {
            var dataReceived = new List<byte>();
            dataReceived.AddRange(responseBytes);

            var paramsResponse = new ParametersResponse();

            paramsResponse =
                    NetworkHelper.ByteArrayToStructure<ParametersResponse>(dataReceived.GetRange(0, Marshal.SizeOf(typeof (ParametersResponse))).
                      ToArray());

            ServiceStatus.Check(paramsResponse.ServiceStatus, i18n.FailedToWriteParameter, AuditMessageResources.FailedToWriteParameter);

            // offset holds the running position, starting after the header, and recordSize holds
            // the record size.
            int offset = Marshal.SizeOf(typeof (ParametersResponse));
            int recordSize = Marshal.SizeOf(typeof (ServiceStatusResponse));

            for (int count = 0; count < paramsResponse.NumberOfParameters; count++)
            {
                // Each ServiceStatusResponse is read at the running position, then the position
                // advances by one record size.
                parametersResponse.Add(
                    NetworkHelper.ByteArrayToStructure<ServiceStatusResponse>(dataReceived.GetRange(offset,
                    recordSize).ToArray()));
                offset += recordSize;
            }

        }

        /// <summary>
        /// Invoke to inform any subscribers that the communication has been lost.
        /// </summary>
        private void CommunicationLost()
        {
            // Tests the event before raising it so the call works with no subscribers.
            if (OnConnectionLost != null)
            {
                OnConnectionLost(this, new EventArgs());
            }
        }

        /// <summary>
        /// Adds or removes a program step to the method within the instrument.
        /// </summary>
        /// <param name="channel">Instrument channel</param>
        /// <param name="programId">Method identifier</param>
        /// <param name="step">Step</param>
        /// <param name="serviceId">Service identifier</param>
        private void InsertDeleteProgramStep(uint channel, int programId, int step, ServiceId serviceId)
        {
            var request = new AddRemoveProgramStepRequest
            {
                ConnectionHandle = m_ConnectionHandle,
                Method = Convert.ToUInt32(5),
                Channel = channel,
                ProgramId = Convert.ToUInt32(programId),
                Step = Convert.ToUInt32(step)
            };
            var response = new ServiceStatusResponse();

            SendCommand(serviceId, ref request, out response);
            ServiceStatus.Check(response.ServiceStatus, i18n.FailedToAddOrRemoveProgramStepToProgramX,
                                AuditMessageResources.FailedToAddOrRemoveProgramStepToProgramX, programId);
        }

        /// <summary>
        /// Constructs the write parameters request packet
        /// </summary>
        /// <param name="parametersInRequest">Parameters to be written in request</param>
        /// <returns>Parameter request packet to be sent to instrument</returns>
        private byte[] ConstructWriteParametersRequest(ReadOnlyCollection<ParameterToWrite> parametersInRequest)
        {
            //Header for Parameters Request
            var requestForParameters = new ParametersRequest
            {
                ConnectionHandle = m_ConnectionHandle,
                NumberOfParameters = Convert.ToUInt32(parametersInRequest.Count)
            };

            int totalBufferLength;
            // Header size comes from the marshalled struct layout, so a change to
            // ParametersRequest changes every offset below.
            int headerLength = Marshal.SizeOf(requestForParameters);
            int dataToWriteLength = Marshal.SizeOf(typeof(ParameterToWrite));

            // For example, a 12 byte header with 3 parameters of 16 bytes each gives a 60 byte
            // buffer.
            totalBufferLength = headerLength + (parametersInRequest.Count * dataToWriteLength);

            var data = new Byte[totalBufferLength];

            NetworkHelper.StructureToByteArray(ref requestForParameters, data, 0);

            for (var i = 0; i < parametersInRequest.Count; i++)
            {
                var parameterToWrite = parametersInRequest[i];
                NetworkHelper.StructureToByteArray(ref parameterToWrite, data, headerLength + (i * dataToWriteLength));
            }

            return data;
        }

        /// <summary>
        /// Constructs the read parameters request packet.
        /// </summary>
        /// <param name="parametersInRequest">Parameters to be read in request</param>
        /// <returns>Parameter request packet to be sent to instrument</returns>
        /// <remarks>The caller will have validated that the parameter list is not empty.</remarks>
        private byte[] ConstructReadParametersDataRequest(IEnumerable<ParameterToRead> parametersInRequest)
        {
            //Header for Parameters Request
            var request = new ParametersRequest
            {
                ConnectionHandle = m_ConnectionHandle,
                NumberOfParameters = Convert.ToUInt32(parametersInRequest.Count())
            };

            int totalBufferLength;
            int headerLength = Marshal.SizeOf(request);
            int dataToSendLength = Marshal.SizeOf(typeof(ParameterToRead));

            totalBufferLength = headerLength + (parametersInRequest.Count() * dataToSendLength);

            var data = new Byte[totalBufferLength];

            NetworkHelper.StructureToByteArray(ref request, data, 0);

            // Count() and ElementAt() run on every pass, so a non-list enumerable is enumerated
            // again for each element.
            for (var i = 0; i < parametersInRequest.Count(); i++)
            {
                var parameterToRead = parametersInRequest.ElementAt(i);
                NetworkHelper.StructureToByteArray(ref parameterToRead, data, headerLength + (i * dataToSendLength));
            }

            return data;
        }

        /// <summary>
        /// Generic method for sending command requests.
        /// </summary>
        /// <param name="serviceID">ServiceID for command being sent</param>
        /// <param name="structure">Will be converted to byte values for transmission</param>
        /// <param name="response">Response result received from Instrument</param>
        private void SendCommand<T, R>(ServiceId serviceID, ref T structure, out R response) where T : struct where R : struct
        {
            byte[] responseBytes = null;

            // Assigned before the send so the out parameter is set even though an exception may
            // follow.
            response = new R();

            SendCommandRaw<R>(serviceID, NetworkHelper.StructureToByteArray(ref structure), out responseBytes);

            var dataReceived = new List<byte>(responseBytes);

            // Only the first sizeof(R) bytes are decoded and any extra bytes are ignored; a
            // shorter reply makes GetRange throw.
            response = NetworkHelper.ByteArrayToStructure<R>(dataReceived.GetRange(0, Marshal.SizeOf(typeof(R))).ToArray());
        }

        /// <summary>
        /// Performs the requested command by sending 
        /// the passed request to the instrument.
        /// </summary>
        /// <remarks>
        /// This method may only be called directly when the
        /// response packet length is not known at compile time.
        /// Where possible, SendCommand should be called.
        /// </remarks>
        /// <param name="serviceID"><see cref="ServiceId"/></param>
        /// <param name="data">Request command data to send to instrument.</param>
        /// <param name="responseBytes">Response received from instrument.</param>
        private void SendCommandRaw<R>(ServiceId serviceID, byte[] data, out byte[] responseBytes)
        {
            //Variables
            int length;

            try
            {
                // The socket frames the request itself; the returned length is not used here.
                m_Socket.SendRequest(serviceID, data, out responseBytes, out length);
            }
            catch (MELVIDOR.GC.Exception.HardwareException)
            {
                // Only HardwareException is treated as a lost connection; other exceptions
                // propagate without raising the event.
                CommunicationLost();
                throw;
            }
        }

        /// <summary>
        /// Method to build header for request packet to be sent to instrument.
        /// </summary>
        /// <param name="clientID">Client ID</param>
        /// <param name="serviceID"><see cref="ServiceId"/></param>
        /// <param name="length">Total length of frame to be sent</param>
        /// <param name="header">Header struct of the packet to be sent</param>
        private void BuildHeader(uint clientID, ServiceId serviceID, int length, out Header header)
        {
            //Increment for every new packet's request.
            m_SequenceNumber++;
            // Fixed frame marker written into every header.
            header.MagicNumber = GC430Constants.MagicNumber;
            header.ClientID = clientID;
            header.ServiceID = (uint)serviceID;
            header.SequenceNumber = m_SequenceNumber;
            // Convert.ToUInt32 throws OverflowException for a negative length.
            header.Size = Convert.ToUInt32(length);
        }

        /// <summary>
        /// Method to fill Logon request packet.
        /// </summary>
        /// <returns>Filled Logon request to be sent to instrument</returns>
        private LogOnRequest FillLogOnRequestPacket()
        {
            // Fixed client identity fields sent at logon; only the service name and the machine
            // name vary between connections.
            return new LogOnRequest
            {
                ConnectionHandle = 0,
                ConnectionType = 0,
                ModuleNumber = 0,
                Service = m_ServiceName,
                ClientName = "Chromeleon",
                ClientModule = "3900",
                ClientModuleAddress = "40",
                ClientVersion = "V5.51",
                ClientPassword = "password",
                ClientDomainName = System.Environment.MachineName
            };
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Disposes the socket without sending a break request first; call BreakCommunication
            // before this for an orderly logoff.
            if(m_Socket != null)
            {
                m_Socket.Dispose();
            }
        }

        #endregion
    }
}
