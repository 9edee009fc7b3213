/*
 * Publishes an injector's column pneumatics as Chromeleon DDK symbols and exchanges their values
 * with the instrument. The constructor creates every symbol once, and the configured EFC type
 * decides the set. None gives only the EFC type symbol. Type21 and Type25 add split, vent flow,
 * control mode, pulse pressure and a column flow setpoint. Any other type instead gets a total
 * flow setpoint with a timetable and a pressure setpoint with ramp syntax. BuildReadRequest adds
 * the parameter ids to read and ReadResponse hands the replies back to the same properties; both
 * are gated by two type flags that the constructor sets, and Dispose releases the two switch
 * controllers that exist only on Type21 and Type25.
 */
using System;
using System.Collections.Generic;
using Dionex.Chromeleon.Symbols;
using GcUtils;
using MELVIDOR.GC.Ramp;
using MELVIDOR.GC.Timetable;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.Hardware;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using i18n = RALVORA.Common.i18n;
using RALVORA.Common.Log;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;
using RALVORA.Driver.Symbols.Wrapper;

namespace RALVORA.Driver.Symbols
{
    /// <summary>
    /// Owns the symbols it creates on the injector device and the two SwitchOnController instances.
    /// The public properties expose the wrapped symbols, but only this class assigns them, and any
    /// of them except EFCTypeProperty can be null depending on the EFC type.
    /// </summary>
    internal sealed class ColumnPneumaticSymbols : IDeviceSymbols, IDisposable
    {
        /// <summary>
        /// Read-only ready flags filled from the instrument's status parameters; they are created
        /// for every configured EFC type.
        /// </summary>
        public EnumProperty<ReadyState> PressureReadyProperty { get; private set; }
        public EnumProperty<ReadyState> FlowReadyProperty { get; private set; }
        /// <summary>
        /// The only symbol that exists for every injector, including one whose EFC type is None;
        /// its value comes from configuration and is never read back from the instrument.
        /// </summary>
        public EnumProperty<InjectorEFCType> EFCTypeProperty { get; private set; }
        /// <summary>
        /// Total flow and column flow are each a struct with a Current member (the nominal
        /// setpoint) and an Actual member (the measured value). Only one of the two nominal halves
        /// is created for a given EFC type, so the other stays null.
        /// </summary>
        public DoubleProperty TotalFlowStructNominalProperty { get; private set; }
        public DoubleProperty TotalFlowStructValueProperty { get; private set; }
        /// <summary>
        /// Assigned a PressureProperty, which is why the declared DoubleProperty base type is
        /// enough here.
        /// </summary>
        public DoubleProperty PressureStructValueProperty { get; private set; }
        public PressureProperty PressureStructNominalProperty { get; private set; }
        public DoubleProperty ColumnFlowStructValueProperty { get; private set; }
        public DoubleProperty ColumnFlowStructNominalProperty { get; private set; }
        public DoubleProperty LinearVelocityValueProperty { get; private set; }
        /// <summary>
        /// The pulse pressure and split members are null unless the EFC type is Type21 or Type25.
        /// </summary>
        public IntProperty PulsePressureEnableProperty { get; private set; }
        public DoubleProperty PulsePressureProperty { get; private set; }
        public DoubleProperty PulsePressureDurationProperty { get; private set; }
        public EnumProperty<EFCControlMode> ControlModeProperty { get; private set; }
        public DoubleProperty SplitlessVentFlowProperty { get; private set; }
        public DoubleProperty GasSaverFlowProperty { get; private set; }
        public DoubleProperty GasSaverTimeoutProperty { get; private set; }
        public IntProperty SplitEnableProperty { get; private set; }
        public IntProperty SplitRatioProperty { get; private set; }
        /// <summary>
        /// Both diagnostic channels stay null unless a channel of that type is enabled in the
        /// driver configuration.
        /// </summary>
        public IChannel PressureDiagnosticChannel { get; private set; }
        public IChannel TotalFlowDiagnosticChannel { get; private set; }

        private readonly Dionex.Chromeleon.DDK.IDDK m_DDK;
        private readonly Dionex.Chromeleon.Symbols.IDevice m_InjectorDevice;
        /// <summary>
        /// Created only for Type21 and Type25, so Dispose must allow it to be null.
        /// </summary>
        private SwitchOnController m_SplitEnableController;
        private SwitchOnController m_PressurePulseEnableController;
        /// <summary>
        /// True for any configured EFC type other than None; it gates every read and write of the
        /// pneumatic properties, because they are null otherwise.
        /// </summary>
        private bool m_InjectorEFCConfigured;
        /// <summary>
        /// Set before any Create method runs, since each of them branches on it; it stays false
        /// when no EFC is configured.
        /// </summary>
        private bool m_IsEFC21Or25;
        /// <summary>
        /// Must be bar, psi or kPa for the pressure symbols: the limit and rate tables are keyed by
        /// those three units only, so any other value throws KeyNotFoundException when the pressure
        /// struct is built.
        /// </summary>
        private PressureUnit m_PressureUnit;

