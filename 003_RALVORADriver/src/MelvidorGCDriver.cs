/*
 * Chromeleon drives this class through its driver interfaces. It sets the Configuration string,
 * calls InitPorts to create the input port, and then calls Init, which builds the ControlProxy on
 * that port together with the device and the flight and preflight controllers, and subscribes to
 * the proxy's audit and connection-lost events. Connect opens the instrument link from the stored
 * settings, hooks the data events, rejects an instrument whose configuration does not match, and
 * only then starts periodic symbol updates. Disconnect and Exit undo these steps. OnSendReceive
 * serves configuration retrieve and send requests over either a temporary proxy or the driver's
 * own.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Dionex.Chromeleon.DDK;
using RALVORA.Common.i18n;
using RALVORA.Common.Log;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Control;
using RALVORA.Driver.Flight;
using RALVORA.Driver.Preflight;
using MELVIDOR.GC.Serialization;
using Dionex.Chromeleon.Symbols;
using MELVIDOR.GC.Exception;
using RALVORA.Common;

namespace RALVORA.Driver {
    /// <summary>
    /// Class that represents the MELVIDOR GC driver
    /// </summary>
    [DriverID("RALVORA")]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Dispose is not called by Chromeleon")]
    public sealed class MelvidorGCDriver : IDriver, IDriverSendReceive, IPortProvidingDriver {
        #region attributes
        /// <summary>
        /// Created in the constructor, so the Configuration property works before Init. Connect
        /// reads its connection settings from here.
        /// </summary>
        private Configuration m_Configuration;
        /// <summary>
        /// Stays null until Init and is set back to null by Exit. OnSendReceive tests for null to
        /// decide whether it needs a temporary proxy.
        /// </summary>
        private ControlProxy m_ControlProxy;
        private MelvidorGCDevice m_Device;
        private FlightController m_FlightController;
        private PreflightController m_PreflightController;
        private IDDK m_DDK;
        /// <summary>
        /// Set by InitPorts and handed to every ControlProxy this class builds, so InitPorts must
        /// run before Init or before any OnSendReceive call.
        /// </summary>
        private IInputPort_Provider m_InputPortProvider;
        #endregion

        #region constructor destructor
        /// <summary>
        /// Constructor of the <see cref="MelvidorGCDriver"/> class
        /// </summary>
        public MelvidorGCDriver() {
            // Only the configuration object is built here. The proxy, device and controllers are
            // filled in by Init.
            try {
                Logger.Driver.Debug("MelvidorGCDriver.MelvidorGCDriver()");
                this.m_Configuration = new Configuration();
                this.m_FlightController = null;
                this.m_PreflightController = null;
                this.m_ControlProxy = null;
                this.m_DDK = null;
            } catch (System.Exception exception) {
                Logger.Driver.Error("Error in MelvidorGCDriver()", exception);
                throw;
            }
        }
        #endregion

        #region IDriver Members
        /// <summary>
        /// The configuration of the CD-based driver
        /// </summary>
        public string Configuration {
            get {
                return this.m_Configuration.SerializeToChromeleonConfiguration();
            }
            // Replaces the stored settings in place. The new address, port and simulation values
            // take effect at the next Connect.
            set {
                this.m_Configuration.DeserializeFromChromeleonConfiguration(value);
            }
        }

        /// <summary>
        /// This function will be called by Chromeleon to establish the connection
        /// </summary>
        public void Connect() {
            Logger.Driver.Debug("MelvidorGCDriver.Connect()");
            try {
                // Connects with the stored settings, including the simulation flag and simulation
                // configuration.
                this.m_ControlProxy.Connect(this.m_Configuration.Driver.General.IPAddress,
                                            this.m_Configuration.Driver.General.DataTCPPort,
                                            this.m_Configuration.Driver.General.Simulation,
                                            this.m_Configuration.Driver.General.SimulationConfiguration);
                // Data events are hooked only after the connection succeeded; if Connect throws,
                // this line is never reached.
                this.m_FlightController.ConnectDataAvailableEvents();
                // A mismatch or an unsupported instrument throws here, which skips the periodic
                // update start on the next line.
                this.CheckConfigurationMismatch();
                this.m_ControlProxy.StartUpdateSymbolsPeriodicRequest(this.m_Device);
            } catch (System.Exception exception) {
                Logger.Driver.Error("Error in MelvidorGCDriver.Connect()", exception);
                throw;
            }
        }

        /// <summary>
        /// This function will be called by Chromeleon to cancel the connection
        /// </summary>
        public void Disconnect() {
            Logger.Driver.Debug("MelvidorGCDriver.Disconnect()");
            try {
                // Unhooks the data events before the proxy disconnects, the reverse of the order
                // used in Connect.
                this.m_FlightController.DisconnectDataAvailableEvents();
                this.m_ControlProxy.Disconnect();
            } catch (System.Exception exception) {
                Logger.Driver.Error("Error in MelvidorGCDriver.Disconnect()", exception);
                throw;
            }
        }

        /// <summary>
        /// This function will be called by Chromeleon to exit the driver
        /// </summary>
        public void Exit() {
            Logger.Driver.Debug("MelvidorGCDriver.Exit()");
            try {
                this.m_FlightController.Dispose();
                this.m_PreflightController.Dispose();
                // The handlers are removed before the proxy is disposed, so any event the proxy
                // raises afterwards no longer reaches this driver or the device it is about to
                // drop.
                this.m_ControlProxy.AuditMessage -= this.ControlProxy_AuditMessage;
                this.m_ControlProxy.ConnectionLost -= this.ControlProxy_ConnectionLost;
                this.m_ControlProxy.Dispose();
                // With the proxy nulled, a later OnSendReceive builds and disposes a temporary
                // proxy instead.
                this.m_ControlProxy = null;
                this.m_Device = null;
            } catch (System.Exception exception) {
                Logger.Driver.Error("Error in MelvidorGCDriver.Exit()", exception);
                throw;
            }
        }

        /// <summary>
        /// This function will be called by Chromeleon to initialize the driver
        /// </summary>
        /// <param name="ddk">the interface to Chromeleon which all drivers need to implement in order to communicate with Chromeleon</param>
        public void Init(IDDK ddk) {
            Logger.Driver.Debug("MelvidorGCDriver.Init()");
            try {
                // Kept so that ControlProxy_ConnectionLost can tell Chromeleon about a lost link.
                this.m_DDK = ddk;
                // Uses the port provider stored by InitPorts; the flight controller on the next
                // lines shares this same proxy and device.
                this.m_ControlProxy = new ControlProxy(this.m_InputPortProvider);
                this.m_Device = new MelvidorGCDevice(ddk, this.m_Configuration);
                this.m_FlightController = new FlightController(this.m_ControlProxy, this.m_Device);
                this.m_PreflightController = new PreflightController(this.m_Device);
                // Subscribed last, after m_Device exists, because ControlProxy_AuditMessage
                // dereferences m_Device.
                this.m_ControlProxy.AuditMessage += this.ControlProxy_AuditMessage;
                this.m_ControlProxy.ConnectionLost += this.ControlProxy_ConnectionLost;
            } catch (Exception exception) {
                Logger.Driver.Error("Error in MelvidorGCDriver.Init()", exception);
                throw;
            }
        }
        #endregion

        #region IDriverPort Members
        /// <summary>
        /// This function will be called by Chromeleon only once shortly after the driver is loaded to create input & output ports.
        /// Ports can be created dynamically
        /// </summary>
        /// <param name="ddk"> the interface to Chromeleon which all drivers need to implement in order to communicate with Chromeleon.
        /// It must be used here to create the ports or Chromeleon will not be able to access them</param>
        public void InitPorts(IDDK ddk) {
            Logger.Driver.Debug("MelvidorGCDriver.InitPorts");
            // The returned provider is only stored here; Init and OnSendReceive pass it on to each
            // ControlProxy.
            this.m_InputPortProvider = ddk.CreateInputPort(this, "RALVORA.Run");
        }
        #endregion

        #region IDriverSendReceive Memebers
        /// <summary>
        /// This function will be called when a component sends a message to a driver
        /// </summary>
        /// <param name="cmDDK">The interface to Chromeleon which all drivers need to implement in order to communicate with Chromeleon.</param>
        /// <param name="inputString">The input string</param>
        /// <param name="outputString">The output string</param>
        public void OnSendReceive(IDDK cmDDK, string inputString, out string outputString) {
            string requestID;
            string[] args;
            // Splits the input into a request ID and positional arguments; their meaning depends
            // on the ID handled in the switch below.
            SendReceiveTools.RetrieveRequestArguments(inputString, out requestID, out args);
            Logger.Driver.Debug("MelvidorGCDriver.OnSendReceive(), request ID: " + requestID);

            // True only when this call creates its own proxy, which it must then disconnect and
            // dispose at the end.
            bool disposeControlProxy = false;

            ControlProxy proxy = this.m_ControlProxy;
            // With no driver proxy (before Init or after Exit), a temporary one is built.
            // Otherwise the driver's proxy is disconnected so the helper can reconnect it to the
            // address in the request; it is left as the helper leaves it.
            if (proxy == null) {
                disposeControlProxy = true;
                proxy = new ControlProxy(this.m_InputPortProvider);
            } else {
                this.m_ControlProxy.Disconnect();
            }

            switch (requestID) {
                case "RetrieveConfiguration":
                    // The arguments are read as: [0] instrument address, [1] data port in
                    // invariant-culture digits (for example "3900" becomes 3900), [2] a boolean
                    // text that bool.Parse accepts, and [3] a SimulationConfiguration member name.
                    // A parse failure throws here, outside the helper's try block, so it
                    // propagates out of OnSendReceive.
                    RetrieveConfiguration(proxy, args[0], int.Parse(args[1], CultureInfo.InvariantCulture), bool.Parse(args[2]), (SimulationConfiguration)Enum.Parse(typeof(SimulationConfiguration), args[3]), out outputString);
                    break;
                // Any ID other than RetrieveConfiguration, including an unknown one, is treated as
                // a send request whose args[0] is the serialized configuration.
                default: //by default when requestID="SendConfiguration"
                    SendConfiguration(proxy, args[0], out outputString);
                    break;
            }

            // Only the temporary proxy is cleaned up; a reused driver proxy is not disposed here.
            if (disposeControlProxy) {
                proxy.Disconnect();
                proxy.Dispose();
            }            
        }
        #endregion

        #region private helper methods
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Whatever the exception is, we don't have to let it go up")]
        private static void SendConfiguration(ControlProxy proxy, string configuration, out string outputString) {
            // An empty output means success. Each failure path below replaces it with an error
            // response built by SendReceiveTools.
            outputString = String.Empty;
            Configuration gcConfiguration = new Configuration();
            // Deserialization runs before the try block, so a malformed configuration string
            // raises an exception to the caller instead of producing an error response.
            gcConfiguration.Deserialize(configuration);

            try {
                proxy.Connect(gcConfiguration.Driver.General.IPAddress,
                              gcConfiguration.Driver.General.DataTCPPort,
                              gcConfiguration.Driver.General.Simulation,
                              gcConfiguration.Driver.General.SimulationConfiguration);

                // A false return from the proxy becomes the localized SendConfigurationFailed
                // message.
                if (!proxy.SendConfiguration(gcConfiguration)) {
                    outputString = SendReceiveTools.BuildErrorResponse(i18n.SendConfigurationFailed);
                }
            }
            catch (System.Exception exception) {
                // Any exception from connecting or sending is returned as an error response
                // carrying its message instead of being rethrown.
                outputString = SendReceiveTools.BuildErrorResponse(exception.Message);
            } 
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Whatever the exception is, we don't have to let it go up")]
        private static void RetrieveConfiguration(ControlProxy proxy, string instrumentIPAddress, int dataPort, bool simulation, SimulationConfiguration simulationConfiguration, out string outputString) {
            try {
                // Connects with the values from the request, not with the driver's stored
                // configuration.
                proxy.Connect(instrumentIPAddress, dataPort, simulation, simulationConfiguration);

                Configuration configuration = new Configuration();
                
                // Places the request's connection settings in the new configuration before the
                // instrument's values are read into it.
                configuration.Driver.General.IPAddress = instrumentIPAddress;
                configuration.Driver.General.DataTCPPort = dataPort;
                configuration.Driver.General.Simulation = simulation;
                configuration.Driver.General.SimulationConfiguration = simulationConfiguration;

                if (!proxy.GetConfiguration(configuration)) {
                    outputString = SendReceiveTools.BuildErrorResponse(i18n.GetConfigurationFailed);
                } else {
                    string auditLevel;
                    string message;

                    if (!configuration.IsInstrumentSupported(out auditLevel, out message)) {
                        // When the instrument is not supported, the error response carries the
                        // audit level string, not the message.
                        outputString = SendReceiveTools.BuildErrorResponse(auditLevel);
                    } else {
                        // On success the result uses the same Chromeleon serialization as the
                        // Configuration property getter.
                        outputString = configuration.SerializeToChromeleonConfiguration();
                    }
                }
            }
            catch (System.Exception exception) {
                outputString = SendReceiveTools.BuildErrorResponse(exception.Message);
            }
        }

        /// <summary>
        /// Every proxy audit message is first published to the device and then logged. Warning and
        /// Error both go to the error log; every other level goes to the info log.
        /// </summary>
        private void ControlProxy_AuditMessage(object sender, AuditMessageEventArgs e) {
            this.m_Device.PublishDeviceAuditMessage(e.Level, e.Message);
            switch (e.Level) {
                case AuditLevel.Warning:
                case AuditLevel.Error:
                    Logger.Driver.Error(e.Message);
                    break;
                default:
                    Logger.Driver.Info(e.Message);
                    break;
            }
        }

        /// <summary>
        /// Reads the instrument's configuration into a fresh object. If GetConfiguration returns
        /// false, nothing is checked and nothing is thrown. Otherwise the instrument must first be
        /// supported and then match the stored configuration, and either failure throws a
        /// DriverException that carries the level and the message.
        /// </summary>
        private void CheckConfigurationMismatch() {
            Logger.Driver.Debug("MelvidorGCDriver.CheckConfigurationMismatch()");
            Configuration configuration = new Configuration();
            if (this.m_ControlProxy.GetConfiguration(configuration)) {
                string auditLevel;
                string message;

                if (configuration.IsInstrumentSupported(out auditLevel, out message)) {
                    // CompareConfiguration sets both messages anew, so they are out parameters.
                    if (!RALVORA.Common.Schema.ConfigurationParameters.Configuration.CompareConfiguration(this.m_Configuration, configuration, out auditLevel, out message)) {
                        throw new DriverException(auditLevel, message);
                    }
                } else {
                    throw new DriverException(auditLevel, message);
                }
            }
        }

        /// <summary>
        /// The null check covers a connection loss reported before Init has stored the DDK. Once
        /// stored, Chromeleon is told to disconnect the driver.
        /// </summary>
        private void ControlProxy_ConnectionLost(object sender, EventArgs e) {
            if (this.m_DDK != null) {
                this.m_DDK.Disconnect();
            }
        }
        #endregion
    }
}
