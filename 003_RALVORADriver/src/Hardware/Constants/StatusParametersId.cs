namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// A static class containing all id of status parameters
    /// </summary>
    internal static class StatusParametersId {
        /// <summary>
        /// The firmware version
        /// </summary>
        public const int FirmwareVersion = 79;

        /// <summary>
        /// The Ready status of all modules
        /// </summary>
        public const int ReadyStatus = 81;

        /// <summary>
        /// The run status
        /// </summary>
        public const int RunStatus = 82;

        /// <summary>
        /// The fault status
        /// </summary>
        public const int FaultStatus = 84;

        /// <summary>
        /// The run phase (idle, running, stabilization...)
        /// </summary>
        public const int AnalysisPhase = 0;

        /// <summary>
        /// If the GC is the remote
        /// </summary>
        public const int RemoteControlEnable = 252;

        /// <summary>
        /// The lock status
        /// </summary>
        public const int LockStatus = 269;

        /// <summary>
        /// The log time
        /// </summary>
        public const int LogTime = 166;

        /// <summary>
        /// The log fault
        /// </summary>
        public const int LogFault = 167;

        /// <summary>
        /// The log fault program
        /// </summary>
        public const int LogFaultProgram = 5;

        /// <summary>
        /// The current run time
        /// </summary>
        public const int GCCurrentRuntime = 1;

        /// <summary>
        /// The set run time
        /// </summary>
        public const int GCSetRuntime = 85;

        /// <summary>
        /// UpdateTrayPositionComplete
        /// </summary>
        public const int UpdateTrayPositionComplete = 149;

        /// <summary>
        /// Information about the model number of instrument
        /// </summary>
        public const int InstrumentModel = 270;

        /// <summary>
        /// A static class containing ID for auto sampler
        /// </summary>
        internal static class AutoSampler {
            /// <summary>
            /// Fault status
            /// </summary>
            public const int FaultStatus = 141;

            /// <summary>
            /// Eight bit number reflecting the operational status of the auto-sampler
            /// </summary>
            public const int State = 139;

            /// <summary>
            /// vial
            /// </summary>
            public const int Vial = 162;

            /// <summary>
            /// State 
            /// </summary>
            public const int AutomationState = 266;

            /// <summary>
            /// Current orientation of tray
            /// </summary>
            public const int TrayOrientation = 142;

            /// <summary>
            /// State of the tray sensor -- true if tray present within auto-sampler
            /// </summary>
            public const int TrayPresent = 143;

            /// <summary>
            /// Current needle position
            /// </summary>
            public const int PlungerStroke = 140;
        }

        /// <summary>
        /// A static class containing ID for column pneumatics
        /// </summary>
        internal static class ColumnPneumatics {
            /// <summary>
            /// Flow ready
            /// </summary>
            public const int FlowReadyStatus = 36;

            /// <summary>
            /// Pressure ready
            /// </summary>
            public const int PressureReadyStatus = 60;

            /// <summary>
            /// Control mode
            /// </summary>
            public const int ControlMode = 257;

            /// <summary>
            /// Actual total flow
            /// </summary>
            public const int ActualTotalFlow = 27;

            /// <summary>
            /// Flow set point
            /// </summary>
            public const int FlowSetPoint = 33;

            /// <summary>
            /// Actual head pressure
            /// </summary>
            public const int ActualHeadPressure = 26;

            /// <summary>
            /// Set head pressure
            /// </summary>
            public const int SetHeadPressure = 55;

            /// <summary>
            /// Linear velocity
            /// </summary>
            public const int LinearVelocity = 9;

            /// <summary>
            /// Column flow
            /// </summary>
            public const int ColumnFlow = 3;
        }

        /// <summary>
        /// A static class containing ID for the detector
        /// </summary>
        internal static class Detector {
            /// <summary>
            /// Temperature set point
            /// </summary>
            public const int TemperatureSetPoint = 171;

            /// <summary>
            /// Temperature actual
            /// </summary>
            public const int TemperatureActual = 172;

            /// <summary>
            /// Oven fault
            /// </summary>
            public const int OvenFault = 173;

            /// <summary>
            /// Oven ready
            /// </summary>
            public const int OvenReady = 174;

            /// <summary>
            /// EFC channel 1 set point
            /// </summary>
            public const int EFCChannel1SetPoint = 195;

            /// <summary>
            /// EFC channel 2 set point
            /// </summary>
            public const int EFCChannel2SetPoint = 196;

            /// <summary>
            /// EFC channel 3 set point
            /// </summary>
            public const int EFCChannel3SetPoint = 197;

            /// <summary>
            /// EFC channel 1 actual
            /// </summary>
            public const int EFCChannel1Actual = 198;

            /// <summary>
            /// EFC channel 2 actual
            /// </summary>
            public const int EFCChannel2Actual = 199;

            /// <summary>
            /// EFC channel 3 actual
            /// </summary>
            public const int EFCChannel3Actual = 200;

            /// <summary>
            /// EFC ready
            /// </summary>
            public const int EFCReady = 201;

            /// <summary>
            /// EFC fault
            /// </summary>
            public const int EFCFault = 202;

            /// <summary>
            /// The detector electronics
            /// </summary>
            public const int Electronics = 208;

            /// <summary>
            /// Sensitivity
            /// </summary>
            public const int FIDRangeStatus = 211;

            /// <summary>
            /// TCD range
            /// </summary>
            public const int TCDRangeStatus = 288;

            /// <summary>
            /// Time constant
            /// </summary>
            public const int TimeConstantStatus = 214;

            /// <summary>
            /// Signal
            /// </summary>
            public const int Signal = 215;

            /// <summary>
            /// Fault status
            /// </summary>
            public const int Fault = 254;

            /// <summary>
            /// On or off
            /// </summary>
            public const int OvenOnOff = 262;

            /// <summary>
            /// TCD polarity
            /// </summary>
            public const int TCDPolarity = 289;

            /// <summary>
            /// Filament temperature
            /// </summary>
            public const int TCDFilamentTemperature = 290;

            /// <summary>
            /// Filament current
            /// </summary>
            public const int TCDFilamentCurrent = 292;

            /// <summary>
            /// Bridge signal
            /// </summary>
            public const int TCDBridgeSignal = 293;

            /// <summary>
            /// Bridge balance
            /// </summary>
            public const int TCDBalance = 294;
        }

        /// <summary>
        /// A static class containing ID for the injector
        /// </summary>
        internal static class Injector {
            /// <summary>
            /// Heater state
            /// </summary>
            public const int HeaterState = 87;

            /// <summary>
            /// Actual temperature status
            /// </summary>
            public const int ActualTemperatureStatus = 38;
            
            /// <summary>
            /// Set point temperature status
            /// </summary>
            public const int SetPointTemperatureStatus = 46;

            /// <summary>
            /// Fault status
            /// </summary>
            public const int FaultStatus = 40;

            /// <summary>
            /// Ready status
            /// </summary>
            public const int ReadyStatus = 45;

            /// <summary>
            /// Split state
            /// </summary>
            public const int SplitStateStatus = 75;

            /// <summary>
            /// Split ratio
            /// </summary>
            public const int SplitRatioStatus = 74;
        }

        /// <summary>
        /// A static class containing ID for the column oven
        /// </summary>
        internal static class Oven {
            /// <summary>
            /// Actual temperature
            /// </summary>
            public const int ActualTemperature = 13;

            /// <summary>
            /// Set point temperature
            /// </summary>
            public const int SetPointTemperature = 22;

            /// <summary>
            /// Fault status
            /// </summary>
            public const int FaultStatus = 15;

            /// <summary>
            /// Ready status
            /// </summary>
            public const int ReadyStatus = 21;

            /// <summary>
            /// Power status
            /// </summary>
            public const int PowerStatus = 19;

            /// <summary>
            /// Equilibration or stabilization time
            /// </summary>
            public const int StabilizationTime = 88;

            /// <summary>
            /// Coolant enabled
            /// </summary>
            public const int CoolantEnabled = 300;

            /// <summary>
            /// Coolant threshold
            /// </summary>
            public const int CoolantThreshold = 301;

            /// <summary>
            /// Coolant timeout
            /// </summary>
            public const int CoolantTimeout = 302;
        }

        /// <summary>
        /// External events
        /// </summary>
        internal static class ExternalEvents {
            /// <summary>
            /// Status
            /// </summary>
            public const int Status = 80;

            /// <summary>
            /// Event 1 status
            /// </summary>
            public const int Event1Status = 263;

            /// <summary>
            /// Event 2 status
            /// </summary>
            public const int Event2Status = 264;
        }
    }
}