        /// <summary>
        /// Builds the injector's pneumatic symbols on the device. Only the EFC type symbol exists
        /// when the configured EFC type is None. Every other property stays null then, and every
        /// method that reads them checks m_InjectorEFCConfigured first.
        /// </summary>
        public ColumnPneumaticSymbols(Dionex.Chromeleon.DDK.IDDK ddk, Dionex.Chromeleon.Symbols.IDevice device, Configuration configuration, ConfigurationDriverInjector injectorConfiguration, PressureUnit pressureUnit)
        {
            //Store DDK object
            m_DDK = ddk;
            //EFC detection
            m_InjectorEFCConfigured = injectorConfiguration.EFCType != InjectorEFCType.None;
            // The device is stored before any symbol is created, because every Create method adds
            // its symbol to this device.
            m_InjectorDevice = device;
            //Store pressure unit
            m_PressureUnit = pressureUnit;
            // Created ahead of the configured check so the EFC type symbol exists even for None.
            CreateEFCTypeProperty(injectorConfiguration.EFCType);
            //EFC symbols creation
            if (m_InjectorEFCConfigured)
            {
                // Must be assigned before the Create calls below, since they choose which symbols
                // to build from this flag.
                m_IsEFC21Or25 = injectorConfiguration.EFCType == InjectorEFCType.Type21 || injectorConfiguration.EFCType == InjectorEFCType.Type25;
                //Common
                CreatePressureReadyProperty();
                CreateFlowReadyProperty();
                CreateLinearVelocityStruct();
                CreateColumnFlowStruct(injectorConfiguration);
                CreatePressureStructProperties();
                CreateTotalFlowStruct();
                CreatePressurePulseProperties();
                CreateControlModeProperty();
                CreateSplitlessVentFlowProperty();
                CreateGasSaverFlowProperty();
                CreateGasSaverTimeoutProperty();
                CreateSplitRatioProperties();

                // Has to run last: each channel copies its unit from PressureStructValueProperty
                // or TotalFlowStructValueProperty, which the calls above create.
                CreateDiagnosticChannels(configuration.Driver.DiagnosticChannels);
            }
        }

        /// <summary>
        /// Releases only the switch controllers; both are null when the EFC type is None or not
        /// Type21 or Type25, which is why each is checked first.
        /// </summary>
        public void Dispose()
        {
            if (m_SplitEnableController != null)
            {
                m_SplitEnableController.Dispose();
            }
            if (m_PressurePulseEnableController != null)
            {
                m_PressurePulseEnableController.Dispose();
            }
        }

        /// <summary>
        /// Appends one entry per existing property to the caller's list and adds nothing when no
        /// EFC is configured. EFCTypeProperty and the diagnostic channels are never requested here.
        /// </summary>
        public void BuildReadRequest(List<ParameterToRead> parameters)
        {
            if (m_InjectorEFCConfigured)
            {
                //Common properties
                PressureReadyProperty.BuildReadRequest(parameters);
                FlowReadyProperty.BuildReadRequest(parameters);
                LinearVelocityValueProperty.BuildReadRequest(parameters);
                TotalFlowStructValueProperty.BuildReadRequest(parameters);
                PressureStructValueProperty.BuildReadRequest(parameters);
                PressureStructNominalProperty.BuildReadRequest(parameters);
                ColumnFlowStructValueProperty.BuildReadRequest(parameters);
                GasSaverFlowProperty.BuildReadRequest(parameters);
                GasSaverTimeoutProperty.BuildReadRequest(parameters);

                //Optional properties
                BuildOptionalSymbolReadRequest(parameters);

                // Type21 and Type25 get a column flow setpoint; every other EFC type gets a total
                // flow setpoint instead. Only the symbol that was created can be read.
                if (m_IsEFC21Or25)
                {
                    ColumnFlowStructNominalProperty.BuildReadRequest(parameters);
                }
                else
                {
                    TotalFlowStructNominalProperty.BuildReadRequest(parameters);
                }
            }
        }

        /// <summary>
        /// Mirrors BuildReadRequest property for property under the same two flags, so every id
        /// that was requested has a reader; a property added to one method needs the same addition
        /// in the other.
        /// </summary>
        public void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            if (m_InjectorEFCConfigured)
            {
                //Common properties
                PressureReadyProperty.ReadResponse(responseDictionary);
                FlowReadyProperty.ReadResponse(responseDictionary);
                LinearVelocityValueProperty.ReadResponse(responseDictionary);
                TotalFlowStructValueProperty.ReadResponse(responseDictionary);
                PressureStructValueProperty.ReadResponse(responseDictionary);
                PressureStructNominalProperty.ReadResponse(responseDictionary);
                ColumnFlowStructValueProperty.ReadResponse(responseDictionary);
                GasSaverFlowProperty.ReadResponse(responseDictionary);
                GasSaverTimeoutProperty.ReadResponse(responseDictionary);

                //Optional properties
                ReadOptionalSymbolResponse(responseDictionary);

                if (m_IsEFC21Or25)
                {
                    ColumnFlowStructNominalProperty.ReadResponse(responseDictionary);
                }
                else
                {
                    TotalFlowStructNominalProperty.ReadResponse(responseDictionary);
                }
            }
        }

