/*
 * Fixed string names are gathered in two static classes: two send/receive names and a long list of
 * property, state and action names. Every member is a const string, so the compiler copies each
 * value into any code that uses it. Changing a value therefore needs that code rebuilt. The values
 * can also serve as switch case labels or attribute arguments. Code that refers to a name through
 * these constants shares its exact spelling, and SymbolHelper.Path can join several of them into a
 * dotted path.
 */
using Dionex.Chromeleon.Symbols;

namespace RALVORA.Common
{
    /// <summary>
    /// Each value here spells exactly its constant's own name.
    /// </summary>
    public static class SendReceiveConstants
    {
        public const string RetrieveConfiguration = "RetrieveConfiguration";
        public const string SendConfiguration = "SendConfiguration";
    }

    /// <summary>
    /// Most constants hold the member name with the Name suffix dropped, e.g. OvenStateName is
    /// "OvenState". A few differ, as noted where they appear, and callers get the value, never the
    /// constant's name.
    /// </summary>
    public static class SymbolConstants
    {
        /// <summary>
        /// The value equals the name of the SimulationConfiguration property of
        /// ConfigurationDriverGeneral, but nothing in the code ties the two, so renaming either
        /// leaves the other unchanged.
        /// </summary>
        public const string SimulationConfigurationName = "SimulationConfiguration";
        /// <summary>
        /// Spelled "ElapsedRunTime" with a capital T, while TotalRuntimeName below is
        /// "TotalRuntime". Under an ordinal, case-sensitive comparison these casings do not match,
        /// so the value must be copied exactly.
        /// </summary>
        public const string ElapsedRuntimeName = "ElapsedRunTime";
        public const string EndStabilizationName = "EndStabilization";
        public const string FaultStateName = "FaultState";
        /// <summary>
        /// Like PressureUnitName, this value matches a property name of ConfigurationDriverGeneral.
        /// </summary>
        public const string FirmwareVersionName = "FirmwareVersion";
        public const string OvenStateName = "OvenState";
        public const string PressureUnitName = "PressureUnit";
        public const string ReadyInClosedContactName = "ReadyInClosedContact";
        public const string RunStateName = "RunState";
        public const string SimulationModeName = "SimulationMode";
        public const string StabilizationTimeName = "StabilizationTime";
        public const string RemainingName = "Remaining";
        public const string StandbyTemperatureName = "StandbyTemperature";
        public const string StandbyTimeoutName = "StandbyTimeout";
        public const string TempCtrlName = "TempCtrl";
        /// <summary>
        /// The two external event names differ only in their final digit, 1 or 2, and each is a
        /// separate constant rather than being built from a number.
        /// </summary>
        public const string ExternalEvent1Name = "ExternalEvent1";
        public const string ExternalEvent2Name = "ExternalEvent2";
        public const string TemperatureName = "Temperature";
        public const string TotalRuntimeName = "TotalRuntime";
        public const string CoolantEnableName = "CoolantEnable";
        public const string StartCoolantAtName = "StartCoolantAt";
        public const string CoolantTimeoutName = "CoolantTimeout";
        public const string CarrierGasName = "CarrierGas";
        public const string ColumnModeName = "ColumnMode";
        public const string InsideDiameterName = "InsideDiameter";
        public const string LengthName = "Length";
        public const string AutozeroName = "Autozero";
        public const string ClearAutozeroName = "ClearAutozero";
        public const string IgniteFlameName = "IgniteFlame";
        public const string ElectronicsName = "Electronics";
        public const string DetectorRangeName = "DetectorRange";
        /// <summary>
        /// The value is "AirFlow" with a capital F, unlike the constant's own Airflow spelling. A
        /// string built by hand from the constant name would not match it.
        /// </summary>
        public const string AirflowName = "AirFlow";
        public const string HydrogenFlowName = "HydrogenFlow";
        public const string MakeupFlowName = "MakeupFlow";
        public const string ReferenceFlowName = "ReferenceFlow";
        public const string MakeupGasTypeName = "MakeupGasType";
        public const string EFCStateName = "EFCState";
        public const string TimeConstantName = "TimeConstant";
        public const string SignalLevelName = "SignalLevel";
        public const string EFCTypeName = "EFCType";
        public const string DetectorTypeName = "DetectorType";
        public const string DetectorStateName = "DetectorState";
        public const string DataCollectionRateName = "DataCollectionRate";
        public const string AnalogOutputName = "AnalogOutput";
        public const string AttenuationName = "Attenuation";
        public const string DetectorFaultName = "DetectorFault";
        public const string InjectorStateName = "InjectorState";
        public const string InjectorFaultName = "InjectorFault";
        public const string InjectorTypeName = "InjectorType";
        public const string PressureReadyName = "PressureReady";
        public const string SplitlessVentFlowName = "SplitlessVentFlow";
        public const string GasSaverFlowName = "GasSaverFlow";
        public const string GasSaverTimeoutName = "GasSaverTimeout";
        public const string SplitEnableName = "SplitEnable";
        public const string SplitRatioName = "SplitRatio";
        public const string ControlModeName = "ControlMode";
        /// <summary>
        /// Pressure is a bare word. Combined with a parent through SymbolHelper.Path, e.g.
        /// Path("Injector", PressureName), it becomes "Injector.Pressure".
        /// </summary>
        public const string PressureName = "Pressure";
        public const string ColumnFlowName = "ColumnFlow";
        public const string LinearVelocityName = "LinearVelocity";
        public const string TotalFlowName = "TotalFlow";
        public const string PulsePressureEnableName = "PulsePressureEnable";
        public const string PulsePressureName = "PulsePressure";
        /// <summary>
        /// Breaks the suffix rule: the constant is PulsePressureDurationName but its value is the
        /// shorter "PulseDuration".
        /// </summary>
        public const string PulsePressureDurationName = "PulseDuration";
        public const string FlowReadyName = "FlowReady";
        /// <summary>
        /// These names use the word Sampler, e.g. "SamplerType" and "SamplerFault", while
        /// ClearAutosamplerFaultName below spells out Autosampler. The strings are not
        /// interchangeable.
        /// </summary>
        public const string SamplerTypeName = "SamplerType";
        public const string SamplerFaultName = "SamplerFault";
        public const string SamplerStateName = "SamplerState";
        public const string FindHomeName = "FindHome";
        public const string ResetPlungerCountName = "ResetPlungerCount";
        public const string ClearAutosamplerFaultName = "ClearAutosamplerFault";
        public const string SyringeVolumeName = "SyringeVolume";
        public const string NeedleDepthName = "NeedleDepth";
        public const string SyringeSpeedName = "SyringeSpeed";
        public const string PlungerStrokesValueName = "PlungerStrokesValue";
        public const string PlungerStrokeUpperLimitName = "PlungerStrokeUpperLimit";
        public const string InjectionModeName = "InjectionMode";
        public const string SamplePenetrationDepthName = "SamplePenetrationDepth";
        public const string SolventPenetrationDepthName = "SolventPenetrationDepth";
        public const string PreInjSolventFlushName = "PreInjSolventFlush";
        public const string PostInjSolventFlushName = "PostInjSolventFlush";
        public const string PreInjSampleFlushName = "PreInjSampleFlush";
        public const string CleanSolventVialName = "CleanSolventVial";
        public const string DefaultCleanVialName = "DefaultCleanVial";
        public const string DefaultCleanVolumeName = "DefaultCleanVolume";
        public const string DefaultCleanDrawupSpeedName = "DefaultCleanDrawupSpeed";
        public const string DefaultCleanStrokesName = "DefaultCleanStrokes";
        public const string IntStdEnableName = "IntStdEnable";
        public const string IntStdVolumeName = "IntStdVolume";
        public const string IntStdDrawupSpeedName = "IntStdDrawupSpeed";
        public const string IntStdVialName = "IntStdVial";
        public const string IntStdPauseTimeName = "IntStdPauseTime";
        public const string IntStdAirGapName = "IntStdAirGap";
        public const string SampleAirGapName = "SampleAirGap";
        public const string AirPlugAfterSampleName = "AirPlugAfterSample";
        public const string FillStrokesVolumeName = "FillStrokesVolume";
        public const string FillStrokesName = "FillStrokes";
        public const string ViscosityDelayName = "ViscosityDelay";
        public const string PreInjDelayName = "PreInjDelay";
        public const string PostInjDelayName = "PostInjDelay";
        public const string FillPlungerSpeedName = "FillPlungerSpeed";
        public const string InjectPlungerSpeedName = "InjectPlungerSpeed";
        public const string SolventPlugVialName = "SolventPlugVial";
        public const string SolventPlugVolumeName = "SolventPlugVolume";
        public const string SolventDrawupSpeedName = "SolventDrawupSpeed";
        public const string SolventPauseTimeName = "SolventPauseTime";
        public const string SolventAirGapName = "SolventAirGap";
        public const string TrayPresentName = "TrayPresent";
        public const string TrayOrientationName = "TrayOrientation";
        public const string FindTrayOrientationName = "FindTrayOrientation";
        /// <summary>
        /// Abbreviated values: AcquisitionOnName is "AcqOn" and AcquisitionOffName is "AcqOff", so
        /// the full word never appears in the string.
        /// </summary>
        public const string AcquisitionOnName = "AcqOn";
        public const string AcquisitionOffName = "AcqOff";
        /// <summary>
        /// The value is "Inject", without the Command part of the constant name.
        /// </summary>
        public const string InjectCommandName = "Inject";
        /// <summary>
        /// Nominal, Volume and Position carry no prefix of their own. SymbolHelper.Path can place
        /// them under a parent, e.g. Path("Sampler", VolumeName) gives "Sampler.Volume".
        /// </summary>
        public const string NominalName = "Nominal";
        public const string VolumeName = "Volume";
        public const string PositionName = "Position";
        public const string DisconnectName = "Disconnect";
        public const string ConnectedName = "Connected";
        public const string BridgeSignalName = "BridgeSignal";
        public const string BridgeBalanceName = "BridgeBalance";
        /// <summary>
        /// FilamentTemperatureLimit extends FilamentTemperature, so a search by the prefix
        /// "FilamentTemperature" matches both names.
        /// </summary>
        public const string FilamentCurrentName = "FilamentCurrent";
        public const string FilamentTemperatureName = "FilamentTemperature";
        public const string FilamentTemperatureLimitName = "FilamentTemperatureLimit";
        /// <summary>
        /// Adding a constant anywhere in the class changes no existing value, since each holds its
        /// own literal rather than an ordinal.
        /// </summary>
        public const string PolarityName = "Polarity";
    }
}
