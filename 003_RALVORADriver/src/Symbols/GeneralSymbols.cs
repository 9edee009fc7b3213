/*
 * Publishes the general status, method and configuration symbols of a gas chromatograph to
 * Chromeleon and keeps them in step with the instrument. The constructor builds each symbol
 * through the DDK and wraps most of them in property objects that carry instrument parameter
 * identifiers. After that, BuildReadRequest collects the parameters to poll into a shared list,
 * and ReadResponse hands the instrument's answers, keyed by identifier, back to the same wrappers.
 * Two SwitchOnController instances tie the oven switch to the nominal temperature and the coolant
 * switch to its start temperature and timeout. Dispose releases both controllers.
 */
using GcUtils;
using RALVORA.Common.Hardware;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;
using RALVORA.Driver.Symbols.Wrapper;
using MELVIDOR.GC.Timetable;
using MELVIDOR.GC.Ramp;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dionex.Chromeleon.Symbols;
using Dionex.Chromeleon.DDK;
using System.Linq;
using System.Globalization;
using i18n = RALVORA.Common.i18n;
using RampAttributes = GcUtils.GcRampHelper.RampAttributes;

namespace RALVORA.Driver.Symbols
{
    internal class GeneralSymbols : IDeviceSymbols, IDisposable
    {
        /// <summary>
        /// ChannelAuditLevel is used only by the diagnostic channel. ParameterAuditLevel is used by
        /// five symbols: firmware version, model number, ReadyInClosedContact, standby temperature
        /// and standby timeout.
        /// </summary>
        private const AuditLevel ChannelAuditLevel = unchecked((AuditLevel)(-32));
        private const AuditLevel ParameterAuditLevel = unchecked((AuditLevel)(-48));

        /// <summary>
        /// m_DDK creates data types and channels, and m_Device owns every symbol and struct created
        /// below. Both are set first in the constructor because every Create method uses them.
        /// </summary>
        private IDDK m_DDK;
        private IDevice m_Device;
        /// <summary>
        /// Both controllers are disposed in Dispose. The coolant controller is created inside
        /// CreateCoolantProperty, while the temperature-control controller is created at the end of
        /// the constructor.
        /// </summary>
        private SwitchOnController m_TempCtrlController;
        private SwitchOnController m_CoolantController;

        /// <summary>
        /// The order of calls matters. CreateTemperatureStruct must run before
        /// CreateDiagnosticChannels, which copies the unit of TemperatureStructValueProperty.
        /// TempCtrlProperty and TemperatureStructNominalProperty must both exist before
        /// m_TempCtrlController is built from them. configuration.Driver and its General,
        /// ColumnOven and Miscellaneous sections are dereferenced without null checks.
        /// </summary>
        public GeneralSymbols(IDDK ddk, IDevice device, Configuration configuration)
        {
            m_DDK = ddk;
            m_Device = device;

            // Read/Write command
            CreateEndStabilizationCommand();

            // Properties.
            CreateCoolantProperty();
            CreateElapsedRuntimeProperty();
            CreateFaultStateProperty();
            CreateFirmwareVersionProperty(configuration);
            CreateModelNoProperty();
            // The SimulationConfiguration symbol is created only when simulation is on; otherwise
            // the property stays null.
            CreateSimulationConfiguration(configuration.Driver.General.Simulation, configuration.Driver.General.SimulationConfiguration);
            CreateOvenStateProperty();
            CreatePressureUnitProperty(configuration);
            CreateReadyProperty();
            CreateReadyInClosedContactProperty();
            CreateRunStateProperty();
            CreateSimulationModeProperty(configuration);
            CreateStabilizationTimeStruct();
            CreateStandbyTemperatureProperty();
            CreateStandbyTimeoutProperty();
            CreateTempCtrlProperty();
            CreateTemperatureStruct(configuration);
            CreateTotalRuntimeProperty();
            // The external event symbols exist only when the Miscellaneous.ExternalEvents flag is
            // set. Otherwise both properties stay null, which is why both read paths test for
            // null.
            CreateExternalEventsProperty(configuration);
            CreateDiagnosticChannels(configuration);

            // This is built last because it needs both TempCtrlProperty and
            // TemperatureStructNominalProperty to be assigned already.
            m_TempCtrlController = new SwitchOnController(TempCtrlProperty, TemperatureStructNominalProperty);
        }