        /// <summary>
        /// Gives the starting pressure setpoint, and the pulse pressure default, as about 10 psi
        /// expressed in the configured unit: 0.689 bar, 68.9 kPa or 10 psi.
        /// </summary>
        private double GetDefaultPressureNominal()
        {
            double value;

            switch(m_PressureUnit)
            {
                case PressureUnit.bar:
                {
                    value = 0.689;
                    break;
                }
                case PressureUnit.kPa:
                {
                    value = 68.9;
                    break;
                }
                // Any unit other than bar or kPa falls through to the psi value here, although the
                // pressure tables elsewhere have no entry for such a unit.
                case PressureUnit.psi:
                default:
                {
                    value = 10d;
                    break;
                }
            }

            return value;
        }

        /// <summary>
        /// Builds a diagnostic channel for each enabled entry of a supported type; a null list,
        /// disabled entries and other channel types are skipped. If two enabled entries share a
        /// type, both channels are created on the device but the property keeps only the later one.
        /// </summary>
        private void CreateDiagnosticChannels(IEnumerable<DiagnosticChannel> channels)
        {
            if (channels != null)
            {
                foreach (DiagnosticChannel channel in channels)
                {
                    if (channel.Enabled)
                    {
                        //Diagnostic channel creation
                        switch (channel.Type)
                        {
                            case DiagnosticChannelType.InjectorPressure:
                            {
                                // The channel data range spans the whole Int32 range with three
                                // decimals for pressure; the channel is report-only, owned by the
                                // injector device and not integrated, and its unit is copied from
                                // the actual pressure symbol.
                                PressureDiagnosticChannel = m_DDK.CreateChannel(channel.Name, String.Empty, m_DDK.CreateDouble(-2147483648, 2147483647, 3));
                                PressureDiagnosticChannel.SetOwner(m_InjectorDevice);
                                PressureDiagnosticChannel.AuditLevel = AuditLevel.ReadOnlyAnalysisReportOnly;
                                PressureDiagnosticChannel.NeedsIntegration = false;
                                (PressureDiagnosticChannel.SignalProperty as IDoubleProperty).DataType.Unit = PressureStructValueProperty.ChromeleonSymbol.DataType.Unit;

                                break;
                            }
                            case DiagnosticChannelType.InjectorTotalFlow:
                            {
                                // Same settings as the pressure channel, except for one decimal
                                // and a unit taken from the actual total flow symbol.
                                TotalFlowDiagnosticChannel = m_DDK.CreateChannel(channel.Name, String.Empty, m_DDK.CreateDouble(-2147483648, 2147483647, 1));
                                TotalFlowDiagnosticChannel.SetOwner(m_InjectorDevice);
                                TotalFlowDiagnosticChannel.AuditLevel = AuditLevel.ReadOnlyAnalysisReportOnly;
                                TotalFlowDiagnosticChannel.NeedsIntegration = false;
                                (TotalFlowDiagnosticChannel.SignalProperty as IDoubleProperty).DataType.Unit = TotalFlowStructValueProperty.ChromeleonSymbol.DataType.Unit;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The split, vent flow, control mode and pulse symbols exist only on Type21 and Type25, so
        /// they are only requested there.
        /// </summary>
        private void BuildOptionalSymbolReadRequest(List<ParameterToRead> parameters)
        {
            if (m_IsEFC21Or25)
            {
                SplitlessVentFlowProperty.BuildReadRequest(parameters);
                SplitRatioProperty.BuildReadRequest(parameters);
                SplitEnableProperty.BuildReadRequest(parameters);
                ControlModeProperty.BuildReadRequest(parameters);
                PulsePressureEnableProperty.BuildReadRequest(parameters);
                PulsePressureProperty.BuildReadRequest(parameters);
                PulsePressureDurationProperty.BuildReadRequest(parameters);
            }
        }

        /// <summary>
        /// Reads back the same seven Type21 and Type25 symbols that BuildOptionalSymbolReadRequest
        /// requested, under the same flag.
        /// </summary>
        private void ReadOptionalSymbolResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            if (m_IsEFC21Or25)
            {
                SplitlessVentFlowProperty.ReadResponse(responseDictionary);
                SplitRatioProperty.ReadResponse(responseDictionary);
                SplitEnableProperty.ReadResponse(responseDictionary);
                ControlModeProperty.ReadResponse(responseDictionary);
                PulsePressureEnableProperty.ReadResponse(responseDictionary);
                PulsePressureProperty.ReadResponse(responseDictionary);
                PulsePressureDurationProperty.ReadResponse(responseDictionary);
            }
        }

        /// <summary>
        /// Integer data type restricted to the ReadyState names by NamedValuesOnly once
        /// InitializeNamedValues has added them.
        /// </summary>
        private void CreatePressureReadyProperty()
        {
            //Pressure ready property
            var pressureReadyDataType = m_DDK.CreateInt(0, Int32.MaxValue);
            // Bound only to a status parameter id, so the value comes from the instrument.
            PressureReadyProperty = new EnumProperty<ReadyState>(m_InjectorDevice.CreateProperty("PressureReady", i18n.i18n.PressureReadyHelp, pressureReadyDataType), StatusParametersId.ColumnPneumatics.PressureReadyStatus, false);
            PressureReadyProperty.InitializeNamedValues();
            PressureReadyProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
        }

        private void CreateFlowReadyProperty()
        {
            //Flow ready property
            var flowReadyDataType = m_DDK.CreateInt(0, Int32.MaxValue);
            FlowReadyProperty = new EnumProperty<ReadyState>(m_InjectorDevice.CreateProperty("FlowReady", i18n.i18n.FlowReadyHelp, flowReadyDataType), StatusParametersId.ColumnPneumatics.FlowReadyStatus, false);
            FlowReadyProperty.InitializeNamedValues();
            FlowReadyProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
        }

        /// <summary>
        /// The value is set once from the configured type; unlike the other enum symbols it has no
        /// parameter id, so nothing reads it from the instrument.
        /// </summary>
        private void CreateEFCTypeProperty(InjectorEFCType type)
        {
            //EFC type property (released symbol)
            var efcTypeDataType = m_DDK.CreateInt(0, Int32.MaxValue);
            EFCTypeProperty = new EnumProperty<InjectorEFCType>(m_InjectorDevice.CreateProperty("EFCType", i18n.i18n.EFCTypeHelp, efcTypeDataType));
            EFCTypeProperty.InitializeNamedValues();
            EFCTypeProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            EFCTypeProperty.Value = type;
        }

        /// <summary>
        /// Read-only status in cm/s, 0 to 999.9 with one decimal.
        /// </summary>
        private void CreateLinearVelocityStruct()
        {
            var structLinearVelocityDataType = m_DDK.CreateDouble(0, 999.9, 1);
            LinearVelocityValueProperty = new DoubleProperty(m_InjectorDevice.CreateProperty("LinearVelocity", i18n.i18n.LinearVelocityHelp, structLinearVelocityDataType), StatusParametersId.ColumnPneumatics.LinearVelocity);
            LinearVelocityValueProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.CentimeterPerSecond;
        }

        /// <summary>
        /// The setpoint half of the struct exists only on Type21 and Type25, with its upper limit
        /// taken from the configured EFC flow limit. The actual value half always exists.
        /// </summary>
        private void CreateColumnFlowStruct(ConfigurationDriverInjector injectorConfiguration)
        {
            // The struct is created on every configured type even when only its Actual member will
            // exist.
            var structColumnFlowDef = m_InjectorDevice.CreateStruct("ColumnFlow", i18n.i18n.ColumnFlowHelp);
            if (m_IsEFC21Or25)
            {
                // Lower limit 0.1 mL/min, upper limit the configured EFC flow limit, one decimal.
                var structColumnFlowNominalDataType = m_DDK.CreateDouble(0.1, injectorConfiguration.EFCFlowLimit, 1);
                ColumnFlowStructNominalProperty = new DoubleProperty(structColumnFlowDef.CreateStandardProperty(StandardPropertyID.Current, structColumnFlowNominalDataType), MethodParametersId.ColumnPneumatics.ConstantFlow, true);
                ColumnFlowStructNominalProperty.ChromeleonSymbol.Writeable = true;
                // Bound to the ConstantFlow method parameter and starts at 10 mL/min.
                ColumnFlowStructNominalProperty.ChromeleonSymbol.Update(10d);
                ColumnFlowStructNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.MilliliterPerMinutesUnit;
                ColumnFlowStructNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.ColumnFlowNominalHelp;
            }
            // The actual column flow is read-only status, 0 to 999.9 mL/min.
            var structColumnFlowDataType = m_DDK.CreateDouble(0, 999.9, 1);
            ColumnFlowStructValueProperty = new DoubleProperty(structColumnFlowDef.CreateStandardProperty(StandardPropertyID.Actual, structColumnFlowDataType), StatusParametersId.ColumnPneumatics.ColumnFlow);
            ColumnFlowStructValueProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.MilliliterPerMinutesUnit;
            ColumnFlowStructValueProperty.ChromeleonSymbol.HelpText = i18n.i18n.ColumnFlowValueHelp;
        }

        /// <summary>
        /// Creates the Pressure struct and attaches the GC ramp attributes to it, returning both
        /// through out parameters. The rate limits come from the tables passed in, looked up by
        /// m_PressureUnit.
        /// </summary>
        private void CreatePressureStruct(Dictionary<PressureUnit, double> minRate, Dictionary<PressureUnit, double> maxRate, out IStruct pressureStruct, out GcRampHelper.RampAttributes attributes)
        {
            pressureStruct = m_InjectorDevice.CreateStruct("Pressure", i18n.i18n.PressureHelp);
            // Ramp limits: up to 7 ramps, iso and total times up to 999.99 with 0.01 steps. The
            // rate step is the table minimum for the unit, and RateMaxEnforced is false.
            attributes = new GcRampHelper.RampAttributes()
            {
                Alternative = null,
                CoolingRateMax = null,
                DeviceType = null,
                GcSide = null,
                IsoTimeDigits = 2,
                IsoTimeEpsilon = null,
                IsoTimeMax = 999.99f,
                IsoTimeRound = null,
                IsoTimeStep = 0.01f,
                MaxRampNo = 7,
                RateConversionFactor = null,
                RateDigits = m_PressureUnit == PressureUnit.bar ? (short?)4 : (short?)2,
                RateEpsilon = null,
                RateMaxEnforced = false,
                RateMaximum = (float)maxRate[m_PressureUnit],
                RateRound = null,
                RateStep = (float)minRate[m_PressureUnit],
                TempAndPneumAllowed = false,
                TotalTimeDigits = 2,
                TotalTimeEpsilon = null,
                TotalTimeMax = 999.99f,
                TotalTimeRound = null,
                TotalTimeStep = 0.01f
            };
            attributes.AttachGcRampAttributesToSymbol(pressureStruct);
        }

        /// <summary>
        /// Builds the four per-unit tables, then the struct, then its Current and Actual members.
        /// The minimum and maximum pressure limits describe the same 0.1 to 100 psi range in each
        /// unit; for example, 100 psi appears as 6.894 bar and 689.4 kPa.
        /// </summary>
        private void CreatePressureStructProperties()
        {
            // Minimal ramp rates for each pressure unit
            var minRate = new Dictionary<PressureUnit, double>
            {
                {PressureUnit.bar, 0.0007d},
                {PressureUnit.psi, 0.01d},
                {PressureUnit.kPa, 0.07d}
            };

            // Maximal ramp rates for each pressure unit
            var maxRate = new Dictionary<PressureUnit, double>
            {
                {PressureUnit.bar, 9.9999d},
                {PressureUnit.psi, 400d},
                {PressureUnit.kPa, 999.99d}
            };

            // Minimal values for each pressure unit
            var minPressureLimit = new Dictionary<PressureUnit, double>
            {
                {PressureUnit.psi, 0.1d},
                {PressureUnit.bar, 0.007d},
                {PressureUnit.kPa, 0.7d},
            };

            // Maximal values for each pressure unit
            var maxPressureLimit = new Dictionary<PressureUnit, double>
            {
                {PressureUnit.psi, 100d},
                {PressureUnit.bar, 6.894d},
                {PressureUnit.kPa, 689.4d},
            };

            IStruct pressureStruct;
            GcRampHelper.RampAttributes pressureStructRampAttributes;
            // The struct must exist before either member is created, because both lambdas below
            // capture it.
            CreatePressureStruct(minRate, maxRate, out pressureStruct, out pressureStructRampAttributes);

            CreatePressureStructNominalProperty(pressureStruct, minPressureLimit, maxPressureLimit, minRate, maxRate);
            CreatePressureStructValueProperty(pressureStruct, minPressureLimit, maxPressureLimit);
        }

        /// <summary>
        /// The lambda receives the data type that PressureProperty supplies and places it in the
        /// struct's Actual slot. Both parameter ids are the actual head pressure status, so this
        /// member is read-only.
        /// </summary>
        private void CreatePressureStructValueProperty(IStruct pressureStruct, Dictionary<PressureUnit, double> minPressureLimit, Dictionary<PressureUnit, double> maxPressureLimit)
        {
            PressureStructValueProperty = new PressureProperty(m_DDK, x => pressureStruct.CreateStandardProperty(StandardPropertyID.Actual, x), StatusParametersId.ColumnPneumatics.ActualHeadPressure, StatusParametersId.ColumnPneumatics.ActualHeadPressure, true, minPressureLimit, maxPressureLimit, m_PressureUnit);
            PressureStructValueProperty.ChromeleonSymbol.HelpText = i18n.i18n.PressureValueHelp;
        }

        private void CreatePressureStructNominalProperty(IStruct pressureStruct, Dictionary<PressureUnit, double> minPressureLimit, Dictionary<PressureUnit, double> maxPressureLimit, Dictionary<PressureUnit, double> minRate, Dictionary<PressureUnit, double> maxRate)
        {
            // Reads the set head pressure from status and writes through the InitialPressure
            // method id; it starts at the default nominal pressure of about 10 psi.
            PressureStructNominalProperty = new PressureProperty(m_DDK, x => pressureStruct.CreateStandardProperty(StandardPropertyID.Current, x), StatusParametersId.ColumnPneumatics.SetHeadPressure, MethodParametersId.ColumnPneumatics.InitialPressure, true, minPressureLimit, maxPressureLimit, m_PressureUnit);
            PressureStructNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.PressureNominalHelp;
            PressureStructNominalProperty.ChromeleonSymbol.Writeable = true;
            PressureStructNominalProperty.ChromeleonSymbol.Update(GetDefaultPressureNominal());
            // Only types other than Type21 and Type25 take a pressure program. RampSyntax lets the
            // setpoint be entered as a ramp, and the description carries the unit name and the
            // rate bounds for that unit.
            if (!m_IsEFC21Or25)
            {
                PressureStructNominalProperty.ChromeleonSymbol.RampSyntax = true;
                PressureStructNominalProperty.RampDescription = new GCRampDescription(m_PressureUnit.GetDisplayName(EnumResources.ResourceManager), maxRate[m_PressureUnit], minRate[m_PressureUnit]) ;
                // Maps the ramp pieces to method ids: program, initial hold time, initial
                // pressure, then per-step hold time, rate and target pressure.
                PressureStructNominalProperty.RampParametersId = new RampParameterIdentifiers(MethodParametersId.ColumnPneumatics.PressureProgram, MethodParametersId.ColumnPneumatics.InitialHoldTime, MethodParametersId.ColumnPneumatics.InitialPressure, MethodParametersId.ColumnPneumatics.StepHoldTime, MethodParametersId.ColumnPneumatics.StepRate, MethodParametersId.ColumnPneumatics.StepPressure);
            }
        }

        private void CreateTotalFlowStruct()
        {
            var structTotalFlowDef = m_InjectorDevice.CreateStruct("TotalFlow", i18n.i18n.TotalFlowHelp);
            // Injectors other than Type21 and Type25 control total flow, so only they get a writable
            // total flow setpoint with a timetable. The actual value is always created.
            if (!m_IsEFC21Or25)
            {
                // 0 to 100 mL/min with no decimals, default 20.
                var structTotalFlowNominalDataType = m_DDK.CreateDouble(0, 100, 0);
                TotalFlowStructNominalProperty = new DoubleProperty(structTotalFlowDef.CreateStandardProperty(StandardPropertyID.Current, structTotalFlowNominalDataType), MethodParametersId.ColumnPneumatics.InitialFlow, true);
                TotalFlowStructNominalProperty.ChromeleonSymbol.Writeable = true;
                TotalFlowStructNominalProperty.ChromeleonSymbol.Update(20d);
                TotalFlowStructNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.MilliliterPerMinutesUnit;
                TotalFlowStructNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.TotalFlowNominalHelp;
                // The timetable ids map to the flow program, step time, initial flow and step flow
                // method parameters; the initial flow id matches the id the property itself is
                // bound to.
                TotalFlowStructNominalProperty.TimetableDescription = new GCTimetableDescription();
                TotalFlowStructNominalProperty.TimetableParametersId = new TimetableParameterIdentifiers(MethodParametersId.ColumnPneumatics.FlowProgram, MethodParametersId.ColumnPneumatics.StepTime, MethodParametersId.ColumnPneumatics.InitialFlow, MethodParametersId.ColumnPneumatics.StepFlow);
            }
            // Read-only actual total flow, 0 to 999.9 mL/min.
            var structTotalFlowDataType = m_DDK.CreateDouble(0, 999.9, 1);
            TotalFlowStructValueProperty = new DoubleProperty(structTotalFlowDef.CreateStandardProperty(StandardPropertyID.Actual, structTotalFlowDataType), StatusParametersId.ColumnPneumatics.ActualTotalFlow);
            TotalFlowStructValueProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.MilliliterPerMinutesUnit;
            TotalFlowStructValueProperty.ChromeleonSymbol.HelpText = i18n.i18n.TotalFlowValueHelp;
        }

        /// <summary>
        /// Pulse pressure exists only on Type21 and Type25. Its limits match the main pressure limits
        /// for the same unit.
        /// </summary>
        private void CreatePressurePulseProperties()
        {
                // With this flag false no pulse symbols or controller are created, and the read
                // methods skip them under the same flag.
                if (m_IsEFC21Or25)
                {
                    // Minimal pulse pressure for each pressure unit 
                    var minPulsePressure = new Dictionary<PressureUnit, double>
                    {
                        {PressureUnit.psi, 0.1d},
                        {PressureUnit.bar, 0.007d},
                        {PressureUnit.kPa, 0.7d},
                    };

                    // Maximal pulse pressure for each pressure unit
                    var maxPulsePressure = new Dictionary<PressureUnit, double>
                    {
                        {PressureUnit.psi, 100d},
                        {PressureUnit.bar, 6.894d},
                        {PressureUnit.kPa, 689.4d},
                    };

                    // The enable, pressure and duration properties must all exist before the
                    // controller is constructed with them.
                    CreatePressurePulseEnableProperty();
                    CreatePulsePressureProperty(minPulsePressure, maxPulsePressure);

                    CreatePulsePressureDurationProperty();

                    // Receives the enable property and the properties listed after it. It is kept
                    // in a field so that Dispose can release it.
                    m_PressurePulseEnableController = new SwitchOnController(PulsePressureEnableProperty, new IBaseProperty[]
                    {
                        PulsePressureProperty, PulsePressureDurationProperty
                    });
                }
        }

        /// <summary>
        /// Writable pulse duration in minutes, 0.01 to 5 with two decimals, starting at 0.25.
        /// </summary>
        private void CreatePulsePressureDurationProperty()
        {
            var pulsePressureDurationRangeDef = m_DDK.CreateDouble(0.01, 5d, 2);
            PulsePressureDurationProperty = new DoubleProperty(m_InjectorDevice.CreateProperty("PulseDuration", i18n.i18n.PulsePressureDurationHelp, pulsePressureDurationRangeDef), MethodParametersId.ColumnPneumatics.PressureDuration, true);
            PulsePressureDurationProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.Min;
            PulsePressureDurationProperty.ChromeleonSymbol.Writeable = true;
            PulsePressureDurationProperty.ChromeleonSymbol.Update(0.25d);
        }

        private void CreatePulsePressureProperty(Dictionary<PressureUnit, double> minPressureLimit, Dictionary<PressureUnit, double> maxPressureLimit)
        {
            // The same PressurePulse method id is used for both ids, so the value is a method
            // setting rather than a status reading. The lambda creates a standalone device
            // property rather than a struct member.
            PulsePressureProperty = new PressureProperty(m_DDK, x => m_InjectorDevice.CreateProperty("PulsePressure", i18n.i18n.PulsePressureHelp, x), MethodParametersId.ColumnPneumatics.PressurePulse, MethodParametersId.ColumnPneumatics.PressurePulse, true, minPressureLimit, maxPressureLimit, m_PressureUnit);
            PulsePressureProperty.ChromeleonSymbol.Writeable = true;
            // Starts at the same default as the pressure setpoint, about 10 psi in the configured
            // unit.
            PulsePressureProperty.ChromeleonSymbol.Update(GetDefaultPressureNominal());
        }

        private void CreatePressurePulseEnableProperty()
        {
            // The data type allows any non-negative integer, but NamedValuesOnly below limits
            // input to Off (0) and On (1); the pulse starts Off.
            var pressurePulseEnableDef = m_DDK.CreateInt(0, Int32.MaxValue);
            PulsePressureEnableProperty = new IntProperty(m_InjectorDevice.CreateProperty("PulsePressureEnable", i18n.i18n.PulsePressureEnableHelp, pressurePulseEnableDef),  MethodParametersId.ColumnPneumatics.PressurePulseEnable, true);
            PulsePressureEnableProperty.ChromeleonSymbol.DataType.AddNamedValue("Off", 0);
            PulsePressureEnableProperty.ChromeleonSymbol.DataType.AddNamedValue("On", 1);
            PulsePressureEnableProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            PulsePressureEnableProperty.ChromeleonSymbol.Writeable = true;
            PulsePressureEnableProperty.ChromeleonSymbol.Update(0);
        }
         
        /// <summary>
        /// Exists only on Type21 and Type25. It is read from status and written through the
        /// ControlMode method id, and starts at value 0.
        /// </summary>
        private void CreateControlModeProperty()
        {
                if (m_IsEFC21Or25)
                {
                    //Control mode property
                    var controlModeInitDef = m_DDK.CreateInt(0, Int32.MaxValue);
                    ControlModeProperty = new EnumProperty<EFCControlMode>(m_InjectorDevice.CreateProperty("ControlMode", i18n.i18n.ControleModeHelp, controlModeInitDef), StatusParametersId.ColumnPneumatics.ControlMode, MethodParametersId.ColumnPneumatics.ControlMode, true);
                    ControlModeProperty.InitializeNamedValues();
                    ControlModeProperty.ChromeleonSymbol.Writeable = true;
                    ControlModeProperty.ChromeleonSymbol.Update(0);
                }
        }

        /// <summary>
        /// The split enable and split ratio symbols share one timetable description and the same
        /// injector program and time ids; only their initial and step ids differ.
        /// </summary>
        private void CreateSplitRatioProperties()
        {
                if (m_IsEFC21Or25)
                {
                    var timetableDescription = new GCTimetableDescription();

                    // Range 0 to 1 with named values Off and On, starting On.
                    var splitEnableDef = m_DDK.CreateInt(0, 1);
                    SplitEnableProperty = new IntProperty(m_InjectorDevice.CreateProperty("SplitEnable", i18n.i18n.SplitEnableHelp, splitEnableDef), StatusParametersId.Injector.SplitStateStatus, MethodParametersId.InjectorMethodInitialSplitState, true); ;
                    SplitEnableProperty.ChromeleonSymbol.DataType.AddNamedValue("Off", 0);
                    SplitEnableProperty.ChromeleonSymbol.DataType.AddNamedValue("On", 1);
                    SplitEnableProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
                    SplitEnableProperty.ChromeleonSymbol.Writeable = true;
                    SplitEnableProperty.ChromeleonSymbol.Update(1);
                    SplitEnableProperty.TimetableParametersId = new TimetableParameterIdentifiers(MethodParametersId.InjectorProgram, MethodParametersId.InjectorMethodTime, MethodParametersId.InjectorMethodInitialSplitState, MethodParametersId.InjectorMethodSplitState);
                    SplitEnableProperty.TimetableDescription = timetableDescription;

                    var splitRatioDef = m_DDK.CreateInt(1, 10000);
                    // Split ratio from 1 to 10000, starting at 20. It is read from the split ratio
                    // status and written through the initial split ratio method id.
                    SplitRatioProperty = new IntProperty(m_InjectorDevice.CreateProperty("SplitRatio", i18n.i18n.SplitRatioHelp, splitRatioDef),StatusParametersId.Injector.SplitRatioStatus, MethodParametersId.InjectorMethodInitialSplitRatio, true);
                    SplitRatioProperty.ChromeleonSymbol.Writeable = true;
                    SplitRatioProperty.ChromeleonSymbol.Update(20);
                    SplitRatioProperty.TimetableParametersId = new TimetableParameterIdentifiers(MethodParametersId.InjectorProgram, MethodParametersId.InjectorMethodTime, MethodParametersId.InjectorMethodInitialSplitRatio, MethodParametersId.InjectorMethodSplitRatio);
                    SplitRatioProperty.TimetableDescription = timetableDescription;

                    // Receives the split enable property and the ratio after it, and is kept in a
                    // field so Dispose can release it.
                    m_SplitEnableController = new SwitchOnController(SplitEnableProperty, new IBaseProperty[]
                    {
                        SplitRatioProperty
                    });
                }
          
        }

        private void CreateSplitlessVentFlowProperty()
        {
                // Created only for Type21 and Type25.
                if (m_IsEFC21Or25)
                {
                    //Split/Splitless vent flow property
                    var splitlessVentFlowDef = m_DDK.CreateDouble(0, 500, 0);
                    // Bound to a configuration parameter id rather than a method or status id. It
                    // covers 0 to 500 mL/min with no decimals, starts at 5, and has a
                    // ReadOnlyReportOnly audit level.
                    SplitlessVentFlowProperty = new DoubleProperty(m_InjectorDevice.CreateProperty("SplitlessVentFlow", i18n.i18n.SplitlessVentFlowHelp, splitlessVentFlowDef), ConfigurationParametersId.SplitLessVentFlow, true);
                    SplitlessVentFlowProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.MilliliterPerMinutesUnit;
                    SplitlessVentFlowProperty.ChromeleonSymbol.Writeable = true;
                    SplitlessVentFlowProperty.ChromeleonSymbol.Update(5);
                    SplitlessVentFlowProperty.ChromeleonSymbol.AuditLevel = AuditLevel.ReadOnlyReportOnly;
                }
        }

        /// <summary>
        /// Created for every configured EFC type. It is bound to a configuration parameter, covers
        /// 1 to 100 mL/min with no decimals, and starts at 10.
        /// </summary>
        private void CreateGasSaverFlowProperty()
        {

            //Gas saver flow property
            var gasSaverFlowDef = m_DDK.CreateDouble(1, 100, 0);
            GasSaverFlowProperty = new DoubleProperty(m_InjectorDevice.CreateProperty("GasSaverFlow", i18n.i18n.GasSaverFlowHelp, gasSaverFlowDef), ConfigurationParametersId.GasSaverFlow, true);
            GasSaverFlowProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.MilliliterPerMinutesUnit;
            GasSaverFlowProperty.ChromeleonSymbol.Writeable = true;
            GasSaverFlowProperty.ChromeleonSymbol.Update(10);
            GasSaverFlowProperty.ChromeleonSymbol.AuditLevel = AuditLevel.ReadOnlyReportOnly;
        }

        /// <summary>
        /// Created for every configured EFC type. The timeout is in minutes from 0 to 999.99 with
        /// two decimals, starts at 120, and is bound to a configuration parameter.
        /// </summary>
        private void CreateGasSaverTimeoutProperty()
        {
            //Gas saver timeout property
            var gasSaverTimeoutDef = m_DDK.CreateDouble(0, 999.99, 2);
            GasSaverTimeoutProperty = new DoubleProperty(m_InjectorDevice.CreateProperty("GasSaverTimeout", i18n.i18n.GasSaverTimeoutHelp, gasSaverTimeoutDef), ConfigurationParametersId.GasSaverTimeout, true);
            GasSaverTimeoutProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.Min;
            GasSaverTimeoutProperty.ChromeleonSymbol.Writeable = true;
            GasSaverTimeoutProperty.ChromeleonSymbol.Update(120);
            GasSaverTimeoutProperty.ChromeleonSymbol.AuditLevel = AuditLevel.ReadOnlyReportOnly;
        }
    }
}
