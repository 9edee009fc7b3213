/*
 * Shows a pressure in the configured unit while the instrument works in psi. The constructor
 * builds a Chromeleon double type with limits and a unit label for that unit, then creates the
 * symbol from it. Reads convert both the actual and setpoint values from psi into the configured
 * unit. Writes convert back to psi and only happen for method parameters with a value.
 */
using MELVIDOR.GC.TypeExtension;

namespace RALVORA.Driver.Symbols.Wrapper
{
    /// <summary>
    ///   This symbol manages pressure properties, taking care of unit conversion.
    /// </summary>
    internal sealed class PressureProperty : DoubleProperty
    {
        /// <summary>
        /// Fixed at construction; every conversion runs between this unit and psi.
        /// </summary>
        private readonly Common.Schema.ConfigurationParameters.PressureUnit m_PressureUnit;
        private readonly ChangeMonitor<double, Dionex.Chromeleon.Symbols.IDoubleProperty> m_ChangeMonitor;

        /// <summary>
        /// The base gets no symbol because the Chromeleon property can only be made once the typed
        /// limits exist, so it is assigned after the type is created.
        /// </summary>
        public PressureProperty(Dionex.Chromeleon.DDK.IDDK ddk, System.Func<Dionex.Chromeleon.Symbols.ITypeDouble, Dionex.Chromeleon.Symbols.IDoubleProperty> propertyFactory, int readParameterID, int writeParameterID, bool isMethodParameter,
                                System.Collections.Generic.Dictionary<Common.Schema.ConfigurationParameters.PressureUnit, double> minPressure,
                                System.Collections.Generic.Dictionary<Common.Schema.ConfigurationParameters.PressureUnit, double> maxPressure,
                                Common.Schema.ConfigurationParameters.PressureUnit unit) : base(null, readParameterID, writeParameterID, isMethodParameter)
        {
            m_PressureUnit = unit;

            // Limits are looked up for the configured unit, so both dictionaries must contain an
            // entry for it or construction throws. bar gets three decimals, every other unit one.
            Dionex.Chromeleon.Symbols.ITypeDouble type = ddk.CreateDouble(minPressure[m_PressureUnit], maxPressure[m_PressureUnit],
                                                                          m_PressureUnit == Common.Schema.ConfigurationParameters.PressureUnit.bar ? 3 : 1);

            // The caller's factory decides how the property is made from the prepared type.
            this.ChromeleonSymbol = propertyFactory(type);
            // The label comes from the unit's display name in the enum resources.
            this.ChromeleonSymbol.DataType.Unit = unit.GetDisplayName(Common.i18n.EnumResources.ResourceManager);

            m_ChangeMonitor = new ChangeMonitor<double, Dionex.Chromeleon.Symbols.IDoubleProperty>(this);
        }

        public override void ResetChangeMonitorToInitialState()
        {
            m_ChangeMonitor.ResetToInitialState();
        }

        protected override void ReadResponse(Hardware.Socket.ParameterReceivedFromInstrument actualParameter, Hardware.Socket.ParameterReceivedFromInstrument setpointParameter)
        {
            // The instrument reports psi, so the actual value is converted before it reaches the
            // symbol.
            double convertedActualValue = Common.Pressure.PressureConverter.ConvertPressure(Common.Schema.ConfigurationParameters.PressureUnit.psi, m_PressureUnit, actualParameter.RealValue);
            this.ChromeleonSymbol.Update(convertedActualValue);

            double convertedSetpointValue = Common.Pressure.PressureConverter.ConvertPressure(Common.Schema.ConfigurationParameters.PressureUnit.psi, m_PressureUnit, setpointParameter.RealValue);
            // The setpoint goes to the monitor in the configured unit, which is the same unit used
            // when recording sent values.
            m_ChangeMonitor.AfterValueReceivedFromHardware(convertedSetpointValue);
        }

        protected override void InternalToHardware(Hardware.IHardwareLayer hardwareLayer, double? value)
        {
            // A null value or a non-method parameter sends nothing and is not recorded.
            if (value.HasValue && this.IsMethodParameter)
            {
                // The user's value is converted to psi before writing.
                double convertedValue = Common.Pressure.PressureConverter.ConvertPressure(m_PressureUnit, Common.Schema.ConfigurationParameters.PressureUnit.psi, value.Value);
                hardwareLayer.WriteDouble(this.WriteParameterID, convertedValue, this.IsMethodParameter);
                // The unconverted value is recorded so it matches the converted setpoints passed
                // in ReadResponse.
                m_ChangeMonitor.AfterValueSentToHardware(value.Value);
            }
        }
    }
}
