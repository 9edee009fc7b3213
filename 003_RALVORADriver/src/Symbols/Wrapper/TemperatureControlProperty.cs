/*
 * Turns a written on/off value into column oven commands instead of a parameter write, and records
 * the value in the inherited change monitor.
 */
using RALVORA.Driver.Hardware.Constants;

namespace RALVORA.Driver.Symbols.Wrapper
{
    /// <summary>
    ///   Only used for temperature control parameters. Assigns On/Off to those parameters for the method.
    /// </summary>
    internal class TemperatureControlProperty : IntProperty
    {
        public TemperatureControlProperty(Dionex.Chromeleon.Symbols.IIntProperty chromeleonProperty, int readParameterID, bool isMethodParameter)
            : base(chromeleonProperty, readParameterID, isMethodParameter)
        {
        }

        /// <summary>
        /// There is no method-parameter check here, so any non-null value sends a command.
        /// </summary>
        protected override void InternalToHardware(Hardware.IHardwareLayer hardwareLayer, int? value)
        {
            if (value.HasValue)
            {
                // Any value other than On, including unknown codes, sends TurnColumnOvenOff.
                if (value == (int)OnOffController.On)
                {
                    hardwareLayer.ExecuteSimpleCommand(CommandId.TurnColumnOvenOn);
                }
                else
                {
                    hardwareLayer.ExecuteSimpleCommand(CommandId.TurnColumnOvenOff);
                }
                this.ChangeMonitor.AfterValueSentToHardware(value.Value);
            }
        }
    }
}
