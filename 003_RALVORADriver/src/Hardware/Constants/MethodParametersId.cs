/*
 * Holds the numeric IDs of method-level instrument parameters, grouped by component in nested
 * static classes. They are plain int constants, so the compiler cannot catch an ID taken from the
 * wrong class; use the class of the component being programmed. Names repeat with different
 * values. ControlMode is 189 under ColumnPneumatics here but 257 in
 * StatusParametersId.ColumnPneumatics. InitialHoldTime is 16 at the top level but 53 under
 * ColumnPneumatics.
 */
namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// A static class containing all id when the parameters are method dependant
    /// </summary>
    internal static class MethodParametersId {
        /// <summary>
        /// Constants whose names end in Program are numbered apart from the parameter IDs and
        /// overlap them. This one is 6, the same value as ColumnPneumatics.ConstantFlow. The
        /// program numbers in this class are 0, 2, 3, 6, 7, 8, 9, 10 and 11.
        /// </summary>
        public const int DetectorAnalogOutAttenuationProgram = 6;

        public const int MethodNumberToDownload = 5;

        public const int ActivateMethod = 248;

        public const int AcquisitionFrequency = 186;

        public const int OvenProgram = 0;

        public const int StabilizationTime = 12;

        /// <summary>
        /// The oven profile uses 16 and 17 for the initial hold time and temperature. The step
        /// temperature, hold time and ramp rate follow at 23, 24 and 25.
        /// </summary>
        public const int InitialHoldTime = 16;

        public const int InitialTemperature = 17;

        public const int StepTemperature = 23;

        public const int StepHoldTime = 24;

        public const int StepRampRate = 25;

        /// <summary>
        /// The coolant method IDs are 297 to 299. Their status readbacks in StatusParametersId.Oven
        /// are 300 to 302.
        /// </summary>
        public const int CoolantEnable = 297;

        public const int CoolantEnableAtTemperature = 298;

        public const int CoolantTimeoutPeriod = 299;

        public const int DetectorHeater = 169;

        public const int DetectorTemperature = 170;

        public const int DetectorElectronics = 207;

        public const int DetectorTimeConstant = 213;

        /// <summary>
        /// The EFC channel flows are 192 to 194. StatusParametersId.Detector reads the matching set
        /// points at 195 to 197 and the actual values at 198 to 200.
        /// </summary>
        public const int DetectorEFCChannel1Flow = 192;

        public const int DetectorEFCChannel2Flow = 193;

        public const int DetectorEFCChannel3Flow = 194;

        public const int DetectorInitialFIDRange = 255;

        public const int DetectorInitialFIDAutoZero = 256;

        /// <summary>
        /// The FID step entries are 209, 210 and 212. The value 211 in between is
        /// StatusParametersId.Detector.FIDRangeStatus, not a method ID.
        /// </summary>
        public const int DetectorStepTime = 209;

        public const int DetectorStepRange = 210;

        public const int DetectorStepEvent = 212;

        /// <summary>
        /// The attenuation IDs count down: the initial value is 177, the step time 176 and the step
        /// attenuation 175.
        /// </summary>
        public const int DetectorInitialAttenuation = 177;

        public const int DetectorStepAttenuationTime = 176;

        public const int DetectorStepAttenuation = 175;

        public const int FIDDetectorProgram = 9;

        public const int TCDDetectorProgram = 10;

        public const int InjectorProgram = 3;

        public const int InjectorMethodInitialTemperature = 42;

        public const int InjectorMethodPowerOnOff = 44;

        public const int InjectorMethodSplitRatio = 76;

        public const int InjectorMethodSplitState = 77;

        public const int InjectorMethodTime = 78;

        /// <summary>
        /// The injector split settings use 70 and 71 for the initial ratio and state and 76 to 78
        /// for the step ratio, state and time. The status readbacks at 74 and 75 sit between them.
        /// </summary>
        public const int InjectorMethodInitialSplitState = 71;

        public const int InjectorMethodInitialSplitRatio = 70;

        /// <summary>
        /// The TCD method IDs run contiguously from 275 to 284.
        /// </summary>
        public const int InitialTCDRange = 275;

        public const int InitialTCDAutoZero = 276;

        public const int InitialTCDPolarity = 277;

        public const int TCDFilamentTemperature = 278;

        public const int TCDFilamentTemperatureLimit = 279;

        public const int TCDCarrierGas = 280;

        public const int TCDStepTime = 281;

        public const int TCDStepRange = 282;

        public const int TCDStepAutoZero = 283;

        public const int TCDStepPolarity = 284;

        /// <summary>
        /// Most auto-sampler IDs fall between 105 and 133. The two draw speeds are 144 and 145, and
        /// the run vial and volume are 162 and 163. RunVial shares 162 with
        /// StatusParametersId.AutoSampler.Vial.
        /// </summary>
        internal static class AutoSampler {
            public const int InjectionMode = 105;

            public const int SamplePenetrationDepth = 106;

            public const int SolventPenetrationDepth = 107;

            public const int PreInjectionSampleFlush = 113;

            public const int PreInjectionSolventFlush = 114;

            public const int PostInjectionSolventFlush = 115;

            public const int CleanSolventSource = 116;

            public const int DefaultCleaningVial = 117;

            public const int DefaultCleaningVolume = 118;

            public const int DefaultNumberOfWashStrokes = 119;

            public const int DefaultCleaningDrawSpeed = 145;

            public const int UseInternalStandard = 108;

            public const int InternalStandardVial = 109;

            public const int InternalStandardVolume = 110;

            public const int InternalStandardDrawUpSpeed = 144;

            public const int InternalStandardPauseTime = 111;

            public const int InternalStandardUseAirGap = 112;

            public const int SolventPlugVial = 124;

            public const int SolventPlugVolume = 125;

            public const int SolventPlugDrawSpeed = 126;

            public const int SolventPlugPauseTime = 127;

            public const int SolventPlugAirGap = 128;

            public const int ViscosityDelay = 129;

            public const int PlungerSpeedDuringFill = 130;

            public const int PlungerSpeedDuringInjection = 131;

            public const int PreInjectionDelay = 132;

            public const int PostInjectionDelay = 133;

            public const int FillVolume = 123;

            public const int FillStrokes = 122;

            public const int SampleAirGap = 121;

            public const int SampleAirPlugVolume = 120;

            public const int RunVial = 162;

            public const int RunVolume = 163;
        }

        /// <summary>
        /// A static class containing all id when the parameters are method dependant for the column
        /// </summary>
        internal static class ColumnPneumatics {
            public const int EnableConstantFlow = 4;

            public const int ConstantFlow = 6;

            public const int IsobaricPressure = 190;

            /// <summary>
            /// The pulse enable, pulse pressure and pulse duration IDs run downward: 59, 58, 57.
            /// </summary>
            public const int PressurePulseEnable = 59;

            public const int PressurePulse = 58;

            public const int PressureDuration = 57;

            /// <summary>
            /// The column has two program numbers: 2 for pressure and 11 for flow. The pressure
            /// steps use 61 to 63, and the flow steps use 286 and 287 after InitialFlow at 285.
            /// </summary>
            public const int PressureProgram = 2;

            public const int FlowProgram = 11;

            public const int InitialPressure = 52;

            /// <summary>
            /// Inside ColumnPneumatics, the simple name InitialHoldTime means this constant (53)
            /// and hides the outer MethodParametersId.InitialHoldTime (16). Likewise, StepHoldTime
            /// here is 62, not 24.
            /// </summary>
            public const int InitialHoldTime = 53;

            public const int StepRate = 63;

            public const int StepHoldTime = 62;

            public const int StepPressure = 61;

            public const int ControlMode = 189;

            public const int InitialFlow = 285;

            public const int StepTime = 286;

            public const int StepFlow = 287;
        }

        /// <summary>
        /// A static class containing all id when the parameters are method dependant for the external events
        /// </summary>
        internal static class ExternalEvents {
            /// <summary>
            /// Event one uses 178 for its state and 179 for its time, with 180 as its initial
            /// state. Event two repeats the pattern at 181, 182 and 183.
            /// </summary>
            public const int ExternalEventOneProgram = 7;

            public const int ExternalEventTwoProgram = 8;

            public const int InitialExternalEventOneState = 180;

            public const int InitialExternalEventTwoState = 183;

            public const int ExternalEventOneTime = 179;

            public const int ExternalEventOneState = 178;

            public const int ExternalEventTwoTime = 182;

            public const int ExternalEventTwoState = 181;
        }
    }
}