        /// <summary>
        /// Passes the same list to each polled wrapper in a fixed order so each can add its own
        /// read entry. Symbols created without a parameter identifier are not polled here:
        /// PressureUnit, FirmwareVersion, ModelNo, SimulationMode, SimulationConfiguration and the
        /// temperature upper limit. The EndStabilization command is not polled either.
        /// </summary>
        public void BuildReadRequest(List<ParameterToRead> parameters)
        {
            CoolantEnableProperty.BuildReadRequest(parameters);
            StartCoolantAtProperty.BuildReadRequest(parameters);
            CoolantTimeoutProperty.BuildReadRequest(parameters);
            ElapsedRuntimeProperty.BuildReadRequest(parameters);

            FaultStateProperty.BuildReadRequest(parameters);
            OvenStateProperty.BuildReadRequest(parameters);

            ReadyProperty.BuildReadRequest(parameters);
            ReadyInClosedContactProperty.BuildReadRequest(parameters);
            RunStateProperty.BuildReadRequest(parameters);

            StabilizationTimeStructNominalProperty.BuildReadRequest(parameters);
            StabilizationTimeStructRemainingProperty.BuildReadRequest(parameters);
            StandbyTemperatureProperty.BuildReadRequest(parameters);
            StandbyTimeoutProperty.BuildReadRequest(parameters);
            TempCtrlProperty.BuildReadRequest(parameters);

            TemperatureStructNominalProperty.BuildReadRequest(parameters);
            TemperatureStructValueProperty.BuildReadRequest(parameters);
            TotalRuntimeProperty.BuildReadRequest(parameters);

            // Testing only the first event is enough, because CreateExternalEventsProperty always
            // creates both events together or neither.
            if (ExternalEvent1Property != null)
            {
                ExternalEvent1Property.BuildReadRequest(parameters);
                ExternalEvent2Property.BuildReadRequest(parameters);
            }
        }

        /// <summary>
        /// Mirrors BuildReadRequest wrapper by wrapper, so a symbol added to one method should be
        /// added to the other. Each wrapper picks its own entry out of the dictionary, which is
        /// keyed by parameter identifier.
        /// </summary>
        public void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            CoolantEnableProperty.ReadResponse(responseDictionary);
            StartCoolantAtProperty.ReadResponse(responseDictionary);
            CoolantTimeoutProperty.ReadResponse(responseDictionary);
            ElapsedRuntimeProperty.ReadResponse(responseDictionary);

            FaultStateProperty.ReadResponse(responseDictionary);
            OvenStateProperty.ReadResponse(responseDictionary);
            ReadyProperty.ReadResponse(responseDictionary);
            ReadyInClosedContactProperty.ReadResponse(responseDictionary);
            RunStateProperty.ReadResponse(responseDictionary);

            StabilizationTimeStructNominalProperty.ReadResponse(responseDictionary);
            StabilizationTimeStructRemainingProperty.ReadResponse(responseDictionary);
            StandbyTemperatureProperty.ReadResponse(responseDictionary);
            StandbyTimeoutProperty.ReadResponse(responseDictionary);
            TempCtrlProperty.ReadResponse(responseDictionary);

            TemperatureStructNominalProperty.ReadResponse(responseDictionary);
            TemperatureStructValueProperty.ReadResponse(responseDictionary);
            TotalRuntimeProperty.ReadResponse(responseDictionary);

            if (ExternalEvent1Property != null)
            {
                ExternalEvent1Property.ReadResponse(responseDictionary);
                ExternalEvent2Property.ReadResponse(responseDictionary);
            }
        }

        /// <summary>
        /// Every property is assigned once during construction and exposed read-only.
        /// SimulationConfiguration, ExternalEvent1Property, ExternalEvent2Property and
        /// TemperatureDiagnosticChannel can stay null depending on configuration.
        /// </summary>
        public DoubleProperty ElapsedRuntimeProperty { get; private set; }
        public IntProperty FaultStateProperty { get; private set; }
        public IStringProperty FirmwareVersionProperty { get; private set; }
        public IStringProperty ModelNoProperty { get; private set; }
        public IStringProperty SimulationConfiguration { get; private set; }
        public StateProperty OvenStateProperty { get; private set; }
        public EnumProperty<PressureUnit> PressureUnitProperty { get; private set; }
        public EnumProperty<ReadyState> ReadyProperty { get; private set; }
        public IntProperty ReadyInClosedContactProperty { get; private set; }
        public EnumProperty<RunState> RunStateProperty { get; private set; }
        public IIntProperty SimulationModeProperty { get; private set; }
        public DoubleProperty StabilizationTimeStructNominalProperty { get; private set; }
        public DoubleProperty StabilizationTimeStructRemainingProperty { get; private set; }
        public DoubleProperty StandbyTemperatureProperty { get; private set; }
        public DoubleProperty StandbyTimeoutProperty { get; private set; }
        public TemperatureControlProperty TempCtrlProperty { get; private set; }
        public DoubleProperty TemperatureStructNominalProperty { get; private set; }
        public DoubleProperty TemperatureStructValueProperty { get; private set; }
        /// <summary>
        /// This is a raw DDK symbol rather than a wrapper, so it is never polled; it holds the
        /// configured temperature limit set at construction.
        /// </summary>
        public IIntProperty TemperatureStructUpperLimitPropert { get; private set; }
        public DoubleProperty TotalRuntimeProperty { get; private set; }

