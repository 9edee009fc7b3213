namespace RALVORA.Driver.Hardware.Constants {
    /// <summary>
    /// Service IDs placed in request packets; values are fixed by the instrument protocol and are
    /// not sequential.
    /// </summary>
    internal enum ServiceId : uint {
        /// <summary>
        /// Service ID for event "establish connection"
        /// </summary>
        EstablishConnection = 1,

        /// <summary>
        /// Service ID for event "retrieve parameter"
        /// </summary>
        ReadParameter = 200,

        /// <summary>
        /// Service ID for event "set parameter"
        /// </summary>
        WriteParameter = 205,

        /// <summary>
        /// Service ID for event "break connection"
        /// </summary>
        BreakConnection = 10,

        /// <summary>
        /// Service ID for event "get component type"
        /// </summary>
        DetermineComponentType = 115,

        /// <summary>
        /// Service ID for event "is component present"
        /// </summary>
        CheckComponentPresent = 110,

        /// <summary>
        /// Service ID for event "retrieve parameters"
        /// </summary>
        ReadParameters = 400,

        /// <summary>
        /// Service ID for event "set "
        /// </summary>
        WriteParameters = 500,

        /// <summary>
        /// Service ID for event "query parameter information "
        /// Return an answer with all information concerning a parameter (min,max...)
        /// </summary>
        ReadParameterInformation = 210,

        /// <summary>
        /// Service ID for event "ValidateAddMethodProgram "
        /// </summary>
        PresetProgram = 220,

        /// <summary>
        /// Service ID for event "insert step "
        /// </summary>
        InsertStep = 230,

        /// <summary>
        /// Service ID for event "remove step "
        /// </summary>
        RemoveStep = 235,

        /// <summary>
        /// Service ID for event "query program information "
        /// Return an answer with all information concerning a program (it's an array of array, so its weird)
        /// </summary>
        ReadProgramInformation = 225,

        /// <summary>
        /// Service ID for event "execute command "
        /// Can start/stop run
        /// </summary>
        ExecuteCommand = 300
    }
}
