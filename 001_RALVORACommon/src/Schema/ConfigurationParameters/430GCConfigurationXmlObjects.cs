namespace RALVORA.Common.Schema.ConfigurationParameters {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Configuration : MELVIDOR.GC.Serialization.IConfiguration<ConfigurationDriver> {
        private MELVIDOR.GC.Serialization.ConfigurationSerializer<Configuration, ConfigurationDriver> m_ConfigurationSerializer;

        private ConfigurationDriver driverField;

        public Configuration()
        {
            Driver = new ConfigurationDriver();

            m_ConfigurationSerializer = new MELVIDOR.GC.Serialization.ConfigurationSerializer
                <Configuration, ConfigurationDriver>();
            // General
            this.Driver.General = new ConfigurationDriverGeneral();
            this.Driver.General.DeviceName = "430GC";
            this.Driver.General.IPAddress = string.Empty;
            this.Driver.General.DataTCPPort = 3900;
            this.Driver.General.FirmwareVersion = 0;
            this.Driver.General.Simulation = false;
            this.Driver.General.PressureUnit = PressureUnit.psi;
            // Autosampler
            this.Driver.Autosampler = new ConfigurationDriverAutosampler();
            this.Driver.Autosampler.Name = "Sampler";
            // Injector
            this.Driver.Injector = new ConfigurationDriverInjector();
            this.Driver.Injector.Name = "Injector";
            this.Driver.Injector.TemperatureLimit = 450;
            // Column Oven
            this.Driver.ColumnOven = new ConfigurationDriverColumnOven();
            this.Driver.ColumnOven.Name = "Column";
            this.Driver.ColumnOven.TemperatureLimit = 450;
            this.Driver.ColumnOven.Configured = false;
            // Detector
            this.Driver.Detector = new ConfigurationDriverDetector();
            this.Driver.Detector.Name = "Detector";
            this.Driver.Detector.TemperatureLimit = 450;
            // Miscellaneous
            this.Driver.Miscellaneous = new ConfigurationDriverMiscellaneous();
            this.Driver.Miscellaneous.Configured = false;

            m_ConfigurationSerializer.Init(this);
        }

        public static bool CompareConfiguration(Configuration savedConfiguration,
            Configuration GCConfiguration, out string errorMessage, out string notLocalizableErrorMessage)
        {
            bool isValid = true;

            //Compare General Configuration.
            isValid &= CompareGeneral(savedConfiguration.Driver.General, GCConfiguration.Driver.General);

            //Compare Autosampler Configuration
            isValid &= CompareAutosampler(savedConfiguration.Driver.Autosampler, GCConfiguration.Driver.Autosampler);

            //Compare Injector Configuration.
            isValid &= CompareInjector(savedConfiguration.Driver.Injector, GCConfiguration.Driver.Injector);

            //Compare Column Configuration.
            isValid &= CompareColumnOven(savedConfiguration.Driver.ColumnOven, GCConfiguration.Driver.ColumnOven);

            //Compare Detector Configuration.
            isValid &= CompareDetector(savedConfiguration.Driver.Detector, GCConfiguration.Driver.Detector);

            //Compare Miscellaneous Configuration.
            isValid &= CompareMiscellaneous(savedConfiguration.Driver.Miscellaneous, GCConfiguration.Driver.Miscellaneous);

            errorMessage = isValid ? string.Empty :
                string.Format(System.Globalization.CultureInfo.CurrentCulture, RALVORA.Common.i18n.i18n.ConfigurationMismatchForDeviceX,
                 savedConfiguration.Driver.General.DeviceName);
            notLocalizableErrorMessage = isValid ? string.Empty :
               string.Format(System.Globalization.CultureInfo.InvariantCulture, RALVORA.Common.i18n.AuditMessageResources.ConfigurationMismatchForDeviceX,
                 savedConfiguration.Driver.General.DeviceName); ;

            return isValid;
        }

        public string SerializeToChromeleonConfiguration()
        {
            return m_ConfigurationSerializer.SerializeToChromeleonConfiguration(this);

        }

        public void DeserializeFromChromeleonConfiguration(string serializedConfiguration)
        {
            m_ConfigurationSerializer.DeserializeFromChromeleonConfiguration(serializedConfiguration, this);
        }

        public void Deserialize(string serializedConfiguration)
        {
            m_ConfigurationSerializer.Deserialize(serializedConfiguration, this); 
        }

        public bool IsInstrumentSupported(out string localizableError, out string notLocalizableError)
        {
            localizableError = string.Empty;
            notLocalizableError = string.Empty;

            if (this.Driver.General.FirmwareVersion < 6.18)
            {
                localizableError = string.Format(System.Globalization.CultureInfo.CurrentCulture, RALVORA.Common.i18n.i18n.FirmwareVersionNotSupported, this.Driver.General.FirmwareVersion);
                notLocalizableError = string.Format(System.Globalization.CultureInfo.InvariantCulture, RALVORA.Common.i18n.AuditMessageResources.FirmwareVersionNotSupported, this.Driver.General.FirmwareVersion);
                return false;
            }

            return true;
        }

        private static bool CompareGeneral(ConfigurationDriverGeneral generalSavedConfiguration, ConfigurationDriverGeneral generalGCConfiguration)
        {
            //Compare Devicename, IPAddress, DataTCPPort, FirmwareVersion & Simulation 
            //are done in the driver. So, no need to compare them here.
            //Compare only PressureUnit here.
            return generalSavedConfiguration.PressureUnit == generalGCConfiguration.PressureUnit;
        }

         private static bool CompareAutosampler(ConfigurationDriverAutosampler autosamplerSavedConfiguration, ConfigurationDriverAutosampler autosamplerGCConfiguration)
        {
             bool isValid = true;
             if (autosamplerSavedConfiguration.AutosamplerType != AutosamplerType.None)
             {
                 isValid &= (autosamplerSavedConfiguration.AutosamplerType == autosamplerGCConfiguration.AutosamplerType);
             }
             return isValid;
        }

        private static bool CompareInjector(ConfigurationDriverInjector injectorSavedConfiguration, ConfigurationDriverInjector injectorGCConfiguration)
        {
            bool isValid = true;
            isValid &= (injectorSavedConfiguration.Type == injectorGCConfiguration.Type);
            isValid &= (injectorSavedConfiguration.TemperatureLimit == injectorGCConfiguration.TemperatureLimit);
            isValid &= (injectorSavedConfiguration.EFCType == injectorGCConfiguration.EFCType);
            isValid &= (injectorSavedConfiguration.OutletPressure == injectorGCConfiguration.OutletPressure);
            return isValid;
        }

        private static bool CompareColumnOven(ConfigurationDriverColumnOven columnSavedConfiguration, ConfigurationDriverColumnOven columnGCConfiguration)
        {
            bool isValid = true;
            isValid &= (columnSavedConfiguration.CarrierGas == columnGCConfiguration.CarrierGas);
            isValid &= (columnSavedConfiguration.TemperatureLimit == columnGCConfiguration.TemperatureLimit);
            isValid &= (columnSavedConfiguration.Mode == columnGCConfiguration.Mode);
            return isValid;
        }

        private static bool CompareDetector(ConfigurationDriverDetector detectorSavedConfiguration, ConfigurationDriverDetector detector)
        {
            bool isValid = true;
            if (detectorSavedConfiguration.Type != DetectorType.None)
            {
                isValid &= (detectorSavedConfiguration.Type == detector.Type);
                isValid &= (detectorSavedConfiguration.TemperatureLimit == detector.TemperatureLimit);
                isValid &= (detectorSavedConfiguration.EFCType == detector.EFCType);
                isValid &= (detectorSavedConfiguration.MakeupGas == detector.MakeupGas);
                isValid &= (detectorSavedConfiguration.AnalogOut == detector.AnalogOut);
            }
            return isValid;
        }

        private static bool CompareMiscellaneous(ConfigurationDriverMiscellaneous miscellaneousSavedConfiguration, ConfigurationDriverMiscellaneous miscellaneous)
        {
            return miscellaneousSavedConfiguration.ExternalEvents == miscellaneous.ExternalEvents;
        }

        /// <remarks/>
        public ConfigurationDriver Driver {
            get {
                return this.driverField;
            }
            set {
                this.driverField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ConfigurationDriver {
        
        private ConfigurationDriverGeneral generalField;
        
        private ConfigurationDriverAutosampler autosamplerField;

        private ConfigurationDriverInjector injectorField;
        
        private ConfigurationDriverColumnOven columnOvenField;
        
        private ConfigurationDriverDetector detectorField;
        
        private ConfigurationDriverMiscellaneous miscellaneousField;

        private DiagnosticChannel[] diagnosticChannelsField;
        
        /// <remarks/>
        public ConfigurationDriverGeneral General {
            get {
                return this.generalField;
            }
            set {
                this.generalField = value;
            }
        }
        
        /// <remarks/>
        public ConfigurationDriverAutosampler Autosampler {
            get {
                return this.autosamplerField;
            }
            set {
                this.autosamplerField = value;
            }
        }

        /// <remarks/>
        public ConfigurationDriverInjector Injector {
            get {
                return this.injectorField;
            }
            set {
                this.injectorField = value;
            }
        }
        
        /// <remarks/>
        public ConfigurationDriverColumnOven ColumnOven {
            get {
                return this.columnOvenField;
            }
            set {
                this.columnOvenField = value;
            }
        }
        
        /// <remarks/>
        public ConfigurationDriverDetector Detector {
            get {
                return this.detectorField;
            }
            set {
                this.detectorField = value;
            }
        }
        
        /// <remarks/>
        public ConfigurationDriverMiscellaneous Miscellaneous {
            get {
                return this.miscellaneousField;
            }
            set {
                this.miscellaneousField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DiagnosticChannels")]
        public DiagnosticChannel[] DiagnosticChannels
        {
            get
            {
                return this.diagnosticChannelsField;
            }
            set
            {
                this.diagnosticChannelsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ConfigurationDriverGeneral {
        
        private string deviceNameField;

        private string iPAddressField;

        private int dataTCPPortField;

        private bool simulationField;

        private SimulationConfiguration simulationConfigurationField;

        private double firmwareVersionField;
        
        private PressureUnit pressureUnitField;

        public ConfigurationDriverGeneral()
        {
            this.deviceNameField = "430GC";
            this.iPAddressField = "";
            this.dataTCPPortField = 3900;
            this.simulationField = false;
            this.simulationConfigurationField = SimulationConfiguration.SSLFID;
            this.firmwareVersionField = 0;
            this.pressureUnitField = PressureUnit.psi;
        }

        /// <remarks/>
        public string DeviceName {
            get {
                return this.deviceNameField;
            }
            set {
                this.deviceNameField = value;
            }
        }
        
        /// <remarks/>
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        /// <remarks/>
        public int DataTCPPort {
            get {
                return this.dataTCPPortField;
            }
            set {
                this.dataTCPPortField = value;
            }
        }
        
        /// <remarks/>
        public bool Simulation {
            get {
                return this.simulationField;
            }
            set {
                this.simulationField = value;
            }
        }

        /// <remarks/>
        public SimulationConfiguration SimulationConfiguration {
            get {
                return this.simulationConfigurationField;
            }
            set {
                this.simulationConfigurationField = value;
            }
        }

        /// <remarks/>
        public double FirmwareVersion {
            get {
                return this.firmwareVersionField;
            }
            set {
                this.firmwareVersionField = value;
            }
        }
        
        /// <remarks/>
        public PressureUnit PressureUnit {
            get {
                return this.pressureUnitField;
            }
            set {
                this.pressureUnitField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DiagnosticChannel
    {
        
        private bool enabledField;
        
        private DiagnosticChannelType typeField;
        
        private string nameField;

        public DiagnosticChannel()
        {
            this.nameField = "";
        }

        /// <remarks/>
        public bool Enabled
        {
            get
            {
                return this.enabledField;
            }
            set
            {
                this.enabledField = value;
            }
        }
        
        /// <remarks/>
        public DiagnosticChannelType Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ConfigurationDriverAutosampler {
        
        private string nameField;
        
        private AutosamplerType autosamplerTypeField;
        
        public ConfigurationDriverAutosampler() {
            this.nameField = "Sampler";
            this.autosamplerTypeField = AutosamplerType.None;
        }

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public AutosamplerType AutosamplerType {
            get {
                return this.autosamplerTypeField;
            }
            set {
                this.autosamplerTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ConfigurationDriverInjector {
        
        private string nameField;
        
        private InjectorType typeField;
        
        private int temperatureLimitField;

        private double eFCFlowLimitField;
        
        private InjectorEFCType eFCTypeField;
        
        private OutletPressure outletPressureField;
        
        public ConfigurationDriverInjector() {
            this.nameField = "Injector";
            this.typeField = InjectorType.None;
            this.eFCTypeField = InjectorEFCType.None;
        }

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public InjectorType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public int TemperatureLimit {
            get {
                return this.temperatureLimitField;
            }
            set {
                this.temperatureLimitField = value;
            }
        }

        /// <remarks/>
        public double EFCFlowLimit
        {
            get
            {
                return this.eFCFlowLimitField;
            }
            set
            {
                this.eFCFlowLimitField = value;
            }
        }

        /// <remarks/>
        public InjectorEFCType EFCType {
            get {
                return this.eFCTypeField;
            }
            set {
                this.eFCTypeField = value;
            }
        }
        
        /// <remarks/>
        public OutletPressure OutletPressure {
            get {
                return this.outletPressureField;
            }
            set {
                this.outletPressureField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ConfigurationDriverColumnOven {

        private bool configuredField;
        
        private string nameField;
        
        private int temperatureLimitField;
        
        private ColumnModeType modeField;
        
        private CarrierGasType carrierGasField;
        
        public ConfigurationDriverColumnOven() {
            this.nameField = "Column";
        }

        /// <remarks/>
        public bool Configured
        {
            get
            {
                return this.configuredField;
            }
            set
            {
                this.configuredField = value;
            }
        }

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int TemperatureLimit {
            get {
                return this.temperatureLimitField;
            }
            set {
                this.temperatureLimitField = value;
            }
        }
        
        /// <remarks/>
        public ColumnModeType Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        public CarrierGasType CarrierGas {
            get {
                return this.carrierGasField;
            }
            set {
                this.carrierGasField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ConfigurationDriverDetector {
        
        private string nameField;
        
        private DetectorType typeField;
        
        private int temperatureLimitField;

        private bool analogOutField;

        private DetectorEFCType eFCTypeField;
        
        private MakeupGasType makeupGasField;
        
        private string unitField;
        
        private double factorField;
        
        private int offsetField;
        
        public ConfigurationDriverDetector() {
            this.nameField = "Detector";
            this.typeField = DetectorType.None;
            this.eFCTypeField = DetectorEFCType.None;
            this.unitField = "µV";
            this.factorField = 1;
            this.offsetField = 0;
        }

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public DetectorType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public int TemperatureLimit {
            get {
                return this.temperatureLimitField;
            }
            set {
                this.temperatureLimitField = value;
            }
        }
        
        /// <remarks/>
        public bool AnalogOut {
            get {
                return this.analogOutField;
            }
            set {
                this.analogOutField = value;
            }
        }
        
        /// <remarks/>
        public DetectorEFCType EFCType {
            get {
                return this.eFCTypeField;
            }
            set {
                this.eFCTypeField = value;
            }
        }
        
        /// <remarks/>
        public MakeupGasType MakeupGas {
            get {
                return this.makeupGasField;
            }
            set {
                this.makeupGasField = value;
            }
        }
        
        /// <remarks/>
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        /// <remarks/>
        public double Factor {
            get {
                return this.factorField;
            }
            set {
                this.factorField = value;
            }
        }
        
        /// <remarks/>
        public int Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ConfigurationDriverMiscellaneous
    {
        
        private bool configuredField;
        
        private bool externalEventsField;
        
        /// <remarks/>
        public bool Configured
        {
            get
            {
                return this.configuredField;
            }
            set
            {
                this.configuredField = value;
            }
        }
        
        /// <remarks/>
        public bool ExternalEvents
        {
            get
            {
                return this.externalEventsField;
            }
            set
            {
                this.externalEventsField = value;
            }
        }
    }
}
