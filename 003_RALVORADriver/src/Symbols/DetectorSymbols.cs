/*
 * Builds the symbols for one gas chromatograph detector channel and keeps them in step with the
 * instrument. The detector is FID, TCD, or another configured type that gets only the shared set.
 * The constructor reads the configuration and creates a channel whose signal range follows the
 * configured factor. It then adds the generic properties, commands and EFC gas-flow structs, and
 * finally the FID-only or TCD-only symbols, wiring several of them into one shared timetable
 * description. After construction the owner calls BuildReadRequest to collect the instrument
 * parameters to poll, then ReadResponse to push the replies into the symbols; both walk the same
 * properties in the same order. Dispose releases the temperature switch controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dionex.Chromeleon;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.Symbols;
using MELVIDOR.GC.Timetable;
using RALVORA.Common;
using RALVORA.Common.Hardware;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;
using RALVORA.Driver.Symbols.Wrapper;
using i18n = RALVORA.Common.i18n;
using StandardPropertyID = Dionex.Chromeleon.Symbols.StandardPropertyID;

namespace RALVORA.Driver.Symbols
{
    /// <summary>
    /// This class represents detector symbols and methods.
    /// </summary>
    internal class DetectorSymbols : IDeviceSymbols, IDisposable
    {
        #region Constants

        /// <summary>
        /// Lower bound of the detector temperature nominal and value types and of the upper-limit
        /// type. It is also the starting nominal written in CreateTemperatureStruct.
        /// </summary>
        private const int TempDetectorMinimumValue = 50;
        /// <summary>
        /// Used only as the ceiling of the integer type behind the temperature UpperLimit field.
        /// The nominal and value fields take their ceiling from the configured TemperatureLimit
        /// instead.
        /// </summary>
        private const int TempDetectorMaximumValue = 450;
        /// <summary>
        /// The 0 to 50 range is shared by the make-up, reference and hydrogen nominal and value
        /// types, not only by make-up gas.
        /// </summary>
        private const double FlowMakeUpMinimum = 0.0;
        private const double FlowMakeUpMaximum = 50.0;
        /// <summary>
        /// Starting make-up nominal flow, inside the 0 to 50 range above.
        /// </summary>
        private const double FlowMakeupNominalDefaultValue = 30.0;
        /// <summary>
        /// Starting reference nominal flow, written only for TCD detectors because only
        /// CreateTCDSymbols builds the reference struct.
        /// </summary>
        private const double FlowReferenceNominalDefaultValue = 30.0;
        /// <summary>
        /// Air flow has its own wider range, 0 to 500, with a starting nominal of 250 set in
        /// CreateAirFlowStruct.
        /// </summary>
        private const double FlowAirMaximum = 500.0;
        /// <summary>
        /// Upper bound of the writable filament temperature, whose type starts at 0. The default on
        /// the next line is the value written at creation.
        /// </summary>
        private const double TCDFilamentTemperatureMaximum = 490.0;
        private const double TCDFilamentTemperatureDefault = 50.0;
        /// <summary>
        /// These two limits are the only legal values of FilamentTemperatureLimit, mapped to codes
        /// 0 and 1. They also form its type bounds.
        /// </summary>
        private const double TCDFilamentTemperatureLowerLimit = 390.0;
        private const double TCDFilamentTemperatureUpperLimit = 490.0;
        /// <summary>
        /// The three TCD ranges are legal values mapped to codes 0, 1 and 2. The first and last
        /// also bound the range type, and the first is the starting value.
        /// </summary>
        private const double TCDRange0 = 0.05;
        private const double TCDRange1 = 0.5;
        private const double TCDRange2 = 5.0;

        #endregion

        #region Member Variables

        /// <summary>
        /// Factory for the DDK data types used by every Create method. It is set first in the
        /// constructor because all later steps read it.
        /// </summary>
        private IDDK m_DDK;
        /// <summary>
        /// At most one of the two flags is true, since both compare the same configured type. When
        /// neither is, only the generic symbols exist and the FID and TCD read paths do nothing.
        /// </summary>
        private bool m_FIDDetector;
        private bool m_TCDDetector;
        /// <summary>
        /// Owned by this instance and released in Dispose. It is created only after both TempCtrl
        /// and the temperature struct exist.
        /// </summary>
        private SwitchOnController m_TempCtrlController;
        /// <summary>
        /// Copied from the configuration just before CreateAnalogOutputProperty, which reads it to
        /// choose the Present or NotPresent value.
        /// </summary>
        private bool m_IsAnalogOutputPresent;

        #endregion

        #region Public Properties

        /// <summary>
        /// Detector channel.
        /// </summary>
        public IChannel DetectorDevice { get; private set; }

        /// <summary>
        /// State property.
        /// </summary>
        public StateProperty DetectorStateProperty { get; private set; }

        /// <summary>
        /// Type property.
        /// </summary>
        public EnumProperty<DetectorType> DetectorTypeProperty { get; private set; }

        /// <summary>
        /// EFC type property.
        /// </summary>
        public EnumProperty<DetectorEFCType> DetectorEFCTypeProperty { get; private set; }

        /// <summary>
        /// Autozero command.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Managed with a generic function SendCommandStep in ControlProxy")]
        public SimpleCommand  AutozeroCommand { get; private set; }

        /// <summary>
        /// ClearAutozero command.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Managed with a generic function SendCommandStep in ControlProxy")]
        public SimpleCommand ClearAutozeroCommand { get; private set; }

        /// <summary>
        /// Electronics property.
        /// </summary>
        public IntProperty ElectronicsProperty { get; private set; }

        /// <summary>
        /// Signal level property.
        /// </summary>
        public SignalLevelProperty SignalLevelProperty { get; private set; }

        /// <summary>
        /// Temperature control property.
        /// </summary>
        public IntProperty TempCtrlProperty { get; private set; }

        /// <summary>
        /// Temperature nominal property.
        /// </summary>
        public DoubleProperty TemperatureStructNominalProperty { get; private set; }

        /// <summary>
        /// Temperature value property.
        /// </summary>
        public DoubleProperty TemperatureStructValuePropert { get; private set; }

        /// <summary>
        /// Temperature upper limit property.
        /// </summary>
        public IIntProperty TemperatureStructUpperLimitProperty { get; private set; }

        /// <summary>
        /// Ignite flame command.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Managed with a generic function SendCommandStep in ControlProxy")]
        public SimpleCommand IgniteFlameCommand { get; private set; }

        /// <summary>
        /// Time constant property.
        /// </summary>
        public EnumProperty<TimeConstant> TimeConstantProperty { get; private set; }

        /// <summary>
        /// FID Range property.
        /// </summary>
        public EnumProperty<FIDRange> FIDRangeProperty { get; private set; }

        /// <summary>
        /// Attenuation property.
        /// </summary>
        public EnumProperty<Attenuation> AttenuationProperty { get; private set; }

        /// <summary>
        /// EFC State property.
        /// </summary>
        public StateProperty EFCReadyProperty { get; private set; }

        /// <summary>
        /// Make up gas type property.
        /// </summary>
        public EnumProperty<MakeupGasType> MakeupGasTypeProperty { get; private set; }

        /// <summary>
        /// Make up gas Nominal flow property.
        /// </summary>
        public DoubleProperty MakeupFlowNominalProperty { get; private set; }

        /// <summary>
        /// Make up gas value flow property.
        /// </summary>
        public DoubleProperty MakeupFlowValueProperty { get; private set; }

        /// <summary>
        /// Reference gas Nominal flow property.
        /// </summary>
        public DoubleProperty ReferenceFlowNominalProperty { get; private set; }

        /// <summary>
        /// Reference gas value flow property.
        /// </summary>
        public DoubleProperty ReferenceFlowValueProperty { get; private set; }

        /// <summary>
        /// Hydrogen gas Nominal flow property.
        /// </summary>
        public DoubleProperty HydrogenFlowNominalProperty { get; private set; }

        /// <summary>
        /// Hydrogen gas value flow property.
        /// </summary>
        public DoubleProperty HydrogenFlowValueProperty { get; private set; }

        /// <summary>
        /// Air gas Nominal flow property.
        /// </summary>
        public DoubleProperty AirFlowNominalProperty { get; private set; }

        /// <summary>
        /// Air gas value flow property.
        /// </summary>
        public DoubleProperty AirFlowValueProperty { get; private set; }

        /// <summary>
        /// Data collection rate property.
        /// </summary>
        public EnumDoubleLegalValueProperty DataCollectionRateProperty { get; private set; }

        /// <summary>
        /// Analog output property.
        /// </summary>
        public IntProperty AnalogOutputProperty { get; private set; }

        /// <summary>
        /// Bridge signal property.
        /// </summary>
        public DoubleProperty BridgeSignalProperty { get; private set; }

        /// <summary>
        /// Bridge balance property.
        /// </summary>
        public IntProperty BridgeBalanceProperty { get; private set; }

        /// <summary>
        /// Carrier gas property.
        /// </summary>
        public EnumProperty<TCDCarrierGas> CarrierGasProperty { get; private set; }

        /// <summary>
        /// Filament current property.
        /// </summary>
        public DoubleProperty FilamentCurrentProperty { get; private set; }

        /// <summary>
        /// Filament temperature property.
        /// </summary>
        public DoubleProperty FilamentTemperatureProperty { get; private set; }

        /// <summary>
        /// Filament temperature limit property.
        /// </summary>
        public EnumDoubleLegalValueProperty FilamentTemperatureLimitProperty { get; private set; }

        /// <summary>
        /// TCD Range property.
        /// </summary>
        public EnumDoubleLegalValueProperty TCDRangeProperty { get; private set; }

        /// <summary>
        /// Polarity property.
        /// </summary>
        public EnumProperty<TCDPolarity> PolarityProperty { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="ddk">The ddk.</param>
        /// <param name="device">The device.</param>
        /// <param name="detectorConfiguration">The detector configuration.</param>
        public DetectorSymbols(IDDK ddk, IDevice device, ConfigurationDriverDetector detectorConfiguration)
        {
            // The DDK must be stored before any Create method runs, since those methods call m_DDK
            // rather than the ddk argument.
            m_DDK = ddk;
            // Both flags are set before CreateGenericDetectorSymbols because the generic auto-zero
            // command already picks its parameter ids from m_FIDDetector.
            m_FIDDetector = detectorConfiguration.Type == DetectorType.FID;
            // A detector type other than FID or TCD leaves both flags false, so neither
            // type-specific branch below creates anything.
            m_TCDDetector = detectorConfiguration.Type == DetectorType.TCD;

            // Create the timetable description which will be used by all command steps
            var timetableDescription = new GCTimetableDescription();

            // Then we create the detector device
            CreateGenericDetectorSymbols(ddk, device, detectorConfiguration, timetableDescription);

            // Create FID specific channel
            CreateFIDSymbols(timetableDescription);

            // Create TCD specific channel
            CreateTCDSymbols(timetableDescription);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the read request.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public void BuildReadRequest(List<ParameterToRead> parameters)
        {
            // Generic properties are requested first, in the same order ReadResponse reads them.
            // DetectorType, EFC type, make-up gas type, analog output and the temperature upper
            // limit are filled from configuration at construction and are not polled.
            DetectorStateProperty.BuildReadRequest(parameters);
            TempCtrlProperty.BuildReadRequest(parameters);
            TemperatureStructNominalProperty.BuildReadRequest(parameters);
            TemperatureStructValuePropert.BuildReadRequest(parameters);
            ElectronicsProperty.BuildReadRequest(parameters);
            SignalLevelProperty.BuildReadRequest(parameters);
            DataCollectionRateProperty.BuildReadRequest(parameters);
            // AttenuationProperty is only created inside the FID or TCD branches, so it is only
            // read for those detector types.
            if (AttenuationProperty != null)
            {
                AttenuationProperty.BuildReadRequest(parameters);
            }
            TimeConstantProperty.BuildReadRequest(parameters);
            // EFC state and make-up flow are generic, so they are requested for every detector
            // type.
            EFCReadyProperty.BuildReadRequest(parameters);
            MakeupFlowNominalProperty.BuildReadRequest(parameters);
            MakeupFlowValueProperty.BuildReadRequest(parameters);

            // Each helper checks its own flag, so calling both adds only the set that matches the
            // detector type.
            BuildFIDReadRequest(parameters);
            BuildTCDReadRequest(parameters);
        }

        /// <summary>
        /// Reads the  response.
        /// </summary>
        /// <param name="responseDictionary">The response dictionary from the instrument.</param>
        public void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            // Mirrors BuildReadRequest. Each property is handed the whole dictionary of instrument
            // replies, keyed by integer parameter id.
            DetectorStateProperty.ReadResponse(responseDictionary);
            TempCtrlProperty.ReadResponse(responseDictionary);
            TemperatureStructNominalProperty.ReadResponse(responseDictionary);
            TemperatureStructValuePropert.ReadResponse(responseDictionary);
            ElectronicsProperty.ReadResponse(responseDictionary);
            SignalLevelProperty.ReadResponse(responseDictionary);
            DataCollectionRateProperty.ReadResponse(responseDictionary);
            // Same null guard as in BuildReadRequest: attenuation exists only for FID and TCD
            // detectors.
            if (AttenuationProperty != null)
            {
                AttenuationProperty.ReadResponse(responseDictionary);
            }
            TimeConstantProperty.ReadResponse(responseDictionary);
            EFCReadyProperty.ReadResponse(responseDictionary);
            MakeupFlowNominalProperty.ReadResponse(responseDictionary);
            MakeupFlowValueProperty.ReadResponse(responseDictionary);

            // Type-specific replies are applied last, and each helper does nothing when its flag
            // is false.
            ReadFIDResponse(responseDictionary);
            ReadTCDResponse(responseDictionary);
        }

        #endregion

        #region IDisposable Implementation

        /// <inheritdoc />
        public void Dispose()
        {
            // Only the temperature switch controller is released here. The symbols themselves are
            // not disposed by this class.
            if (m_TempCtrlController != null)
            {
                m_TempCtrlController.Dispose();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the signal limits, clamped at [-2147483648, 2147483647]
        /// </summary>
        private static void GetSignalLimits(double factor, out double maxValue, out double minValue)
        {
            // Scales the full int range by the configured factor and caps each side at the int
            // limits. Example with factor 0.5: max = min(1073741823.5, 2147483647) = 1073741823.5
            // and min = max(-1073741824, -2147483648) = -1073741824. Example with factor 2: both
            // products pass the limits, so the result is max 2147483647 and min -2147483648.
            maxValue = Math.Min(int.MaxValue * factor, int.MaxValue);
            minValue = Math.Max((int.MinValue) * factor, int.MinValue);

            // A negative factor flips the signs of both products, so negating puts the larger
            // value back in maxValue. Example with factor -0.5: before this step max is
            // -1073741823.5 and min is 1073741824; afterwards they are 1073741823.5 and
            // -1073741824.
            if (factor < 0)
            {
                maxValue = maxValue * -1;
                minValue = minValue * -1;
            }
        }

        /// <summary>
        /// Create detector symbols.
        /// </summary>
        /// <param name="ddk">The ddk.</param>
        /// <param name="device">The device.</param>
        /// <param name="detectorConfiguration">The detector configuration.</param>
        /// <param name="timetableDescription">The timetable description.</param>
        private void CreateGenericDetectorSymbols(IDDK ddk, IDevice device, ConfigurationDriverDetector detectorConfiguration, GCTimetableDescription timetableDescription)
        {
            // Create the detector device
            double factor = detectorConfiguration.Factor;
            // The signal limits depend only on the configured factor. The offset is handed to
            // SignalLevelProperty later and is not used here.
            double maxParametrableSignal;
            double minParamterableSignal;
            GetSignalLimits(factor, out maxParametrableSignal, out minParamterableSignal);
            // Ceiling and Floor round the limits inward to whole numbers. With factor 0.5 the
            // channel signal type runs from -1073741824 to 1073741823, with zero decimals.
            DetectorDevice = ddk.CreateChannel(detectorConfiguration.Name, string.Empty, m_DDK.CreateDouble(Math.Ceiling(minParamterableSignal), Math.Floor(maxParametrableSignal), 0));
            // The channel is attached to the device passed to the constructor before any property
            // is created on it.
            DetectorDevice.SetOwner(device);

            // Now add optimisation properties
            DetectorDevice.SignalFactorProperty.Update(detectorConfiguration.Factor);
            // The time step divisor and factor are both set to 1.
            DetectorDevice.TimeStepDivisorProperty.Update(1);
            DetectorDevice.TimeStepFactorProperty.Update(1);
            ((IDoubleProperty)(DetectorDevice.SignalProperty)).DataType.Unit = detectorConfiguration.Unit;

            // Create detector state
            CreateDetectorStateProperty();

            // Create detector type
            CreateDetectorTypeProperty(detectorConfiguration.Type);

            // Create auto-zero command
            CreateAutoZeroCommand(timetableDescription);

            // Create clear auto-zero command
            CreateClearAutoZeroCommand();

            // Create temperature control struct
            CreateTempCtrlProperty();

            // Create temperature struct
            CreateTemperatureStruct(detectorConfiguration);

            // Create electronics
            CreateElectronicsProperty();

            // Create data collection rate property
            CreateDataCollectionRateProperty();

            // Create signal level property
            CreateSignalLevelProperty(detectorConfiguration.Unit, detectorConfiguration.Factor, detectorConfiguration.Offset);

            // Create temperature on switch controller
            m_TempCtrlController = new SwitchOnController(TempCtrlProperty, new IBaseProperty[] { TemperatureStructNominalProperty });

            // Create analog output information
            m_IsAnalogOutputPresent = detectorConfiguration.AnalogOut;
            // Must follow the assignment above, since the property's initial value is read from
            // m_IsAnalogOutputPresent.
            CreateAnalogOutputProperty();

            // Create time constant property
            CreateTimeConstantProperty();

            // Create generic EFC symbols
            CreateGenericEFCSymbols(detectorConfiguration);
        }

        /// <summary>
        /// Creates the generic efc symbols.
        /// </summary>
        /// <param name="detectorConfiguration">The detector configuration.</param>
        private void CreateGenericEFCSymbols(ConfigurationDriverDetector detectorConfiguration)
        {
            // Create EFC type
            CreateDetectorEFCTypeProperty(detectorConfiguration.EFCType);

            // Create EFC ready
            CreateEFCStateProperty();

            // Create make-up gas type property
            CreateMakeUpGasTypeProperty(detectorConfiguration.MakeupGas);

            // Create make-up gas flow struct
            CreateMakeUpFlowStruct();
        }

        /// <summary>
        /// Create FID specific channel
        /// </summary>
        private void CreateFIDSymbols(GCTimetableDescription timetableDescription)
        {
            // Runs only for FID. The order matters because CreateAttenuationProperty, called last,
            // reads FIDRangeProperty to register it as mandatory.
            if (m_FIDDetector)
            {
                // Create ignite flame command
                CreateIgniteFlameCommand();

                // Create FID range
                CreateFIDRangeProperty(timetableDescription);

                // Create hydrogen flow struct
                CreateHydrogenFlowStruct();

                // Create air flow struct
                CreateAirFlowStruct();

                // Create attenuation property
                CreateAttenuationProperty();
            }
        }

        /// <summary>
        /// Create TCD specific channel
        /// </summary>
        private void CreateTCDSymbols(GCTimetableDescription timetableDescription)
        {
            // Runs only for TCD. Range and polarity must be created before
            // CreateAttenuationProperty, which reads both to register them as mandatory and would
            // find null otherwise.
            if (m_TCDDetector)
            {
                // Create bridge signal
                CreateBridgeSignalProperty();

                // Create bridge balance
                CreateBridgeBalanceProperty();

                // Create carrier gas
                CreateCarrierGasProperty();

                // Create filament current
                CreateFilamentCurrentProperty();

                // Create filament temperature
                CreateFilamentTemperatureProperty();

                // Create TCD filament temperature limit
                CreateFilamentTemperatureLimitProperty();

                // Create TCD range
                CreateTCDRangeProperty(timetableDescription);

                // Create TCD Polarity
                CreatePolarityProperty(timetableDescription);

                // Create Reference flow struct
                CreateReferenceFlowStruct();

                // Create attenuation property
                CreateAttenuationProperty();
            }
        }

        /// <summary>
        /// Builds the FID read request.
        /// </summary>
        /// <param name="parameters">The parameters to read from the instrument.</param>
        private void BuildFIDReadRequest(List<ParameterToRead> parameters)
        {
            // Asks for the same FID properties, in the same order, as ReadFIDResponse. All of them
            // exist only when CreateFIDSymbols ran under the same flag, so none is null inside the
            // branch.
            if (m_FIDDetector)
            {
                FIDRangeProperty.BuildReadRequest(parameters);
                HydrogenFlowNominalProperty.BuildReadRequest(parameters);
                HydrogenFlowValueProperty.BuildReadRequest(parameters);
                AirFlowNominalProperty.BuildReadRequest(parameters);
                AirFlowValueProperty.BuildReadRequest(parameters);
            }
        }

        /// <summary>
        /// Builds the TCD read request.
        /// </summary>
        /// <param name="parameters">The parameters to read from the instrument.</param>
        private void BuildTCDReadRequest(List<ParameterToRead> parameters)
        {
            // TCD counterpart of the FID request. Every property here is created by
            // CreateTCDSymbols under the same flag.
            if (m_TCDDetector)
            {
                BridgeSignalProperty.BuildReadRequest(parameters);
                BridgeBalanceProperty.BuildReadRequest(parameters);
                CarrierGasProperty.BuildReadRequest(parameters);
                FilamentCurrentProperty.BuildReadRequest(parameters);
                FilamentTemperatureProperty.BuildReadRequest(parameters);
                FilamentTemperatureLimitProperty.BuildReadRequest(parameters);
                TCDRangeProperty.BuildReadRequest(parameters);
                PolarityProperty.BuildReadRequest(parameters);
                ReferenceFlowNominalProperty.BuildReadRequest(parameters);
                ReferenceFlowValueProperty.BuildReadRequest(parameters);
            }
        }

        /// <summary>
        /// Reads the FID response.
        /// </summary>
        /// <param name="responseDictionary">The response dictionary from the instrument.</param>
        private void ReadFIDResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            // Reads the FID replies in the order BuildFIDReadRequest asked for them.
            if (m_FIDDetector)
            {
                FIDRangeProperty.ReadResponse(responseDictionary);
                HydrogenFlowNominalProperty.ReadResponse(responseDictionary);
                HydrogenFlowValueProperty.ReadResponse(responseDictionary);
                AirFlowNominalProperty.ReadResponse(responseDictionary);
                AirFlowValueProperty.ReadResponse(responseDictionary);
            }
        }

        /// <summary>
        /// Reads the TCD response.
        /// </summary>
        /// <param name="responseDictionary">The response dictionary from the instrument.</param>
        private void ReadTCDResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            // Reads the TCD replies in the order BuildTCDReadRequest asked for them.
            if (m_TCDDetector)
            {
                BridgeSignalProperty.ReadResponse(responseDictionary);
                BridgeBalanceProperty.ReadResponse(responseDictionary);
                CarrierGasProperty.ReadResponse(responseDictionary);
                FilamentCurrentProperty.ReadResponse(responseDictionary);
                FilamentTemperatureProperty.ReadResponse(responseDictionary);
                FilamentTemperatureLimitProperty.ReadResponse(responseDictionary);
                TCDRangeProperty.ReadResponse(responseDictionary);
                PolarityProperty.ReadResponse(responseDictionary);
                ReferenceFlowNominalProperty.ReadResponse(responseDictionary);
                ReferenceFlowValueProperty.ReadResponse(responseDictionary);
            }
        }

        /// <summary>
        /// Create detector state.
        /// </summary>
        private void CreateDetectorStateProperty()
        {
            // The state is an int from 0 upward, built from the oven-ready and fault status
            // parameters. InitializeNamedValues supplies its readable names.
            ITypeInt type = m_DDK.CreateInt(0, int.MaxValue);
            DetectorStateProperty = new StateProperty(DetectorDevice.CreateProperty("DetectorState", i18n.i18n.DetectorStateHelp, type), StatusParametersId.Detector.OvenReady, StatusParametersId.Detector.Fault);
            DetectorStateProperty.InitializeNamedValues();
            // NamedValuesOnly is set after InitializeNamedValues, so the names it restricts input
            // to already exist.
            DetectorStateProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
        }

        /// <summary>
        /// Create detector type.
        /// </summary>
        /// <param name="type">The type.</param>
        private void CreateDetectorTypeProperty(DetectorType type)
        {
            // Detector type is fixed from configuration and never polled. Named values come from
            // the enum, but unlike the EFC type, NamedValuesOnly is not set.
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            DetectorTypeProperty = new EnumProperty<DetectorType>(DetectorDevice.CreateProperty("DetectorType", i18n.i18n.DetectorTypeHelp, typeInt));
            DetectorTypeProperty.InitializeNamedValues();
            // The configured type is stored as the current value right after the named values are
            // set up.
            DetectorTypeProperty.Value = type;
        }

        /// <summary>
        /// Create detector EFC type.
        /// </summary>
        /// <param name="type">The type.</param>
        private void CreateDetectorEFCTypeProperty(DetectorEFCType type)
        {
            // EFC type is set once from configuration, restricted to its enum names and not
            // polled.
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            DetectorEFCTypeProperty = new EnumProperty<DetectorEFCType>(DetectorDevice.CreateProperty("EFCType", i18n.i18n.EFCTypeHelp, typeInt));
            DetectorEFCTypeProperty.InitializeNamedValues();
            DetectorEFCTypeProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            DetectorEFCTypeProperty.Value = type;
        }

        /// <summary>
        /// Create ignite flame command.
        /// </summary>
        private void CreateIgniteFlameCommand()
        {
            // Created only in the FID branch, so IgniteFlameCommand stays null for every other
            // detector type.
            IgniteFlameCommand = new SimpleCommand(DetectorDevice.CreateCommand("IgniteFlame", i18n.i18n.IgniteFlameHelp), CommandId.IgniteNow);
        }

        /// <summary>
        /// Create auto-zero command.
        /// </summary>
        private void CreateAutoZeroCommand(GCTimetableDescription timetableDescription)
        {
            // Any detector that is not FID, including types that are neither FID nor TCD, takes
            // the TCD program and step ids for auto-zero. Example: with m_FIDDetector false the
            // command uses TCDDetectorProgram, TCDStepTime, InitialTCDAutoZero and
            // TCDStepAutoZero.
            int autoZeroProgramId = m_FIDDetector ? MethodParametersId.FIDDetectorProgram : MethodParametersId.TCDDetectorProgram;
            int autoZeroTimeParameterId = m_FIDDetector
                ? MethodParametersId.DetectorStepTime
                : MethodParametersId.TCDStepTime;
            int autoZeroValueParameterId = m_FIDDetector
                ? MethodParametersId.DetectorStepEvent
                : MethodParametersId.TCDStepAutoZero;
            int autoZeroInitialValueParameterId = m_FIDDetector ? MethodParametersId.DetectorInitialFIDAutoZero : MethodParametersId.InitialTCDAutoZero;

            // The command is tied to CommandId.AutozeroSignal. The timetable ids added next let it
            // also appear in method steps.
            AutozeroCommand = new SimpleCommand(DetectorDevice.CreateCommand("Autozero", i18n.i18n.AutozeroHelp), CommandId.AutozeroSignal);
            // Identifiers are passed as program, step time, initial value, then step value. Range,
            // polarity and attenuation use the same order.
            AutozeroCommand.TimetableParametersId = new TimetableParameterIdentifiers(autoZeroProgramId, autoZeroTimeParameterId, autoZeroInitialValueParameterId, autoZeroValueParameterId);

            // Update timetable description
            AutozeroCommand.TimetableDescription = timetableDescription;
            // Registers auto-zero as a default parameter of each step on the shared description.
            // The same object is later given to the FID range, or to the TCD range and polarity.
            AutozeroCommand.TimetableDescription.AddDefaultParameterPerStep(new GCTimetableStepParameter(AutozeroCommand.TimetableParametersId, AutozeroCommand.ChromeleonSymbol, false));
        }

        /// <summary>
        /// Create clear auto-zero command.
        /// </summary>
        private void CreateClearAutoZeroCommand()
        {
            // Clear auto-zero gets no timetable ids and is not added to any description.
            ClearAutozeroCommand = new SimpleCommand(DetectorDevice.CreateCommand("ClearAutozero", i18n.i18n.ClearAutozeroHelp), CommandId.ClearAutozero);
        }

        /// <summary>
        /// Create temperature control struct.
        /// </summary>
        private void CreateTempCtrlProperty()
        {
            // The type allows 0 to 2, but only Off 0 and On 1 are named, and NamedValuesOnly
            // limits input to those two.
            ITypeInt typeInt = m_DDK.CreateInt(0, 2);
            // Reads the oven on/off status and is tied to the heater method parameter. The
            // trailing true is passed for every writable property in this class.
            TempCtrlProperty = new IntProperty(DetectorDevice.CreateProperty("TempCtrl", i18n.i18n.TempCtrlHelp, typeInt), StatusParametersId.Detector.OvenOnOff, MethodParametersId.DetectorHeater, true);
            TempCtrlProperty.ChromeleonSymbol.DataType.AddNamedValue("Off", 0);
            TempCtrlProperty.ChromeleonSymbol.DataType.AddNamedValue("On", 1);
            TempCtrlProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            TempCtrlProperty.ChromeleonSymbol.Writeable = true;
            // Starts On.
            TempCtrlProperty.ChromeleonSymbol.Update(1);
        }

        /// <summary>
        /// Create datector temperature struct.
        /// </summary>
        /// <param name="detectorConfiguration">The detector configuration.</param>
        private void CreateTemperatureStruct(ConfigurationDriverDetector detectorConfiguration)
        {
            // Nominal, value and upper limit are created inside one struct, so they appear under a
            // single Temperature symbol.
            var structSymbol = DetectorDevice.CreateStruct("Temperature", i18n.i18n.TemperatureHelp);

            // Nominal symbol
            var typeTemperatureNominal = m_DDK.CreateDouble(TempDetectorMinimumValue, detectorConfiguration.TemperatureLimit, 0);
            // The nominal is bounded by 50 and the configured TemperatureLimit. It reads back the
            // set-point status and is tied to the detector temperature method parameter.
            TemperatureStructNominalProperty = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Nominal, typeTemperatureNominal), StatusParametersId.Detector.TemperatureSetPoint, MethodParametersId.DetectorTemperature, true);
            TemperatureStructNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.DegreesCelsius;
            TemperatureStructNominalProperty.ChromeleonSymbol.Writeable = true;
            TemperatureStructNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.TemperatureNominalHelp;
            // 50 is both the starting nominal and the lowest nominal the type accepts.
            TemperatureStructNominalProperty.ChromeleonSymbol.Update(TempDetectorMinimumValue);

            // Value symbol
            var typeTemperatureValue = m_DDK.CreateDouble(TempDetectorMinimumValue, detectorConfiguration.TemperatureLimit, 0);
            // The value is read-only, comes from the actual-temperature status, and starts at 0
            // until the first reply arrives.
            TemperatureStructValuePropert = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Value, typeTemperatureValue), StatusParametersId.Detector.TemperatureActual);
            TemperatureStructValuePropert.ChromeleonSymbol.DataType.Unit = i18n.i18n.DegreesCelsius;
            TemperatureStructValuePropert.ChromeleonSymbol.HelpText = i18n.i18n.TemperatureValueHelp;
            TemperatureStructValuePropert.ChromeleonSymbol.Update(0);

            // Max value symbol
            var typeTemperatureMaxValue = m_DDK.CreateInt(TempDetectorMinimumValue, TempDetectorMaximumValue);

            // Init max value symbol
            TemperatureStructUpperLimitProperty = structSymbol.CreateStandardProperty(StandardPropertyID.UpperLimit, typeTemperatureMaxValue);
            TemperatureStructUpperLimitProperty.DataType.Unit = i18n.i18n.DegreesCelsius;
            TemperatureStructUpperLimitProperty.HelpText = i18n.i18n.TemperatureUpperLimitHelp;
            // The upper-limit type spans 50 to 450 and shows the configured limit, which also caps
            // the nominal and value types. Example: a limit of 300 lets the nominal run from 50 to
            // 300.
            TemperatureStructUpperLimitProperty.Update(detectorConfiguration.TemperatureLimit);
        }

        /// <summary>
        /// Create electronics property.
        /// </summary>
        private void CreateElectronicsProperty()
        {
            // Same Off/On scheme as TempCtrl, tied to the electronics status and method
            // parameters.
            ITypeInt typeInt = m_DDK.CreateInt(0, 2);
            ElectronicsProperty = new IntProperty(DetectorDevice.CreateProperty("Electronics", i18n.i18n.ElectronicsHelp, typeInt), StatusParametersId.Detector.Electronics, MethodParametersId.DetectorElectronics, true);
            ElectronicsProperty.ChromeleonSymbol.DataType.AddNamedValue("Off", 0);
            ElectronicsProperty.ChromeleonSymbol.DataType.AddNamedValue("On", 1);
            ElectronicsProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            ElectronicsProperty.ChromeleonSymbol.Writeable = true;
            // Unlike TempCtrl, it starts Off.
            ElectronicsProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Create signal level property.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="factor">The factor.</param>
        /// <param name="offset">The offset.</param>
        private void CreateSignalLevelProperty(string unit, double factor, int offset)
        {
            // The full int range keeps any raw reading legal.
            ITypeInt typeInt = m_DDK.CreateInt(int.MinValue, int.MaxValue);

            // Don't care about the mapping here, will create one in the signal name
            SignalLevelProperty = new SignalLevelProperty(DetectorDevice.CreateProperty("SignalLevel", i18n.i18n.SignalLevelHelp, typeInt), StatusParametersId.Detector.Signal, factor, offset);
            // Uses the same configured unit as the channel signal.
            SignalLevelProperty.ChromeleonSymbol.DataType.Unit = unit;
        }

        /// <summary>
        /// Create time constant property.
        /// </summary>
        private void CreateTimeConstantProperty()
        {
            // Slow 0 and Fast 1 are the only accepted names, tied to the time-constant status and
            // method parameters.
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            TimeConstantProperty = new EnumProperty<TimeConstant>(DetectorDevice.CreateProperty("TimeConstant", i18n.i18n.TimeConstantHelp, typeInt), StatusParametersId.Detector.TimeConstantStatus, MethodParametersId.DetectorTimeConstant, true);
            TimeConstantProperty.ChromeleonSymbol.DataType.AddNamedValue("Slow", 0);
            TimeConstantProperty.ChromeleonSymbol.DataType.AddNamedValue("Fast", 1);
            TimeConstantProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            TimeConstantProperty.ChromeleonSymbol.Writeable = true;
            // Starts Slow.
            TimeConstantProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Create FID range property.
        /// </summary>
        private void CreateFIDRangeProperty(GCTimetableDescription timetableDescription)
        {
            // Range
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            // Reads the FID range status and is tied to the initial FID range method parameter.
            // Named values 9 to 12 are the only legal ranges, and the property starts at 9.
            FIDRangeProperty = new EnumProperty<FIDRange>(DetectorDevice.CreateProperty("DetectorRange", i18n.i18n.DetectorRangeHelp, typeInt), StatusParametersId.Detector.FIDRangeStatus, MethodParametersId.DetectorInitialFIDRange, true);
            FIDRangeProperty.ChromeleonSymbol.DataType.AddNamedValue("9", 9);
            FIDRangeProperty.ChromeleonSymbol.DataType.AddNamedValue("10", 10);
            FIDRangeProperty.ChromeleonSymbol.DataType.AddNamedValue("11", 11);
            FIDRangeProperty.ChromeleonSymbol.DataType.AddNamedValue("12", 12);
            // A converter from Converters is attached before NamedValuesOnly is set.
            FIDRangeProperty.EnumConverter = Converters.CreateFIDRangeConverter();
            FIDRangeProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            FIDRangeProperty.ChromeleonSymbol.Writeable = true;
            FIDRangeProperty.ChromeleonSymbol.Update(9);

            // Timetable description
            FIDRangeProperty.TimetableParametersId = new TimetableParameterIdentifiers(MethodParametersId.FIDDetectorProgram, MethodParametersId.DetectorStepTime, MethodParametersId.DetectorInitialFIDRange, MethodParametersId.DetectorStepRange);
            FIDRangeProperty.TimetableDescription = timetableDescription;
            // The shared description receives the range by its symbol path as a mandatory entry.
            // TCD range and polarity get the same treatment.
            timetableDescription.AddMandatorySymbol(SymbolHelper.GetSymbolPath(FIDRangeProperty.ChromeleonSymbol));
        }

        /// <summary>
        /// Create EFC State property.
        /// </summary>
        private void CreateEFCStateProperty()
        {
            // EFC state is built from the EFC ready and EFC fault status parameters. It accepts
            // named values only and starts at 0.
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            EFCReadyProperty = new StateProperty(DetectorDevice.CreateProperty("EFCState", i18n.i18n.EFCStateHelp, typeInt), StatusParametersId.Detector.EFCReady, StatusParametersId.Detector.EFCFault);
            EFCReadyProperty.InitializeNamedValues();
            EFCReadyProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            EFCReadyProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Create make-up gas type property.
        /// </summary>
        /// <param name="makeUpGas">The make up gas.</param>
        private void CreateMakeUpGasTypeProperty(MakeupGasType makeUpGas)
        {
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            // Only a configuration parameter id and false are passed, and Writeable is never set,
            // unlike the writable properties. The value comes from configuration.
            MakeupGasTypeProperty = new EnumProperty<MakeupGasType>(DetectorDevice.CreateProperty("MakeupGasType", i18n.i18n.MakeupGasTypeHelp, typeInt), ConfigurationParametersId.DetectorMakeupGas, false);
            MakeupGasTypeProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            // Helium 0, Nitrogen 1 and Argon 2 must match the MakeupGasType codes, since the enum
            // value is assigned right after.
            MakeupGasTypeProperty.ChromeleonSymbol.DataType.AddNamedValue("Helium", 0);
            MakeupGasTypeProperty.ChromeleonSymbol.DataType.AddNamedValue("Nitrogen", 1);
            MakeupGasTypeProperty.ChromeleonSymbol.DataType.AddNamedValue("Argon", 2);
            MakeupGasTypeProperty.Value = makeUpGas;
        }

        /// <summary>
        /// Create make-up gas flow struct.
        /// </summary>
        private void CreateMakeUpFlowStruct()
        {
            // Make-up flow is created for every detector type, as part of the generic EFC symbols,
            // on EFC channel 1.
            var structSymbol = DetectorDevice.CreateStruct("MakeupFlow", string.Empty);

            // Create nominal symbol
            var typeMakeupNominal = m_DDK.CreateDouble(FlowMakeUpMinimum, FlowMakeUpMaximum, 0);
            // The nominal runs 0 to 50 mL/min. It is tied to the channel 1 flow method parameter
            // and reads back the channel 1 set point.
            MakeupFlowNominalProperty = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Nominal, typeMakeupNominal), StatusParametersId.Detector.EFCChannel1SetPoint, MethodParametersId.DetectorEFCChannel1Flow, true);
            MakeupFlowNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.mLPerMin;
            MakeupFlowNominalProperty.ChromeleonSymbol.Writeable = true;
            MakeupFlowNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.MakeupGasFlowNominalHelp;
            // Starts at 30 mL/min.
            MakeupFlowNominalProperty.ChromeleonSymbol.Update(FlowMakeupNominalDefaultValue);

            // Create value symbol
            var typeMakeupValue = m_DDK.CreateDouble(FlowMakeUpMinimum, FlowMakeUpMaximum, 0);
            // The value is read-only, comes from the channel 1 actual flow, and starts at 0.
            MakeupFlowValueProperty = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Value, typeMakeupValue), StatusParametersId.Detector.EFCChannel1Actual);
            MakeupFlowValueProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.mLPerMin;
            MakeupFlowValueProperty.ChromeleonSymbol.HelpText = i18n.i18n.MakeupGasFlowValueHelp;
            MakeupFlowValueProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Create Reference gas flow struct.
        /// </summary>
        private void CreateReferenceFlowStruct()
        {
            // TCD-only flow struct on EFC channel 2, with the same 0 to 50 range as make-up flow.
            var structSymbol = DetectorDevice.CreateStruct("ReferenceFlow", string.Empty);

            // Create nominal symbol
            var typeMakeupNominal = m_DDK.CreateDouble(FlowMakeUpMinimum, FlowMakeUpMaximum, 0);
            ReferenceFlowNominalProperty = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Nominal, typeMakeupNominal), StatusParametersId.Detector.EFCChannel2SetPoint, MethodParametersId.DetectorEFCChannel2Flow, true);
            ReferenceFlowNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.mLPerMin;
            ReferenceFlowNominalProperty.ChromeleonSymbol.Writeable = true;
            ReferenceFlowNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.ReferenceGasFlowNominalHelp;
            // Starts at 30 mL/min.
            ReferenceFlowNominalProperty.ChromeleonSymbol.Update(FlowReferenceNominalDefaultValue);

            // Create value symbol
            var typeMakeupValue = m_DDK.CreateDouble(FlowMakeUpMinimum, FlowMakeUpMaximum, 0);
            // The value comes from the channel 2 actual flow and starts at 0.
            ReferenceFlowValueProperty = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Value, typeMakeupValue), StatusParametersId.Detector.EFCChannel2Actual);
            ReferenceFlowValueProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.mLPerMin;
            ReferenceFlowValueProperty.ChromeleonSymbol.HelpText = i18n.i18n.ReferenceGasFlowValueHelp;
            ReferenceFlowValueProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Create hydrogen gas flow struct.
        /// </summary>
        private void CreateHydrogenFlowStruct()
        {
            // FID-only struct, also on the EFC channel 2 ids. A detector is FID or TCD but not
            // both, so hydrogen and reference flow never exist in the same instance.
            var structSymbol = DetectorDevice.CreateStruct("HydrogenFlow", string.Empty);

            // Create nominal symbol
            var typeHydrogenNominal = m_DDK.CreateDouble(FlowMakeUpMinimum, FlowMakeUpMaximum, 0);
            HydrogenFlowNominalProperty = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Nominal, typeHydrogenNominal), StatusParametersId.Detector.EFCChannel2SetPoint, MethodParametersId.DetectorEFCChannel2Flow, true);
            HydrogenFlowNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.mLPerMin;
            HydrogenFlowNominalProperty.ChromeleonSymbol.Writeable = true;
            HydrogenFlowNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.HydrogenFlowNominalHelp;
            // Starts at 25 mL/min.
            HydrogenFlowNominalProperty.ChromeleonSymbol.Update(25);

            // Create value symbol
            var typeHydrogenValue = m_DDK.CreateDouble(FlowMakeUpMinimum, FlowMakeUpMaximum, 0);
            HydrogenFlowValueProperty = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Value, typeHydrogenValue), StatusParametersId.Detector.EFCChannel2Actual);
            HydrogenFlowValueProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.mLPerMin;
            HydrogenFlowValueProperty.ChromeleonSymbol.HelpText = i18n.i18n.HydrogenFlowValueHelp;
            HydrogenFlowValueProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Create air gas flow struct.
        /// </summary>
        private void CreateAirFlowStruct()
        {
            // FID-only struct on EFC channel 3, with the wider 0 to 500 range.
            var structSymbol = DetectorDevice.CreateStruct("AirFlow", string.Empty);

            // Create nominal symbol
            var typeAirNominal = m_DDK.CreateDouble(0, FlowAirMaximum, 0);
            AirFlowNominalProperty = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Nominal, typeAirNominal), StatusParametersId.Detector.EFCChannel3SetPoint, MethodParametersId.DetectorEFCChannel3Flow, true);
            AirFlowNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.mLPerMin;
            AirFlowNominalProperty.ChromeleonSymbol.Writeable = true;
            AirFlowNominalProperty.ChromeleonSymbol.HelpText = i18n.i18n.AirFlowNominalHelp;
            // Starts at 250 mL/min.
            AirFlowNominalProperty.ChromeleonSymbol.Update(250);

            // Create value symbol
            var typeAirValue = m_DDK.CreateDouble(0, FlowAirMaximum, 0);
            // The value is read-only, comes from the channel 3 actual flow, and starts at 0.
            AirFlowValueProperty = new DoubleProperty(structSymbol.CreateStandardProperty(StandardPropertyID.Value, typeAirValue), StatusParametersId.Detector.EFCChannel3Actual);
            AirFlowValueProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.mLPerMin;
            AirFlowValueProperty.ChromeleonSymbol.HelpText = i18n.i18n.AirFlowValueHelp;
            AirFlowValueProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Create data collection rate property.
        /// </summary>
        private void CreateDataCollectionRateProperty()
        {
            // Each rate in Hz maps to an instrument code, and rate times code is 80 for every
            // pair. Example: 20 Hz maps to 4, and 1.25 Hz maps to 64.
            var legalValues = new Dictionary<double, int>
            {
                { 1.25, 64 },
                { 2.5, 32 },
                { 5, 16 },
                { 10, 8 },
                { 20, 4 },
                { 40, 2 },
                { 80, 1 }
            };

            double[] rateLegalValues = legalValues.Keys.ToArray();
            // The type bounds are the first and last keys the dictionary enumerates, 1.25 and 80
            // for this listing. Two decimals are allowed so that 1.25 fits.
            ITypeDouble typeDouble = m_DDK.CreateDouble(rateLegalValues.First(), rateLegalValues.Last(), 2);
            // The same acquisition-frequency id is passed for both parameter slots, and the
            // dictionary is passed as the legal values.
            DataCollectionRateProperty = new EnumDoubleLegalValueProperty(DetectorDevice.CreateProperty("DataCollectionRate", i18n.i18n.DataCollectionRateHelp, typeDouble), MethodParametersId.AcquisitionFrequency, MethodParametersId.AcquisitionFrequency, true, legalValues);
            // The unit is the literal Hz, not a localized string.
            DataCollectionRateProperty.ChromeleonSymbol.DataType.Unit = "Hz";
            DataCollectionRateProperty.ChromeleonSymbol.Writeable = true;
            // Starts at 20 Hz, which the table maps to code 4.
            DataCollectionRateProperty.ChromeleonSymbol.Update(20);
        }

        /// <summary>
        /// Create analog output property.
        /// </summary>
        private void CreateAnalogOutputProperty()
        {
            // Analog output presence is fixed from configuration. Its range is 0 to 1 with the
            // names NotPresent and Present, and it is neither writable nor polled.
            ITypeInt typeInt = m_DDK.CreateInt(0, 1);
            AnalogOutputProperty = new IntProperty(DetectorDevice.CreateProperty("AnalogOutput", i18n.i18n.AnalogOutputHelp, typeInt), 0);
            AnalogOutputProperty.ChromeleonSymbol.DataType.AddNamedValue("NotPresent", 0);
            AnalogOutputProperty.ChromeleonSymbol.DataType.AddNamedValue("Present", 1);
            AnalogOutputProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            AnalogOutputProperty.ChromeleonSymbol.Update(m_IsAnalogOutputPresent ? 1 : 0);
            AnalogOutputProperty.ChromeleonSymbol.AuditLevel = ~(AuditLevel)47;
        }

        /// <summary>
        /// Create attenuation property.
        /// </summary>
        private void CreateAttenuationProperty()
        {
            // Created once per instance, from either the FID or the TCD branch. It stays null for
            // other types, which is why both read paths test it.
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            AttenuationProperty = new EnumProperty<Attenuation>(DetectorDevice.CreateProperty("Attenuation", i18n.i18n.AttenuationHelp, typeInt), MethodParametersId.DetectorInitialAttenuation, MethodParametersId.DetectorInitialAttenuation, true);
            // There are eleven named values, the powers of two from 1 to 1024. NamedValuesOnly
            // limits the int type to these, and the property starts at 1.
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("1", 1);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("2", 2);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("4", 4);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("8", 8);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("16", 16);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("32", 32);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("64", 64);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("128", 128);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("256", 256);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("512", 512);
            AttenuationProperty.ChromeleonSymbol.DataType.AddNamedValue("1024", 1024);
            AttenuationProperty.EnumConverter = Converters.CreateAttenuationConverter();
            AttenuationProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            AttenuationProperty.ChromeleonSymbol.Writeable = true;
            AttenuationProperty.ChromeleonSymbol.Update(1);

            // Timetable description
            AttenuationProperty.TimetableParametersId = new TimetableParameterIdentifiers(MethodParametersId.DetectorAnalogOutAttenuationProgram, MethodParametersId.DetectorStepAttenuationTime, MethodParametersId.DetectorInitialAttenuation, MethodParametersId.DetectorStepAttenuation);
            // Unlike range and polarity, attenuation gets its own timetable description, built on
            // its own symbol path rather than the shared one. It uses the analog-out attenuation
            // program and step ids.
            AttenuationProperty.TimetableDescription = new GCTimetableDescription(SymbolHelper.GetSymbolPath(AttenuationProperty.ChromeleonSymbol));
            // These lookups need TCDRangeProperty and PolarityProperty to exist. That holds
            // because CreateTCDSymbols creates both before calling this method.
            if (m_TCDDetector)
            {
                // For TCD detector we should force range and polarity to be set, since otherwise these will be 0 
                // and a bad combination will be provided to Melvidor
                AttenuationProperty.TimetableDescription.AddMandatorySymbol(SymbolHelper.GetSymbolPath(TCDRangeProperty.ChromeleonSymbol));
                AttenuationProperty.TimetableDescription.AddMandatorySymbol(SymbolHelper.GetSymbolPath(PolarityProperty.ChromeleonSymbol));
            }

            // FIDRangeProperty likewise exists here because CreateFIDSymbols creates it before
            // calling this method.
            if (m_FIDDetector)
            {
                // For FID detector we should force range to be set, since otherwise it will be 0 
                // and a bad combination will be provided to Melvidor
                AttenuationProperty.TimetableDescription.AddMandatorySymbol(SymbolHelper.GetSymbolPath(FIDRangeProperty.ChromeleonSymbol));
            }
        }

        /// <summary>
        /// Create bridge signal property.
        /// </summary>
        private void CreateBridgeSignalProperty()
        {
            // The bridge signal is read-only from status, with an unbounded double type.
            ITypeDouble typeDouble = m_DDK.CreateDouble(double.MinValue, double.MaxValue, 0);
            BridgeSignalProperty = new DoubleProperty(DetectorDevice.CreateProperty("BridgeSignal", i18n.i18n.BridgeSignalHelp, typeDouble), StatusParametersId.Detector.TCDBridgeSignal);
            BridgeSignalProperty.ChromeleonSymbol.AuditLevel = ~(AuditLevel)31;
        }

        /// <summary>
        /// Create bridge balance property.
        /// </summary>
        private void CreateBridgeBalanceProperty()
        {
            // This parameter is really not readable from Melvidor, hence setting a min/max containing #NA
            // min : -2147483648
            // max : 2147483647
            ITypeInt typeInt = m_DDK.CreateInt(int.MinValue, int.MaxValue);
            // Read-only from the TCD balance status and shown in percent.
            BridgeBalanceProperty = new IntProperty(DetectorDevice.CreateProperty("BridgeBalance", i18n.i18n.BridgeBalanceHelp, typeInt), StatusParametersId.Detector.TCDBalance);
            BridgeBalanceProperty.ChromeleonSymbol.AuditLevel = ~(AuditLevel)31;
            BridgeBalanceProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.Percent;
        }

        /// <summary>
        /// Create carrier gas property.
        /// </summary>
        private void CreateCarrierGasProperty()
        {
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            // Only a method parameter id is passed, yet the property is still requested in
            // BuildTCDReadRequest. The names He_H2 0 and N2_Ar 1 are the only accepted values, and
            // it starts at He_H2.
            CarrierGasProperty = new EnumProperty<TCDCarrierGas>(DetectorDevice.CreateProperty("CarrierGas", i18n.i18n.CarrierGasHelp, typeInt), MethodParametersId.TCDCarrierGas, true);
            CarrierGasProperty.ChromeleonSymbol.DataType.AddNamedValue("He_H2", 0);
            CarrierGasProperty.ChromeleonSymbol.DataType.AddNamedValue("N2_Ar", 1);
            CarrierGasProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            CarrierGasProperty.ChromeleonSymbol.Writeable = true;
            CarrierGasProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Create TCD filament current property.
        /// </summary>
        private void CreateFilamentCurrentProperty()
        {
            // Read-only filament current in mA, with an unbounded double type.
            ITypeDouble typeFloat = m_DDK.CreateDouble(double.MinValue, double.MaxValue, 0);
            FilamentCurrentProperty = new DoubleProperty(DetectorDevice.CreateProperty("FilamentCurrent", i18n.i18n.FilamentCurrentHelp, typeFloat), StatusParametersId.Detector.TCDFilamentCurrent);
            FilamentCurrentProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.MilliAmpere;
        }

        /// <summary>
        /// Create TCD filament temperature property.
        /// </summary>
        private void CreateFilamentTemperatureProperty()
        {
            // Writable filament temperature from 0 to 490, starting at 50. It reads the filament
            // temperature status and is tied to the matching method parameter.
            ITypeDouble typeFloat = m_DDK.CreateDouble(0, TCDFilamentTemperatureMaximum, 0);
            FilamentTemperatureProperty = new DoubleProperty(DetectorDevice.CreateProperty("FilamentTemperature", i18n.i18n.FilamentTemperatureHelp, typeFloat), StatusParametersId.Detector.TCDFilamentTemperature, MethodParametersId.TCDFilamentTemperature, true);
            FilamentTemperatureProperty.ChromeleonSymbol.Writeable = true;
            FilamentTemperatureProperty.ChromeleonSymbol.Update(TCDFilamentTemperatureDefault);
            FilamentTemperatureProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.DegreesCelsius;
        }

        /// <summary>
        /// Create TCD filament temperature limit property.
        /// </summary>
        private void CreateFilamentTemperatureLimitProperty()
        {
            // Only the two limits are legal: 390 maps to code 0 and 490 to code 1.
            var legalValues = new Dictionary<double, int>
            {
                { TCDFilamentTemperatureLowerLimit, 0 },
                { TCDFilamentTemperatureUpperLimit, 1 }
            };

            ITypeDouble typeDouble = m_DDK.CreateDouble(TCDFilamentTemperatureLowerLimit, TCDFilamentTemperatureUpperLimit, 0);
            // The type spans 390 to 490, and, like the data collection rate, the same method id
            // fills both parameter slots.
            FilamentTemperatureLimitProperty = new EnumDoubleLegalValueProperty(DetectorDevice.CreateProperty("FilamentTemperatureLimit", i18n.i18n.FilamentTemperatureLimitHelp, typeDouble), MethodParametersId.TCDFilamentTemperatureLimit, MethodParametersId.TCDFilamentTemperatureLimit, true, legalValues);
            FilamentTemperatureLimitProperty.ChromeleonSymbol.Writeable = true;
            // Starts at the lower limit, 390.
            FilamentTemperatureLimitProperty.ChromeleonSymbol.Update(TCDFilamentTemperatureLowerLimit);
            FilamentTemperatureLimitProperty.ChromeleonSymbol.DataType.Unit = i18n.i18n.DegreesCelsius;
        }

        /// <summary>
        /// Create TCD range property.
        /// </summary>
        private void CreateTCDRangeProperty(GCTimetableDescription timetableDescription)
        {
            // 0.05 maps to code 0, 0.5 to 1, and 5.0 to 2.
            var legalValues = new Dictionary<double, int>
            {
                { TCDRange0, 0 },
                { TCDRange1, 1 },
                { TCDRange2, 2 }
            };

            // The type runs from 0.05 to 5.0 with two decimals, enough to hold 0.05.
            ITypeDouble typeFloat = m_DDK.CreateDouble(TCDRange0, TCDRange2, 2);
            // The symbol is named DetectorRange, the same name the FID range uses. Only one of
            // them exists per channel because the two branches exclude each other.
            TCDRangeProperty = new EnumDoubleLegalValueProperty(DetectorDevice.CreateProperty("DetectorRange", i18n.i18n.DetectorRangeHelp, typeFloat), StatusParametersId.Detector.TCDRangeStatus, MethodParametersId.InitialTCDRange, true, legalValues);
            TCDRangeProperty.ChromeleonSymbol.Writeable = true;
            // Starts at 0.05, code 0.
            TCDRangeProperty.ChromeleonSymbol.Update(TCDRange0);

            // Timetable description
            TCDRangeProperty.TimetableParametersId = new TimetableParameterIdentifiers(MethodParametersId.TCDDetectorProgram, MethodParametersId.TCDStepTime, MethodParametersId.InitialTCDRange, MethodParametersId.TCDStepRange);
            // Joins the shared description as a mandatory entry, as the FID range does, but with
            // the TCD program and step ids.
            TCDRangeProperty.TimetableDescription = timetableDescription;
            timetableDescription.AddMandatorySymbol(SymbolHelper.GetSymbolPath(TCDRangeProperty.ChromeleonSymbol));
        }

        /// <summary>
        /// Create TCD polarity property.
        /// </summary>
        private void CreatePolarityProperty(GCTimetableDescription timetableDescription)
        {
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            // Reads the TCD polarity status and is tied to the initial polarity method parameter.
            // Negative 0 and Positive 1 are the only accepted values.
            PolarityProperty = new EnumProperty<TCDPolarity>(DetectorDevice.CreateProperty("Polarity", i18n.i18n.PolarityHelp, typeInt), StatusParametersId.Detector.TCDPolarity, MethodParametersId.InitialTCDPolarity, true);
            PolarityProperty.ChromeleonSymbol.DataType.AddNamedValue("Negative", 0);
            PolarityProperty.ChromeleonSymbol.DataType.AddNamedValue("Positive", 1);
            PolarityProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            PolarityProperty.ChromeleonSymbol.Writeable = true;
            // Starts Positive.
            PolarityProperty.ChromeleonSymbol.Update(1);

            // Timetable description
            PolarityProperty.TimetableParametersId = new TimetableParameterIdentifiers(MethodParametersId.TCDDetectorProgram, MethodParametersId.TCDStepTime, MethodParametersId.InitialTCDPolarity, MethodParametersId.TCDStepPolarity);
            PolarityProperty.TimetableDescription = timetableDescription;
            // Made mandatory on the shared description, next to the TCD range.
            timetableDescription.AddMandatorySymbol(SymbolHelper.GetSymbolPath(PolarityProperty.ChromeleonSymbol));
        }

        #endregion
    }
}
