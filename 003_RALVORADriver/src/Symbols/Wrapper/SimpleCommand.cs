/*
 * Binds a Chromeleon command to an instrument command: the CommandId is stored as the read
 * parameter ID, with write ID 0 and no method parameter, and is cast back when the command is
 * executed.
 */
using RALVORA.Driver.Hardware.Constants;

namespace RALVORA.Driver.Symbols.Wrapper
{
    /// <summary>
    ///   A wrapper for Chromeleon commands (data sync wrapper).
    /// </summary>
    internal class SimpleCommand : BaseSymbol<Dionex.Chromeleon.Symbols.ICommand>
    {
        public SimpleCommand(Dionex.Chromeleon.Symbols.ICommand chromeleonCommand, CommandId commandID) : base(chromeleonCommand, System.Convert.ToInt32(commandID), 0, false)
        {
        }

        public override void ExecuteCommandOnHardware(Hardware.IHardwareLayer hardwareLayer)
        {
            hardwareLayer.ExecuteSimpleCommand((CommandId) ReadParameterID);
        }
    }
}
