using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.Symbols;
using MELVIDOR.GC.Tray;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;
using RALVORA.Driver.Symbols.Wrapper;

namespace RALVORA.Driver.Symbols
{
    internal class AutosamplerSymbols : IDeviceSymbols, IDisposable
    {
        #region Fields
        // The Chromeleon DDK.
        private IDDK m_DDK;
        private bool m_AutosamplerConfigured;
        private bool m_IsCP8410;
        #endregion

        #region Properties
        /// <summary>
        /// Inject function symbols
        /// </summary>
        public IInjectHandler InjectHandler { get; private set; }

        /// <summary>
        /// Clean mode symbols 
        /// </summary>
        public AutosamplerCleanModeSymbols AutosamplerCleanModeSymbols { get; private set; }

        /// <summary>
        /// Internal standard symbols
        /// </summary>
        public AutosamplerInternalStandardSymbols AutosamplerInternalStandardSymbols { get; private set; }

        /// <summary>
        /// Solvent plugs symbols
        /// </summary>
        public AutosamplerSolventPlugSymbols AutosamplerSolventPlugSymbols { get; private set; }

        /// <summary>
        /// Type of autosampler
        /// </summary>
        public EnumProperty<AutosamplerType> SamplerTypeProperty { get; private set; }

        /// <summary>
        /// Autosampler fault state
        /// </summary>
        public EnumProperty<AutosamplerFaultState> SamplerFaultProperty { get; private set; }

        /// <summary>
        /// Autosampler operational state
        /// </summary>
        public EnumProperty<AutosamplerStateEnumeration> SamplerStateProperty { get; private set; }

        /// <summary>
        /// Syringe Volume
        /// </summary>
        public EnumProperty<SyringeVolume> SyringeVolumeProperty { get; private set; }

        /// <summary>
        /// Autosampler Ready State
        /// </summary>
        public IIntProperty ReadyProperty { get; private set; }