        public DoubleProperty StartCoolantAtProperty { get; private set; }
        public IntProperty CoolantEnableProperty { get; private set; }
        public IntProperty ExternalEvent1Property { get; private set; }
        public IntProperty ExternalEvent2Property { get; private set; }
        public DoubleProperty CoolantTimeoutProperty { get; private set; }

        /// <summary>
        /// This stays null unless the configuration lists an enabled oven-temperature diagnostic
        /// channel.
        /// </summary>
        public IChannel TemperatureDiagnosticChannel { get; private set; }

        /// <summary>
        /// Maps the EndStabilization command to CommandId.StopStabilization; nothing in this class
        /// invokes it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Managed with a generic function SendCommandStep in ControlProxy")]
        public SimpleCommand EndStabilizationCommand { get; private set; }

        /// <summary>
        /// Disposes the coolant controller and then the temperature-control controller. Both are
        /// created by a completed constructor, so neither is null here.
        /// </summary>
        public void Dispose()
        {
            m_CoolantController.Dispose();
            m_TempCtrlController.Dispose();
        }

        /// <summary>
        /// Takes the first entry that is both enabled and of type OvenTemperature; any further
        /// matches are ignored. If the list is null or has no such entry, no channel is created.
        /// Because of that filter, the switch can only reach its OvenTemperature case.
        /// </summary>
        private void CreateDiagnosticChannels(Configuration configuration)
        {
            if (configuration.Driver.DiagnosticChannels != null)
            {
                var temperatureDiagnosticChannel = configuration.Driver.DiagnosticChannels.FirstOrDefault(x => x.Type == DiagnosticChannelType.OvenTemperature && x.Enabled);

                if (temperatureDiagnosticChannel != null)
                {
                    switch (temperatureDiagnosticChannel.Type)
                    {
                        case DiagnosticChannelType.OvenTemperature:

                            // Data range is int.MinValue to int.MaxValue with one decimal digit,
                            // so any reported oven temperature fits. The channel is named from the
                            // configuration entry and owned by the device.
                            TemperatureDiagnosticChannel = m_DDK.CreateChannel(temperatureDiagnosticChannel.Name, "", m_DDK.CreateDouble(int.MinValue, int.MaxValue, 1));
                            TemperatureDiagnosticChannel.SetOwner(m_Device);
                            TemperatureDiagnosticChannel.AuditLevel = ChannelAuditLevel;
                            // The channel has NeedsIntegration turned off. Its unit is then copied
                            // from the actual-temperature symbol, so both show the same unit.
                            TemperatureDiagnosticChannel.NeedsIntegration = false;
                            (TemperatureDiagnosticChannel.SignalProperty as IDoubleProperty).DataType.Unit = TemperatureStructValueProperty.ChromeleonSymbol.DataType.Unit;

                            break;

                        default:

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Only the configuration flag decides whether the two external event symbols exist.
        /// </summary>
        private void CreateExternalEventsProperty(Configuration configuration)
        {
            if (configuration.Driver.Miscellaneous.ExternalEvents)
            {
                CreateExternalEvent1Property();
                CreateExternalEvent2Property();
            }
        }

        /// <summary>
        /// Creates a writable Off/On symbol limited to 0 and 1, starting at 0 (Off). Its state is
        /// read from Event1Status, and it is a method parameter whose initial state is
        /// InitialExternalEventOneState.
        /// </summary>
        private void CreateExternalEvent1Property()
        {
            var externalEvent1TypeInt = m_DDK.CreateInt(0, 1);

            ExternalEvent1Property = new IntProperty(m_Device.CreateProperty("ExternalEvent1", i18n.i18n.ExternalEvent1Help, externalEvent1TypeInt), StatusParametersId.ExternalEvents.Event1Status, MethodParametersId.ExternalEvents.InitialExternalEventOneState, isMethodParameter: true);
            ExternalEvent1Property.ChromeleonSymbol.DataType.AddNamedValue("Off", 0);
            ExternalEvent1Property.ChromeleonSymbol.DataType.AddNamedValue("On", 1);
            ExternalEvent1Property.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            ExternalEvent1Property.ChromeleonSymbol.Writeable = true;
            ExternalEvent1Property.ChromeleonSymbol.Update(0);
            // The timetable description is built from this symbol's own path, so timetable rows
            // address ExternalEvent1. The four identifiers below give the program, time,
            // initial-state and state parameters used when the timetable is sent.
            ExternalEvent1Property.TimetableDescription = new GCTimetableDescription(new string[] { SymbolHelper.GetSymbolPath(ExternalEvent1Property.ChromeleonSymbol) });
            ExternalEvent1Property.TimetableParametersId = new TimetableParameterIdentifiers(MethodParametersId.ExternalEvents.ExternalEventOneProgram,
                                                                                             MethodParametersId.ExternalEvents.ExternalEventOneTime,
                                                                                             MethodParametersId.ExternalEvents.InitialExternalEventOneState,
                                                                                             MethodParametersId.ExternalEvents.ExternalEventOneState);
        }

        /// <summary>
        /// Creates the same kind of symbol as ExternalEvent1, but uses the Event2Status status and
        /// the ExternalEventTwo method identifiers throughout, including its timetable description
        /// and timetable parameters.
        /// </summary>
        private void CreateExternalEvent2Property()
        {
            var externalEvent2TypeInt = m_DDK.CreateInt(0, 1);

            ExternalEvent2Property = new IntProperty(m_Device.CreateProperty("ExternalEvent2", i18n.i18n.ExternalEvent2Help, externalEvent2TypeInt), StatusParametersId.ExternalEvents.Event2Status, MethodParametersId.ExternalEvents.InitialExternalEventTwoState, isMethodParameter: true);
            ExternalEvent2Property.ChromeleonSymbol.DataType.AddNamedValue("Off", 0);
            ExternalEvent2Property.ChromeleonSymbol.DataType.AddNamedValue("On", 1);
            ExternalEvent2Property.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            ExternalEvent2Property.ChromeleonSymbol.Writeable = true;
            ExternalEvent2Property.ChromeleonSymbol.Update(0);
            ExternalEvent2Property.TimetableDescription = new GCTimetableDescription(new string[] { SymbolHelper.GetSymbolPath(ExternalEvent2Property.ChromeleonSymbol) });
            ExternalEvent2Property.TimetableParametersId = new TimetableParameterIdentifiers(MethodParametersId.ExternalEvents.ExternalEventTwoProgram,
                                                                                             MethodParametersId.ExternalEvents.ExternalEventTwoTime,
                                                                                             MethodParametersId.ExternalEvents.InitialExternalEventTwoState,
                                                                                             MethodParametersId.ExternalEvents.ExternalEventTwoState);
        }

        /// <summary>
        /// Read-only elapsed run time from GCCurrentRuntime, ranging from 0 to 999.99 min with two
        /// decimal places. It shows 0 until the first response arrives.
        /// </summary>
        private void CreateElapsedRuntimeProperty()
        {
            var elapsedRuntimeTypeDouble = m_DDK.CreateDouble(0d, 999.99, 2);
            ElapsedRuntimeProperty = new DoubleProperty(m_Device.CreateProperty("ElapsedRunTime", i18n.i18n.ElapsedRunTimeHelp, elapsedRuntimeTypeDouble), StatusParametersId.GCCurrentRuntime);
            ElapsedRuntimeProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.Min;
            ElapsedRuntimeProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Creates a command with no parameters that maps to CommandId.StopStabilization.
        /// </summary>
        private void CreateEndStabilizationCommand()
        {
            var stopStabilizationCommand = m_Device.CreateCommand("EndStabilization", i18n.i18n.EndStabilizationHelp);
            EndStabilizationCommand = new SimpleCommand(stopStabilizationCommand, CommandId.StopStabilization);
        }

        /// <summary>
        /// Read-only fault flag from FaultStatus. It is limited to the named values NoFault (0) and
        /// Fault (1), and no initial value is set here.
        /// </summary>
        private void CreateFaultStateProperty()
        {
            var faultStateTypeInt = m_DDK.CreateInt(0, 1);
            FaultStateProperty = new IntProperty(m_Device.CreateProperty("FaultState", i18n.i18n.FaultStateHelp, faultStateTypeInt), StatusParametersId.FaultStatus);
            FaultStateProperty.ChromeleonSymbol.DataType.AddNamedValue("NoFault", 0);
            FaultStateProperty.ChromeleonSymbol.DataType.AddNamedValue("Fault", 1);
            FaultStateProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
        }

        /// <summary>
        /// Takes the firmware version from the configuration, not from the instrument. It is
        /// formatted with two decimals in the invariant culture, so 2.1 becomes "2.10" with a dot
        /// separator on every locale. The string may hold up to 15 characters.
        /// </summary>
        private void CreateFirmwareVersionProperty(Configuration configuration)
        {
            const int maxLength = 15;
            var firmwareVersionTypeString = m_DDK.CreateString(maxLength);
            FirmwareVersionProperty = m_Device.CreateProperty("FirmwareVersion", i18n.i18n.FirmwareVersionHelp, firmwareVersionTypeString);
            FirmwareVersionProperty.AuditLevel = ParameterAuditLevel;
            FirmwareVersionProperty.Update(configuration.Driver.General.FirmwareVersion.ToString("F2", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Fills the standard DeviceTypeString property with a fixed model string of up to 15
        /// characters. It is audited and never polled.
        /// </summary>
        private void CreateModelNoProperty()
        {
            const int MaxLength = 15;

            var modelNoTypeString = m_DDK.CreateString(MaxLength);
            ModelNoProperty = m_Device.CreateStandardProperty(StandardPropertyID.DeviceTypeString, modelNoTypeString);
            ModelNoProperty.AuditLevel = ParameterAuditLevel;
            ModelNoProperty.Update("MELVIDOR 430-GC");
        }

        /// <summary>
        /// The display name comes from the enum resources through GetDisplayName, in a string of at
        /// most 20 characters. The value is set once and never refreshed.
        /// </summary>
        private void CreateSimulationConfiguration(bool simulation, SimulationConfiguration simulationConfiguration)
        {
            if (simulation)
            {
                const int maxLength = 20;
                var simulationConfigurationTypeString = m_DDK.CreateString(maxLength);
                SimulationConfiguration = m_Device.CreateProperty("SimulationConfiguration", i18n.i18n.SimulationConfigurationHelp, simulationConfigurationTypeString);
                SimulationConfiguration.Update(simulationConfiguration.GetDisplayName(i18n.EnumResources.ResourceManager));
            }
        }

        /// <summary>
        /// Accepts 0 to int.MaxValue. The StateProperty wrapper draws on two instrument parameters,
        /// oven ready status and oven fault status. NamedValuesOnly is set after the wrapper adds
        /// its named values, so only those values are accepted.
        /// </summary>
        private void CreateOvenStateProperty()
        {
            var ovenStateTypeInt = m_DDK.CreateInt(0, int.MaxValue);
            OvenStateProperty = new StateProperty(m_Device.CreateProperty("OvenState", i18n.i18n.OvenStateHelp, ovenStateTypeInt), StatusParametersId.Oven.ReadyStatus, StatusParametersId.Oven.FaultStatus);
            OvenStateProperty.InitializeNamedValues();
            OvenStateProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
        }

        /// <summary>
        /// Built without any parameter identifier, so it is never polled. Its value comes from
        /// configuration.Driver.General.PressureUnit once, at construction.
        /// </summary>
        private void CreatePressureUnitProperty(Configuration configuration)
        {
            var pressureUnitTypeInt = m_DDK.CreateInt(0, int.MaxValue);
            PressureUnitProperty = new EnumProperty<PressureUnit>(m_Device.CreateProperty("PressureUnit", i18n.i18n.PressureUnitHelp, pressureUnitTypeInt));
            PressureUnitProperty.InitializeNamedValues();
            PressureUnitProperty.Value = configuration.Driver.General.PressureUnit;
        }

        /// <summary>
        /// Uses the standard DeviceStatus property, limited to 0 or 1 and read from ReadyStatus. It
        /// starts as NotReady until the first response sets it.
        /// </summary>
        private void CreateReadyProperty()
        {
            var readyTypeInt = m_DDK.CreateInt(0, 1);
            ReadyProperty = new EnumProperty<ReadyState>(m_Device.CreateStandardProperty(StandardPropertyID.DeviceStatus, readyTypeInt), StatusParametersId.ReadyStatus, false);
            ReadyProperty.InitializeNamedValues();
            ReadyProperty.Value = ReadyState.NotReady;
        }

        /// <summary>
        /// A boolean symbol with the labels No and Yes, tied to the IsReadyForContactClosed
        /// configuration parameter. It is writable and audited, and starts at 1 (Yes).
        /// </summary>
        private void CreateReadyInClosedContactProperty()
        {
            ReadyInClosedContactProperty = new IntProperty(m_Device.CreateBooleanProperty("ReadyInClosedContact", i18n.i18n.ReadyInClosedContactHelp, "No", "Yes"), ConfigurationParametersId.IsReadyForContactClosed, true);
            ReadyInClosedContactProperty.ChromeleonSymbol.AuditLevel = ParameterAuditLevel;
            ReadyInClosedContactProperty.ChromeleonSymbol.Writeable = true;
            ReadyInClosedContactProperty.ChromeleonSymbol.Update(1);
        }

        /// <summary>
        /// Read from the AnalysisPhase status parameter. The 0 to 6 range bounds the values the
        /// RunState enumeration can take on this symbol.
        /// </summary>
        private void CreateRunStateProperty()
        {
            var runStateTypeInt = m_DDK.CreateInt(0, 6);
            RunStateProperty = new EnumProperty<RunState>(m_Device.CreateProperty("RunState", i18n.i18n.RunStateHelp, runStateTypeInt), StatusParametersId.AnalysisPhase, false);
            RunStateProperty.InitializeNamedValues();
        }

        /// <summary>
        /// Mirrors the configuration's Simulation flag as Off (0) or On (1), set once here. It is a
        /// raw DDK symbol and is never polled.
        /// </summary>
        private void CreateSimulationModeProperty(Configuration configuration)
        {
            var simulationModeTypeInt = m_DDK.CreateInt(0, 1);
            SimulationModeProperty = m_Device.CreateProperty("SimulationMode", i18n.i18n.SimulationModeHelp, simulationModeTypeInt);
            SimulationModeProperty.DataType.AddNamedValue("Off", 0);
            SimulationModeProperty.DataType.AddNamedValue("On", 1);
            SimulationModeProperty.DataType.NamedValuesOnly = true;
            SimulationModeProperty.Update(configuration.Driver.General.Simulation ? 1 : 0);
        }

        /// <summary>
        /// Builds the StabilizationTime struct. Nominal is a writable method parameter from 0 to 10
        /// min with two decimals that defaults to 2. Remaining is read-only from the oven's
        /// StabilizationTime status over the same range and starts at 0.
        /// </summary>
        private void CreateStabilizationTimeStruct()
        {
            var stabilizationTimeStruct = m_Device.CreateStruct("StabilizationTime", i18n.i18n.StabilizationTimeHelp);

            var stabilizationTimeMinTypeDouble = m_DDK.CreateDouble(0d, 10d, 2);
            StabilizationTimeStructNominalProperty = new DoubleProperty(stabilizationTimeStruct.CreateStandardProperty(StandardPropertyID.NominalValueDouble, stabilizationTimeMinTypeDouble), MethodParametersId.StabilizationTime, isMethodParameter: true);
            StabilizationTimeStructNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.Min;
            StabilizationTimeStructNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.StabilizationTimeHelp;
            StabilizationTimeStructNominalProperty.ChromeleonSymbol.Writeable = true;
            StabilizationTimeStructNominalProperty.ChromeleonSymbol.Update(2d);

            var remainingMimTypeDouble = m_DDK.CreateDouble(0d, 10d, 2);
            StabilizationTimeStructRemainingProperty = new DoubleProperty(stabilizationTimeStruct.CreateProperty("Remaining", i18n.i18n.RemainingStabilizationTimeHelp, remainingMimTypeDouble), StatusParametersId.Oven.StabilizationTime, false);
            StabilizationTimeStructRemainingProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.Min;
            StabilizationTimeStructRemainingProperty.ChromeleonSymbol.Update(0d);
        }

        /// <summary>
        /// Writable, audited configuration parameter OvenStandbyTemperature, allowed from 30 to 250
        /// °C in whole degrees. It defaults to 60 °C until the instrument reports otherwise.
        /// </summary>
        private void CreateStandbyTemperatureProperty()
        {
            var standbyTemperatureTypeDouble = m_DDK.CreateDouble(30, 250, 0);
            StandbyTemperatureProperty = new DoubleProperty(m_Device.CreateProperty("StandbyTemperature", i18n.i18n.StandbyTemperatureHelp, standbyTemperatureTypeDouble), ConfigurationParametersId.OvenStandbyTemperature, true);
            StandbyTemperatureProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.DegreesCelsius;
            StandbyTemperatureProperty.ChromeleonSymbol.AuditLevel = ParameterAuditLevel;
            StandbyTemperatureProperty.ChromeleonSymbol.Writeable = true;
            StandbyTemperatureProperty.ChromeleonSymbol.Update(60d);
        }

        /// <summary>
        /// Writable, audited configuration parameter OvenStandbyTime, from 0 to 999.99 min with two
        /// decimals. It defaults to 120 min.
        /// </summary>
        private void CreateStandbyTimeoutProperty()
        {
            var standbyTimeoutTypeDouble = m_DDK.CreateDouble(0d, 999.99, 2);
            StandbyTimeoutProperty = new DoubleProperty(m_Device.CreateProperty("StandbyTimeout", i18n.i18n.StandbyTimeoutHelp, standbyTimeoutTypeDouble), ConfigurationParametersId.OvenStandbyTime, true);
            StandbyTimeoutProperty.ChromeleonSymbol.Writeable = true;
            StandbyTimeoutProperty.ChromeleonSymbol.AuditLevel = ParameterAuditLevel;
            StandbyTimeoutProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.Min;
            StandbyTimeoutProperty.ChromeleonSymbol.Update(120d);
        }

        /// <summary>
        /// Oven heater switch, read from the oven PowerStatus. It is a writable Off (0) / On (1)
        /// symbol that starts On, and m_TempCtrlController later pairs it with the nominal
        /// temperature.
        /// </summary>
        private void CreateTempCtrlProperty()
        {
            var tempCtrlTypeInt = m_DDK.CreateInt(0, 1);
            TempCtrlProperty = new TemperatureControlProperty(m_Device.CreateProperty("TempCtrl", i18n.i18n.OvenTempCtrlHelp, tempCtrlTypeInt), StatusParametersId.Oven.PowerStatus, false);
            TempCtrlProperty.ChromeleonSymbol.DataType.AddNamedValue("Off", 0);
            TempCtrlProperty.ChromeleonSymbol.DataType.AddNamedValue("On", 1);
            TempCtrlProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            TempCtrlProperty.ChromeleonSymbol.Writeable = true;
            TempCtrlProperty.ChromeleonSymbol.Update(1);
        }

        /// <summary>
        /// Builds the Temperature struct with three children: a writable, rampable nominal set
        /// point, a read-only actual temperature and a fixed upper limit. Both the nominal and
        /// actual temperatures use the range -60 to the configured limit in whole degrees. For
        /// example, a limit of 300 gives -60 to 300 °C.
        /// </summary>
        private void CreateTemperatureStruct(Configuration configuration)
        {
            IStruct temperatureStruct;
            RampAttributes gcRampAttributes;
            CreateTemperatureStruct(out temperatureStruct, out gcRampAttributes);

            // Properties.
            int temperatureLimit = configuration.Driver.ColumnOven.TemperatureLimit;
            // This lower bound applies to both the nominal and the actual temperature types.
            int minimumTemperature = -60;

            var nominalTypeDouble = m_DDK.CreateDouble(minimumTemperature, temperatureLimit, 0);
            // The nominal value is read from the oven SetPointTemperature status and written as
            // the InitialTemperature method parameter. The ramp identifiers below map each part of
            // a ramp to its method parameter: the oven program, initial hold, initial temperature,
            // and per-step hold, rate and temperature.
            TemperatureStructNominalProperty = new DoubleProperty(temperatureStruct.CreateStandardProperty(StandardPropertyID.NominalValueDouble, nominalTypeDouble), StatusParametersId.Oven.SetPointTemperature, MethodParametersId.InitialTemperature, true);
            TemperatureStructNominalProperty.RampParametersId = new RampParameterIdentifiers(MethodParametersId.OvenProgram, 
                                                                                              MethodParametersId.InitialHoldTime,
                                                                                              MethodParametersId.InitialTemperature,
                                                                                              MethodParametersId.StepHoldTime, 
                                                                                              MethodParametersId.StepRampRate, 
                                                                                              MethodParametersId.StepTemperature);

            TemperatureStructNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.DegreesCelsius;
            TemperatureStructNominalProperty.ChromeleonSymbol.Writeable = true;
            TemperatureStructNominalProperty.ChromeleonSymbol.RampSyntax = true;
            // The maximum ramp rate comes from the helper attributes, where RateMaximum is a
            // nullable value set to 100; the rate step is 0.1. The unit is degrees per minute.
            TemperatureStructNominalProperty.RampDescription = new GCRampDescription(i18n.i18n.DegreesPerMinutes, gcRampAttributes.RateMaximum.Value, 0.1);
            TemperatureStructNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.TemperatureNominalHelp;
            // The default set point is 50 °C until a response replaces it.
            TemperatureStructNominalProperty.ChromeleonSymbol.Update(50d);

            var valueTypeDouble = m_DDK.CreateDouble(minimumTemperature, temperatureLimit, 0);
            // Read from the oven ActualTemperature status and starts at 0. The diagnostic channel
            // copies its unit.
            TemperatureStructValueProperty = new DoubleProperty(temperatureStruct.CreateStandardProperty(StandardPropertyID.ActualValueDouble, valueTypeDouble), StatusParametersId.Oven.ActualTemperature);
            TemperatureStructValueProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.DegreesCelsius;
            TemperatureStructValueProperty.ChromeleonSymbol.HelpText = i18n.i18n.TemperatureValueHelp;
            TemperatureStructValueProperty.ChromeleonSymbol.Update(0d);

            // The standard TemperatureMaximum symbol accepts 50 to 450. It is set to the same
            // configured limit that caps the nominal and actual ranges, so both report one limit.
            var upperLimitTypeInt = m_DDK.CreateInt(50, 450);
            TemperatureStructUpperLimitPropert = temperatureStruct.CreateStandardProperty(StandardPropertyID.TemperatureMaximumInt, upperLimitTypeInt);
            TemperatureStructUpperLimitPropert.DataType.Unit = i18n.i18n.DegreesCelsius;
            TemperatureStructUpperLimitPropert.HelpText = i18n.i18n.TemperatureUpperLimitHelp;
            TemperatureStructUpperLimitPropert.Update(temperatureLimit);
        }

        /// <summary>
        /// Read-only total run time from GCSetRuntime, from 0 to 999.99 min, starting at 0.
        /// </summary>
        private void CreateTotalRuntimeProperty()
        {
            var totalRuntimeTypeDouble = m_DDK.CreateDouble(0d, 999.99, 2);
            TotalRuntimeProperty = new DoubleProperty(m_Device.CreateProperty("TotalRuntime", i18n.i18n.TotalRunTimeHelp, totalRuntimeTypeDouble), StatusParametersId.GCSetRuntime);
            TotalRuntimeProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.Min;
            TotalRuntimeProperty.ChromeleonSymbol.Update(0d);
        }

        /// <summary>
        /// Creates three writable coolant method parameters and then the controller that links
        /// them. Because this runs inside the constructor, m_CoolantController exists before
        /// Dispose can be called. CoolantEnable is an Off/On value that starts at 0 (Off).
        /// </summary>
        private void CreateCoolantProperty()
        {
            var coolantEnableTypeInt = m_DDK.CreateInt(0, 1);
            CoolantEnableProperty = new IntProperty(m_Device.CreateProperty("CoolantEnable", i18n.i18n.CoolantEnableHelp, coolantEnableTypeInt), MethodParametersId.CoolantEnable, true);
            CoolantEnableProperty.ChromeleonSymbol.DataType.AddNamedValue("Off", 0);
            CoolantEnableProperty.ChromeleonSymbol.DataType.AddNamedValue("On", 1);
            CoolantEnableProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            CoolantEnableProperty.ChromeleonSymbol.Writeable = true;
            CoolantEnableProperty.ChromeleonSymbol.Update(0);

            // Coolant start temperature, from 50 to 250 °C in whole degrees, defaulting to 50 °C.
            var startCoolantAtTypeDouble = m_DDK.CreateDouble(50, 250, 0);
            StartCoolantAtProperty = new DoubleProperty(m_Device.CreateProperty("StartCoolantAt", i18n.i18n.StartCoolantAtHelp, startCoolantAtTypeDouble), MethodParametersId.CoolantEnableAtTemperature, true);
            StartCoolantAtProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.DegreesCelsius;
            StartCoolantAtProperty.ChromeleonSymbol.Writeable = true;
            StartCoolantAtProperty.ChromeleonSymbol.Update(50d);

            // Coolant timeout period, from 0 to 999 whole minutes, defaulting to 120 min.
            var coolantTimeoutTypeDouble = m_DDK.CreateDouble(0, 999, 0);
            CoolantTimeoutProperty = new DoubleProperty(m_Device.CreateProperty("CoolantTimeout", i18n.i18n.CoolantTimeoutHelp, coolantTimeoutTypeDouble), MethodParametersId.CoolantTimeoutPeriod, true);
            CoolantTimeoutProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.Min;
            CoolantTimeoutProperty.ChromeleonSymbol.Writeable = true;
            CoolantTimeoutProperty.ChromeleonSymbol.Update(120d);

            // The controller takes the enable switch first, then the start temperature and the
            // timeout.
            m_CoolantController = new SwitchOnController(CoolantEnableProperty, StartCoolantAtProperty, CoolantTimeoutProperty);
        }

        /// <summary>
        /// Creates the Temperature struct and fills in its ramp limits. A ramp may have up to 7
        /// steps. The rate has one digit, steps of 0.1 and a maximum of 100, and that maximum is
        /// not enforced. Hold and total times allow 0 to 999.99 with steps of 0.01. Temperature and
        /// pneumatic ramps are not allowed together, and the options that are not needed are left
        /// null.
        /// </summary>
        private void CreateTemperatureStruct(out IStruct temperatureStruct, out RampAttributes attributes)
        {
            temperatureStruct = m_Device.CreateStruct("Temperature", i18n.i18n.TemperatureHelp);

            attributes = new RampAttributes
            {
                Alternative = null,
                CoolingRateMax = null,
                DeviceType = null,
                GcSide = null,
                IsoTimeDigits = 2,
                IsoTimeMax = 999.99f,
                IsoTimeStep = 0.01f,
                MaxRampNo = 7,
                RateConversionFactor = null,
                RateDigits = 1,
                RateMaxEnforced = false,
                RateMaximum = 100.0f,
                RateStep = 0.1f,
                TempAndPneumAllowed = false,
                TotalTimeDigits = 2,
                TotalTimeMax = 999.99f,
                TotalTimeStep = 0.01f,
            };

            // The attributes are attached to the struct itself, before the caller adds the nominal
            // property that carries the ramp syntax.
            attributes.AttachGcRampAttributesToSymbol(temperatureStruct);
        }
    }
}