        /// <summary>
        /// Needle Find Home command
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = @"Managed with a generic function SendCommandStep in ControlProxy")]
        public SimpleCommand FindHomeCommand { get; private set; }

        /// <summary>
        /// Clear fault command
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = @"Managed with a generic function SendCommandStep in ControlProxy")]
        public SimpleCommand ClearFaultCommand { get; private set; }

        /// <summary>
        /// Reset plunger count command
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = @"Managed with a generic function SendCommandStep in ControlProxy")]
        public SimpleCommand ResetPlungerCountCommand { get; private set; }

        /// <summary>
        /// Needle Depth
        /// </summary>
        public IntProperty NeedleDepthProperty { get; private set; }

        /// <summary>
        /// Syringe move speed
        /// </summary>
        public DoubleProperty SyringeSpeed { get; private set; }

        /// <summary>
        /// Number of syringe injections
        /// </summary>
        public IntProperty PlungerStrokesProperty { get; private set; }

        /// <summary>
        /// Limit value for Plunger strokes
        /// </summary>
        public IntProperty PlungerStrokesWarningLimitProperty { get; private set; }

        /// <summary>
        /// Injection mode property
        /// </summary>
        public EnumProperty<InjectionMode> InjectionModeProperty { get; private set; }

        /// <summary>
        /// Needle is lowered to this depth when sample and internal standard vials are accessed.
        /// </summary>
        public IntProperty SamplePenetrationDepthProperty { get; private set; }

        /// <summary>
        /// Needle is lowered to this depth when wash solvents or preconditioning vials are accessed.
        /// </summary>
        public IntProperty SolventPenetrationDepthProperty { get; private set; }

        /// <summary>
        /// Error compensating draw up of sample air gap.
        /// </summary>
        public IntProperty SampleAirGapProperty { get; private set; }

        /// <summary>
        /// Number of Sample Pulsate steps per injection. 0-99
        /// </summary>
        public IntProperty FillStrokesProperty { get; private set; }

        /// <summary>
        /// Delay to allow high viscosity samples to settle
        /// </summary>
        public DoubleProperty ViscosityDelayProperty { get; private set; }

        /// <summary>
        /// Delay prior to injecting the sample.
        /// </summary>
        public DoubleProperty PreInjDelayProperty { get; private set; }

        /// <summary>
        /// Delay after injecting sample
        /// </summary>
        public DoubleProperty PostInjDelayProperty { get; private set; }

        /// <summary>
        /// GC Tray Coordinates detection command
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = @"Managed with a generic function SendCommandStep in ControlProxy")]
        public SimpleCommand FindTrayOrientationCommand { get; private set; }

        /// <summary>
        /// Indicates whether the GC Tray is present or not at the moment
        /// </summary>
        public IntProperty TrayPresentProperty { get; private set; }

        /// <summary>
        /// Indicates whether the present GC Tray is positioned to use 21 or 15 vials
        /// </summary>
        public EnumProperty<AutosamplerTrayOrientation> TrayOrientationProperty { get; private set; }

        /// <summary>
        /// Amount of air between syringe and needle in injector line
        /// </summary>
        public DoubleProperty AirPlugAfterSampleProperty { get; private set; }

        /// <summary>
        /// Volume of sample drawn with each Pulsate fill cycle
        /// </summary>
        public DoubleProperty FillStrokesVolumeProperty { get; private set; }

        /// <summary>
        /// Speed for the filling syringe plunger
        /// </summary>
        public DoubleProperty FillPlungerSpeedProperty { get; private set; }

        /// <summary>
        /// The speed plunger will move when injecting the sample
        /// </summary>
        public DoubleProperty InjectPlungerSpeedProperty { get; private set; }

        /// <summary>
        /// Injector volume
        /// </summary>
        public DoubleProperty VolumeProperty { get; private set; }

        /// <summary>
        /// Injector position
        /// </summary>
        public IntProperty PositionProperty { get; private set; }

        /// <summary>
        /// Autosampler device
        /// </summary>
        public IDevice AutosamplerDevice { get; private set; }
        #endregion

        #region ctors
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="ddk">DDK</param>
        /// <param name="device">Owner device</param>
        /// <param name="autosamplerConfiguration">Autosampler configuration</param>
        public AutosamplerSymbols(IDDK ddk, IDevice device, ConfigurationDriverAutosampler autosamplerConfiguration)
        {
            m_DDK = ddk;
            // Any type other than None counts as configured. When nothing is configured,
            // no device or symbol is created and every property stays null, so all other public
            // methods must keep checking this flag before touching a symbol.
            m_AutosamplerConfigured = autosamplerConfiguration.AutosamplerType != AutosamplerType.None;
            // CP8410 selects the tray-related symbols, the 1 to 21 position range and the CP8410
            // tray layout. Every other installed type is handled as the non-CP8410 variant.
            m_IsCP8410 = autosamplerConfiguration.AutosamplerType == AutosamplerType.CP8410;
            if (m_AutosamplerConfigured)
            {
                // The device must exist and be owned before any symbol is created, because every
                // symbol below is created on this device.
                AutosamplerDevice = m_DDK.CreateDevice(autosamplerConfiguration.Name, string.Empty);
                AutosamplerDevice.SetOwner(device);

                // Order matters here: CreateSymbols sets the core symbols and the inject handler,
                // then the tray layout is set, then the optional symbols are created. The read
                // request reads NeedleDepthProperty, which is created in CreateSymbols, together
                // with the optional symbols.
                CreateSymbols(autosamplerConfiguration);

                CreateTrayDescription(autosamplerConfiguration.AutosamplerType);

                CreateOptionalSymbols();
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Builds the read request list for those symbols that are session variables
        /// </summary>
        /// <param name="parameters">List of parameters to read state</param>
        public void BuildReadRequest(List<ParameterToRead> parameters)
        {
            // Without this check, a device with no autosampler would throw here, because none of
            // the symbols exist.
            if (m_AutosamplerConfigured)
            {
                //state and fault status
                BuildSymbolsStatesReadRequest(parameters);

                //other symbols
                AutosamplerCleanModeSymbols.BuildReadRequest(parameters);
                AutosamplerInternalStandardSymbols.BuildReadRequest(parameters);
                AutosamplerSolventPlugSymbols.BuildReadRequest(parameters);
                SyringeVolumeProperty.BuildReadRequest(parameters);
                PlungerStrokesWarningLimitProperty.BuildReadRequest(parameters);
                PlungerStrokesProperty.BuildReadRequest(parameters);
                InjectionModeProperty.BuildReadRequest(parameters);
                SamplePenetrationDepthProperty.BuildReadRequest(parameters);
                SolventPenetrationDepthProperty.BuildReadRequest(parameters);
                SampleAirGapProperty.BuildReadRequest(parameters);
                FillStrokesProperty.BuildReadRequest(parameters);
                ViscosityDelayProperty.BuildReadRequest(parameters);
                PreInjDelayProperty.BuildReadRequest(parameters);
                PostInjDelayProperty.BuildReadRequest(parameters);
                AirPlugAfterSampleProperty.BuildReadRequest(parameters);
                FillStrokesVolumeProperty.BuildReadRequest(parameters);
                FillPlungerSpeedProperty.BuildReadRequest(parameters);
                InjectPlungerSpeedProperty.BuildReadRequest(parameters);
                // Optional symbols are read in the middle of the list, before volume and position.
                // ReadResponse keeps the same order, so the two lists should be changed together.
                BuildOptionalSymbolsReadRequest(parameters);
                VolumeProperty.BuildReadRequest(parameters);
                PositionProperty.BuildReadRequest(parameters);
            }
        }

        /// <summary>
        /// Reads the response that received from controller
        /// </summary>
        /// <param name="responseDictionary">Dictionary of received parameters</param>
        public void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            // Same guard as in BuildReadRequest: when no autosampler is configured, the properties
            // are null and nothing is read.
            if (m_AutosamplerConfigured)
            {
                //find out current autosampler state and fault status
                ReadSymbolsStatesResponse(responseDictionary);

                //other symbols
                AutosamplerCleanModeSymbols.ReadResponse(responseDictionary);
                AutosamplerInternalStandardSymbols.ReadResponse(responseDictionary);
                AutosamplerSolventPlugSymbols.ReadResponse(responseDictionary);
                SyringeVolumeProperty.ReadResponse(responseDictionary);
                PlungerStrokesWarningLimitProperty.ReadResponse(responseDictionary);
                PlungerStrokesProperty.ReadResponse(responseDictionary);
                InjectionModeProperty.ReadResponse(responseDictionary);
                SamplePenetrationDepthProperty.ReadResponse(responseDictionary);
                SolventPenetrationDepthProperty.ReadResponse(responseDictionary);
                SampleAirGapProperty.ReadResponse(responseDictionary);
                FillStrokesProperty.ReadResponse(responseDictionary);
                ViscosityDelayProperty.ReadResponse(responseDictionary);
                PreInjDelayProperty.ReadResponse(responseDictionary);
                PostInjDelayProperty.ReadResponse(responseDictionary);
                AirPlugAfterSampleProperty.ReadResponse(responseDictionary);
                FillStrokesVolumeProperty.ReadResponse(responseDictionary);
                FillPlungerSpeedProperty.ReadResponse(responseDictionary);
                InjectPlungerSpeedProperty.ReadResponse(responseDictionary);
                // The order matches BuildReadRequest item for item, so a symbol added to one list
                // should be added to the other at the same place.
                ReadOptionalSymbolsResponse(responseDictionary);
                VolumeProperty.ReadResponse(responseDictionary);
                PositionProperty.ReadResponse(responseDictionary);
            }
        }

        /// <summary>
        /// Disposes the object
        /// </summary>
        public void Dispose()
        {

        }

        #endregion

        #region Utilities
        /// <summary>
        /// Creates and updates tray description symbol
        /// </summary>
        private void CreateTrayDescription(AutosamplerType samplerType)
        {
            var trayDescriptionDataType = m_DDK.CreateString(4096);
            var trayDescriptionSymbol = AutosamplerDevice.CreateStandardProperty(StandardPropertyID.SystemLayout, trayDescriptionDataType);
            // Audit is switched off for the layout symbol, which is set only once here and is not
            // read back from the instrument.
            trayDescriptionSymbol.AuditLevel = AuditLevel.Nothing;
            // Every type other than CP8400 gets the CP8410 layout. The string type created above
            // allows 4096 characters, so a longer layout would not fit this symbol.
            trayDescriptionSymbol.Update((samplerType == AutosamplerType.CP8400) ? TrayDescription.CP8400_TrayDescription : TrayDescription.CP8410_TrayDescription);
        }

        /// <summary>
        /// Creates additional symbols which are only applicable for specific autosampler or firmware version
        /// </summary>
        private void CreateOptionalSymbols()
        {
            // Syringe speed is created for every sampler type. Only the three tray symbols depend
            // on CP8410, and BuildOptionalSymbolsReadRequest and ReadOptionalSymbolsResponse apply
            // the same check before touching them.
            CreateSyringeSpeedProperty();

            if (m_IsCP8410)
            {
                CreateFindTrayOrientationCommand();
                CreateTrayPresentProperty();
                CreateTrayOrientationProperty();
            }
        }

        /// <summary>
        /// Creates Autosampler object and symbols
        /// </summary>
        private void CreateSymbols(ConfigurationDriverAutosampler autosamplerConfiguration)
        {
            //Create clean mode symbols class
            AutosamplerCleanModeSymbols = new AutosamplerCleanModeSymbols(m_DDK, AutosamplerDevice);

            //Create internal standard symbols class
            AutosamplerInternalStandardSymbols = new AutosamplerInternalStandardSymbols(m_DDK, AutosamplerDevice);

            //Create solvent plug symbols class
            AutosamplerSolventPlugSymbols = new AutosamplerSolventPlugSymbols(m_DDK, AutosamplerDevice);

            //now create symbols for autosampler object
            //All symbols must be created in a sequential manner to correctly setup their indices
            //in the String Table

            //Autosampler type
            CreateSamplerTypeProperty(autosamplerConfiguration.AutosamplerType);

            //Autosampler state symbols
            CreateSamplerStateProperty();

            //Syringe Volume
            CreateSyringeVolumeProperty();

            //Ready state symbol
            CreateReadyProperty();

            //Find Home command
            CreateFindHomeCommand();

            //Clear Fault command
            CreateClearFaultCommand();

            //Reset Plunger Count command
            CreateResetPlungerCountCommand();

            //Syringe strokes values
            CreatePlungerStrokesStruct();

            //Injection mode
            CreateInjectionModeProperty();

            //Needle sample penetration depth
            CreateSamplePenetrationDepthProperty();

            //Needle solvent penetration depth
            CreateSolventPenetrationDepthProperty();

            //Sample air gap
            CreateSampleAirGapProperty();

            //Number of fill cycles
            CreateFillStrokesProperty();

            //Viscosity delay
            CreateViscosityDelayProperty();

            //Delay before injection
            CreatePreInjDelayProperty();

            //Delay after injection
            CreatePostInjDelayProperty();

            //Air plug after sample
            CreateAirPlugAfterSampleProperty();

            //Volume per pulsation cycle
            CreateFillStrokesVolumeProperty();

            //Plunger speed when filling syringe
            CreateFillPlungerSpeedProperty();

            //Plunger speed when injecting
            CreateInjectPlungerSpeedProperty();

            //Finalize inject handler symbols
            CreateInjectHandler();

            //Needle Depth
            CreateNeedleDepthProperty();
        }

        /// <summary>
        /// Builds read request list for optional symbols (CP8410 only or a specific firmware version)
        /// </summary>
        /// <param name="parameters">List of parameters to read</param>
        private void BuildOptionalSymbolsReadRequest(List<ParameterToRead> parameters)
        {
            // NeedleDepthProperty is always created in CreateSymbols, so it is read here for every
            // sampler type, not only the optional ones.
            NeedleDepthProperty.BuildReadRequest(parameters);
            SyringeSpeed.BuildReadRequest(parameters);
            // The tray symbols are null for non-CP8410 samplers, so this check must match the one
            // in CreateOptionalSymbols.
            if (m_IsCP8410)
            {
                TrayPresentProperty.BuildReadRequest(parameters);
                TrayOrientationProperty.BuildReadRequest(parameters);
            }
        }

        /// <summary>
        /// Reads optional symbols from the response (CP8410 only or a specific firmware version)
        /// </summary>
        /// <param name="responseDictionary">Dictionary of paramers received by gateway</param>
        private void ReadOptionalSymbolsResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            NeedleDepthProperty.ReadResponse(responseDictionary);
            SyringeSpeed.ReadResponse(responseDictionary);
            // This must match the check in CreateOptionalSymbols, because the tray symbols are
            // null for non-CP8410 samplers.
            if (m_IsCP8410)
            {
                TrayPresentProperty.ReadResponse(responseDictionary);
                TrayOrientationProperty.ReadResponse(responseDictionary);
            }
        }

        /// <summary>
        /// Creates Inject handler symbols
        /// </summary>
        private void CreateInjectHandler()
        {
            // The position range depends on the sampler type: a CP8410 accepts positions 1 to 21,
            // any other type 0 to 99. The volume range is 0.1 to 100.0 with one decimal for both.
            var maxPosition = m_IsCP8410 ? 21 : 99;
            var volumeType = m_DDK.CreateDouble(0.1, 100.0, 1);
            var positionType = m_DDK.CreateInt(m_IsCP8410 ? 1 : 0, maxPosition);

            InjectHandler = AutosamplerDevice.CreateInjectHandler(volumeType, positionType);

            InjectHandler.VolumeProperty.DataType.Unit = i18n.MicroLiter;
            InjectHandler.VolumeProperty.Writeable = true;
            // Volume and position start at 1, which lies inside both position ranges (1 to 21 and
            // 0 to 99) and inside the volume range.
            InjectHandler.VolumeProperty.Update(1);

            InjectHandler.PositionProperty.Writeable = true;
            InjectHandler.PositionProperty.Update(1);

            // The inject handler's volume and position symbols are wrapped here so they take part
            // in the read request and response like the other properties. The wrapping must follow
            // CreateInjectHandler, which creates the underlying symbols.
            VolumeProperty = new DoubleProperty(InjectHandler.VolumeProperty, MethodParametersId.AutoSampler.RunVolume, MethodParametersId.AutoSampler.RunVolume, true);
            PositionProperty = new IntProperty(InjectHandler.PositionProperty, MethodParametersId.AutoSampler.RunVial, MethodParametersId.AutoSampler.RunVial, true);
        }

        /// <summary>
        /// Creates sampler type symbol
        /// </summary>
        private void CreateSamplerTypeProperty(AutosamplerType samplerType)
        {
            var dataType = m_DDK.CreateInt(0, int.MaxValue);
            // The type symbol is set once from the configuration and is never read from the
            // instrument, so it does not appear in the read lists.
            SamplerTypeProperty = new EnumProperty<AutosamplerType>(AutosamplerDevice.CreateProperty("SamplerType", i18n.SamplerTypeHelp, dataType));
            SamplerTypeProperty.InitializeNamedValues();
            SamplerTypeProperty.Value = samplerType;
        }

        /// <summary>
        /// Creates autosampler state symbol
        /// </summary>
        private void CreateSamplerStateProperty()
        {
            var dataType = m_DDK.CreateInt(0, int.MaxValue);
            // The state and fault symbols are read-only in Chromeleon: they take the numbers read
            // from the instrument, and together they decide the Ready value.
            SamplerStateProperty = new EnumProperty<AutosamplerStateEnumeration>(AutosamplerDevice.CreateProperty("SamplerState", i18n.SamplerStateHelp, dataType), StatusParametersId.AutoSampler.State, false);
            SamplerStateProperty.InitializeNamedValues();

            var faultDataType = m_DDK.CreateInt(0, int.MaxValue);
            SamplerFaultProperty = new EnumProperty<AutosamplerFaultState>(AutosamplerDevice.CreateProperty("SamplerFault", i18n.SamplerFaultHelp, faultDataType), StatusParametersId.AutoSampler.FaultStatus, false);
            SamplerFaultProperty.InitializeNamedValues();
        }

        /// <summary>
        /// Creates syringe volume symbol
        /// </summary>
        private void CreateSyringeVolumeProperty()
        {
            var dataType = m_DDK.CreateInt(0, int.MaxValue);
            SyringeVolumeProperty = new EnumProperty<SyringeVolume>(AutosamplerDevice.CreateProperty("SyringeVolume", i18n.SyringeVolumeHelp, dataType), ConfigurationParametersId.InstalledSyringeSize, false);
            // Only 5, 10 and 100 µL are accepted. Once the next lines are applied, the converter
            // maps these numbers to the SyringeVolume enum. The default of 10 is one of the legal
            // values.
            SyringeVolumeProperty.ChromeleonSymbol.DataType.LegalValues = new[] { 5, 10, 100 };
            SyringeVolumeProperty.EnumConverter = Converters.CreateSyringeVolumeConverter();
            SyringeVolumeProperty.ChromeleonSymbol.DataType.EnforceLegalValues = true;
            SyringeVolumeProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiter;
            SyringeVolumeProperty.ChromeleonSymbol.Writeable = true;
            SyringeVolumeProperty.ChromeleonSymbol.Update(10);
        }

        /// <summary>
        /// Creates autosampler Ready symbol
        /// </summary>
        private void CreateReadyProperty()
        {
            var readyDataType = m_DDK.CreateInt(0, int.MaxValue);
            ReadyProperty = AutosamplerDevice.CreateStandardProperty(StandardPropertyID.Ready, readyDataType);
            // Only 0 (NotReady) and 1 (Ready) are allowed, which matches the 0 or 1 written by
            // ReadSymbolsStatesResponse.
            ReadyProperty.DataType.AddNamedValue("NotReady", 0);
            ReadyProperty.DataType.AddNamedValue("Ready", 1);
            ReadyProperty.DataType.NamedValuesOnly = true;
        }

        /// <summary>
        /// Creates Find Home command symbol
        /// </summary>
        private void CreateFindHomeCommand()
        {
            FindHomeCommand = new SimpleCommand(AutosamplerDevice.CreateCommand("FindHome", i18n.FindHomeHelp), CommandId.FindHome);
        }

        /// <summary>
        /// Creates Clear Fault command symbol
        /// </summary>
        private void CreateClearFaultCommand()
        {
            ClearFaultCommand = new SimpleCommand(AutosamplerDevice.CreateCommand("ClearAutosamplerFault", i18n.ClearAutosamplerFaultHelp), CommandId.ClearAutoSamplerFault);
        }

        /// <summary>
        /// Creates Reset Plunger Count command symbol
        /// </summary>
        private void CreateResetPlungerCountCommand()
        {
            ResetPlungerCountCommand = new SimpleCommand(AutosamplerDevice.CreateCommand("ResetPlungerCount", i18n.ResetPlungerCountHelp), CommandId.ResetPlungerCount);
        }

        /// <summary>
        /// Creates Needle Depth symbol
        /// </summary>
        private void CreateNeedleDepthProperty()
        {
            // Depth is a percentage from 0 to 100, with a default of 90, matching the sample and
            // solvent penetration depths.
            var dataType = m_DDK.CreateInt(0, 100);
            NeedleDepthProperty = new IntProperty(AutosamplerDevice.CreateProperty("NeedleDepth", i18n.NeedleDepthHelp, dataType), ConfigurationParametersId.NeedleDepth, true);
            NeedleDepthProperty.ChromeleonSymbol.AuditLevel = AuditLevel.Important;
            NeedleDepthProperty.ChromeleonSymbol.Writeable = true;
            NeedleDepthProperty.ChromeleonSymbol.Update(90);
            NeedleDepthProperty.ChromeleonSymbol.DataType.Unit = i18n.Percent;
        }

        /// <summary>
        /// Creates syringe speed symbol
        /// </summary>
        private void CreateSyringeSpeedProperty()
        {
            // The range 1 to 30 cm/s has no decimals, and the default is the maximum, 30.
            var dataType = m_DDK.CreateDouble(1.0, 30.0, 0);
            SyringeSpeed = new DoubleProperty(AutosamplerDevice.CreateProperty("SyringeSpeed", i18n.SyringeSpeedHelp, dataType), ConfigurationParametersId.InjectorSpeed, true);
            SyringeSpeed.ChromeleonSymbol.AuditLevel = AuditLevel.Important;
            SyringeSpeed.ChromeleonSymbol.Writeable = true;
            SyringeSpeed.ChromeleonSymbol.Update(30.0);
            SyringeSpeed.ChromeleonSymbol.DataType.Unit = i18n.CentimeterPerSecond;
        }

        /// <summary>
        /// Creates syringe stroke values symbols
        /// </summary>
        private void CreatePlungerStrokesStruct()
        {
            var strokesDataType = m_DDK.CreateInt(0, 1000000);
            // The stroke count and its warning limit are read-only here. Both accept 0 to
            // 1,000,000, and the count can be reset only through ResetPlungerCountCommand.
            PlungerStrokesProperty = new IntProperty(AutosamplerDevice.CreateProperty("PlungerStrokesValue", i18n.PlungerStrokesHelp, strokesDataType), StatusParametersId.AutoSampler.PlungerStroke);

            var strokesWarningDataType = m_DDK.CreateInt(0, 1000000);
            PlungerStrokesWarningLimitProperty = new IntProperty(AutosamplerDevice.CreateProperty("PlungerStrokeUpperLimit", i18n.PlungerStrokesWarningLimitHelp, strokesWarningDataType), ConfigurationParametersId.PlungerStrokeLimit);
        }

        /// <summary>
        /// Creates injection mode symbols
        /// </summary>
        private void CreateInjectionModeProperty()
        {
            var dataType = m_DDK.CreateInt(0, int.MaxValue);
            InjectionModeProperty = new EnumProperty<InjectionMode>(AutosamplerDevice.CreateProperty("InjectionMode", i18n.InjectionModeHelp, dataType), MethodParametersId.AutoSampler.InjectionMode, true);
            InjectionModeProperty.InitializeNamedValues();
            InjectionModeProperty.ChromeleonSymbol.Writeable = true;
            // The enum value is written as an int, because the underlying symbol is an int.
            InjectionModeProperty.ChromeleonSymbol.Update((int)InjectionMode.Fast);
        }

        /// <summary>
        /// Creates sample penetration depth symbol
        /// </summary>
        private void CreateSamplePenetrationDepthProperty()
        {
            var dataType = m_DDK.CreateInt(0, 100);
            SamplePenetrationDepthProperty = new IntProperty(AutosamplerDevice.CreateProperty("SamplePenetrationDepth", i18n.SamplePenetrationDepthHelp, dataType), MethodParametersId.AutoSampler.SamplePenetrationDepth, true);
            SamplePenetrationDepthProperty.ChromeleonSymbol.Writeable = true;
            SamplePenetrationDepthProperty.ChromeleonSymbol.Update(90);
            SamplePenetrationDepthProperty.ChromeleonSymbol.DataType.Unit = i18n.Percent;
        }

        /// <summary>
        /// Creates solvent penetration depth symbol
        /// </summary>
        private void CreateSolventPenetrationDepthProperty()
        {
            var dataType = m_DDK.CreateInt(0, 100);
            SolventPenetrationDepthProperty = new IntProperty(AutosamplerDevice.CreateProperty("SolventPenetrationDepth", i18n.SolventPenetrationDepthHelp, dataType), MethodParametersId.AutoSampler.SolventPenetrationDepth, true);
            SolventPenetrationDepthProperty.ChromeleonSymbol.Writeable = true;
            SolventPenetrationDepthProperty.ChromeleonSymbol.Update(90);
            SolventPenetrationDepthProperty.ChromeleonSymbol.DataType.Unit = i18n.Percent;
        }

        /// <summary>
        /// Creates sample air gap symbol
        /// </summary>
        private void CreateSampleAirGapProperty()
        {
            // This is a boolean symbol wrapped as an int: 0 means Off and 1 means On. It starts
            // Off.
            SampleAirGapProperty = new IntProperty(AutosamplerDevice.CreateBooleanProperty("SampleAirGap", i18n.SampleAirGapHelp, "Off", "On"), MethodParametersId.AutoSampler.SampleAirGap, true);
            SampleAirGapProperty.ChromeleonSymbol.Writeable = true;
            SampleAirGapProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Creates fill strokes symbol
        /// </summary>
        private void CreateFillStrokesProperty()
        {
            // This allows 0 to 99 fill cycles. The default is 0, which means no pulsate filling.
            var dataType = m_DDK.CreateInt(0, 99);
            FillStrokesProperty = new IntProperty(AutosamplerDevice.CreateProperty("FillStrokes", i18n.FillStrokesHelp, dataType), MethodParametersId.AutoSampler.FillStrokes, true);
            FillStrokesProperty.ChromeleonSymbol.Writeable = true;
            FillStrokesProperty.ChromeleonSymbol.Update(0);
        }

        /// <summary>
        /// Creates viscosity delay symbol
        /// </summary>
        private void CreateViscosityDelayProperty()
        {
            // The viscosity delay is limited to 9.9 s, while the pre- and post-injection delays
            // allow up to 99.9 s.
            var dataType = m_DDK.CreateDouble(0.0, 9.9, 1);
            ViscosityDelayProperty = new DoubleProperty(AutosamplerDevice.CreateProperty("ViscosityDelay", i18n.ViscDelayHelp, dataType), MethodParametersId.AutoSampler.ViscosityDelay, true);
            ViscosityDelayProperty.ChromeleonSymbol.Writeable = true;
            ViscosityDelayProperty.ChromeleonSymbol.Update(0.0);
            ViscosityDelayProperty.ChromeleonSymbol.DataType.Unit = i18n.Seconds;
        }

        /// <summary>
        /// Creates preinjection delay symbol
        /// </summary>
        private void CreatePreInjDelayProperty()
        {
            var dataType = m_DDK.CreateDouble(0.0, 99.9, 1);
            PreInjDelayProperty = new DoubleProperty(AutosamplerDevice.CreateProperty("PreInjDelay", i18n.PreInjDelayHelp, dataType), MethodParametersId.AutoSampler.PreInjectionDelay, true);
            PreInjDelayProperty.ChromeleonSymbol.Writeable = true;
            PreInjDelayProperty.ChromeleonSymbol.Update(0.0);
            PreInjDelayProperty.ChromeleonSymbol.DataType.Unit = i18n.Seconds;
        }

        /// <summary>
        /// Creates postinjection delay symbol
        /// </summary>
        private void CreatePostInjDelayProperty()
        {
            var dataType = m_DDK.CreateDouble(0.0, 99.9, 1);
            PostInjDelayProperty = new DoubleProperty(AutosamplerDevice.CreateProperty("PostInjDelay", i18n.PostInjDelayHelp, dataType), MethodParametersId.AutoSampler.PostInjectionDelay, true);
            PostInjDelayProperty.ChromeleonSymbol.Writeable = true;
            PostInjDelayProperty.ChromeleonSymbol.Update(0.0);
            PostInjDelayProperty.ChromeleonSymbol.DataType.Unit = i18n.Seconds;
        }

        /// <summary>
        /// Creates Find GC Tray Coordinates Command symbol
        /// </summary>
        private void CreateFindTrayOrientationCommand()
        {
            FindTrayOrientationCommand = new SimpleCommand(AutosamplerDevice.CreateCommand("FindTrayOrientation", i18n.FindTrayOrientationHelp), CommandId.FindTrayOrientation);
        }

        /// <summary>
        /// Creates symbol indicating whether the GC Tray is present or not at the moment
        /// </summary>
        private void CreateTrayPresentProperty()
        {
            TrayPresentProperty = new IntProperty(AutosamplerDevice.CreateBooleanProperty("TrayPresent", i18n.TrayPresentHelp, "No", "Yes"), StatusParametersId.AutoSampler.TrayPresent);
        }

        /// <summary>
        /// Creates symbol indicating whether the present GC Tray is positioned to use 21 or 15 vials
        /// </summary>
        private void CreateTrayOrientationProperty()
        {
            var dataType = m_DDK.CreateInt(0, int.MaxValue);
            TrayOrientationProperty = new EnumProperty<AutosamplerTrayOrientation>(AutosamplerDevice.CreateProperty("TrayOrientation", i18n.TrayOrientationHelp, dataType), StatusParametersId.AutoSampler.TrayOrientation, false);
            // The orientation names list vial ranges instead of enum names. Only these five values
            // are accepted, so any new AutosamplerTrayOrientation member needs a named value here,
            // or it cannot be stored.
            TrayOrientationProperty.ChromeleonSymbol.DataType.AddNamedValue("11to16", (int)AutosamplerTrayOrientation.TrayVialForStandOnSyringeRack);
            TrayOrientationProperty.ChromeleonSymbol.DataType.AddNamedValue("1to10", (int)AutosamplerTrayOrientation.TrayVialForOperation);
            TrayOrientationProperty.ChromeleonSymbol.DataType.AddNamedValue("17to21", (int)AutosamplerTrayOrientation.TrayVialForPreScanOfSampleRack);
            TrayOrientationProperty.ChromeleonSymbol.DataType.AddNamedValue("Unknown", (int)AutosamplerTrayOrientation.Unknown);
            TrayOrientationProperty.ChromeleonSymbol.DataType.AddNamedValue("0to99", (int)AutosamplerTrayOrientation.Tray99VialForOperation);
            TrayOrientationProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
        }

        /// <summary>
        /// Creates air plug after sample symbol
        /// </summary>
        private void CreateAirPlugAfterSampleProperty()
        {
            var dataType = m_DDK.CreateDouble(0.0, 100.0, 1);
            AirPlugAfterSampleProperty = new DoubleProperty(AutosamplerDevice.CreateProperty("AirPlugAfterSample", i18n.AirPlugAfterSampleHelp, dataType), MethodParametersId.AutoSampler.SampleAirPlugVolume, true);
            AirPlugAfterSampleProperty.ChromeleonSymbol.Writeable = true;
            AirPlugAfterSampleProperty.ChromeleonSymbol.Update(1.0);
            AirPlugAfterSampleProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiter;
        }

        /// <summary>
        /// Creates sample volume per fill stroke symbol
        /// </summary>
        private void CreateFillStrokesVolumeProperty()
        {
            var dataType = m_DDK.CreateDouble(0.0, 100.0, 1);
            FillStrokesVolumeProperty = new DoubleProperty(AutosamplerDevice.CreateProperty("FillStrokesVolume", i18n.FillStrokesVolumeHelp, dataType), MethodParametersId.AutoSampler.FillVolume, true);
            FillStrokesVolumeProperty.ChromeleonSymbol.Writeable = true;
            FillStrokesVolumeProperty.ChromeleonSymbol.Update(5.0);
            FillStrokesVolumeProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiter;
        }

        /// <summary>
        /// Creates fill syringe speed symbol
        /// </summary>
        private void CreateFillPlungerSpeedProperty()
        {
            // The fill speed range is 0.1 to 100 µL/s, with a default of 5. The inject speed below
            // uses the same range, with a default of 50.
            var dataType = m_DDK.CreateDouble(0.1, 100.0, 1);
            FillPlungerSpeedProperty = new DoubleProperty(AutosamplerDevice.CreateProperty("FillPlungerSpeed", i18n.FillPlungerSpeedHelp, dataType), MethodParametersId.AutoSampler.PlungerSpeedDuringFill, true);
            FillPlungerSpeedProperty.ChromeleonSymbol.Writeable = true;
            FillPlungerSpeedProperty.ChromeleonSymbol.Update(5.0);
            FillPlungerSpeedProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiterPerSeconds;
        }

        /// <summary>
        /// Creates inject syringe speed symbol
        /// </summary>
        private void CreateInjectPlungerSpeedProperty()
        {
            var dataType = m_DDK.CreateDouble(0.1, 100.0, 1);
            InjectPlungerSpeedProperty = new DoubleProperty(AutosamplerDevice.CreateProperty("InjectPlungerSpeed", i18n.InjectPlungerSpeedHelp, dataType), MethodParametersId.AutoSampler.PlungerSpeedDuringInjection, true);
            InjectPlungerSpeedProperty.ChromeleonSymbol.Writeable = true;
            InjectPlungerSpeedProperty.ChromeleonSymbol.Update(50.0);
            InjectPlungerSpeedProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiterPerSeconds;
        }

        /// <summary>
        /// Builds sampler State read request
        /// </summary>
        /// <param name="parameters">List of symbols to read</param>
        private void BuildSymbolsStatesReadRequest(List<ParameterToRead> parameters)
        {
            SamplerFaultProperty.BuildReadRequest(parameters);
            SamplerStateProperty.BuildReadRequest(parameters);
        }

        /// <summary>
        /// Reads response for sampler state symbols
        /// </summary>
        /// <param name="responseDictionary">Dictionary of received parameters and states</param>
        private void ReadSymbolsStatesResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            // Both fault and state must be read before the ready value is computed below, because
            // that value combines the two freshly read values.
            SamplerFaultProperty.ReadResponse(responseDictionary);
            SamplerStateProperty.ReadResponse(responseDictionary);
            // Ready is derived, never read directly: it is 1 only when the state is IdleReady and
            // the fault is NoFault, otherwise 0. For example, a state of IdleReady with any fault
            // gives 0, so Chromeleon sees the sampler as not ready until the fault is cleared.
            var isReady = (SamplerStateProperty.Value == AutosamplerStateEnumeration.IdleReady && SamplerFaultProperty.Value == AutosamplerFaultState.NoFault) ? 1 : 0;
            ReadyProperty.Update(isReady);
        }
        #endregion
    }
}
