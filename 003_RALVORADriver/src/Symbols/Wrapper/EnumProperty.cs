/*
 * Lets the driver read and write a Chromeleon integer property as the enum T. When EnumConverter
 * is set, values pass through it between enum members and instrument codes; otherwise the stored
 * int is cast straight to T. Responses from the instrument put the actual value on the symbol and
 * pass the setpoint to the change monitor. Writes reach the hardware only for method parameters
 * with a value, and the change monitor is told afterwards.
 */
using System.Linq;

namespace RALVORA.Driver.Symbols.Wrapper
{
    /// <summary>
    ///   This symbol is used for enumeration properties. Since these are by default stored as ints in Chromeleon, this symbol makes
    ///   it easy to work with strongly typed enums instead of ints in the driver.
    /// </summary>
    internal class EnumProperty<T> : IntProperty where T : struct, System.IConvertible
    {
        /// <summary>
        /// Tracks values sent to and received from the hardware, always as driver-side ints and
        /// never as converted instrument codes.
        /// </summary>
        private readonly ChangeMonitor<int, Dionex.Chromeleon.Symbols.IIntProperty> m_ChangeMonitor;

        /// <summary>
        /// Left null by the constructors; until a caller assigns one, reads and writes use the raw
        /// int without mapping.
        /// </summary>
        public MELVIDOR.GC.Converter.EnumConverter<int, T> EnumConverter { get; set; }

        /// <summary>
        ///   Construct a symbol that reads and writes the same parameter ID.
        /// </summary>
        public EnumProperty(Dionex.Chromeleon.Symbols.IIntProperty chromeleonProperty, int readParameterID, bool isMethodParameter) : this(chromeleonProperty, readParameterID, readParameterID, isMethodParameter)
        {
            this.m_ChangeMonitor = new ChangeMonitor<int, Dionex.Chromeleon.Symbols.IIntProperty>(this);
        }

        /// <summary>
        ///   Construct a symbol that reads and writes different parameter IDs.
        /// </summary>
        public EnumProperty(Dionex.Chromeleon.Symbols.IIntProperty chromeleonProperty, int readParameterID, int writeParameterID, bool isMethodParameter) : base(chromeleonProperty, readParameterID, writeParameterID, isMethodParameter)
        {
            this.EnumConverter = null;
            this.m_ChangeMonitor = new ChangeMonitor<int, Dionex.Chromeleon.Symbols.IIntProperty>(this);
        }

        /// <summary>
        /// Reads and writes parameter ID 0 and passes false for isMethodParameter, so
        /// InternalToHardware writes nothing for symbols built this way.
        /// </summary>
        public EnumProperty(Dionex.Chromeleon.Symbols.IIntProperty chromeleonProperty) : this(chromeleonProperty, 0, false)
        {
        }

        public override void ResetChangeMonitorToInitialState()
        {
            this.m_ChangeMonitor.ResetToInitialState();
        }

        /// <summary>
        ///   For each value of the enum, add a constant to the Chromeleon data type.
        /// </summary>
        public void InitializeNamedValues()
        {
            // Each enum member becomes a named constant with its name and integer value, so a
            // member whose value is 2 appears under its own name with value 2.
            foreach (T value in System.Enum.GetValues(typeof(T)).OfType<T>())
            {
                ChromeleonSymbol.DataType.AddNamedValue(value.ToString(), System.Convert.ToInt32(value));
            }

            // Set after all constants are added, this marks the data type as taking only those
            // named values.
            this.ChromeleonSymbol.DataType.NamedValuesOnly = true;
        }

        new public T Value
        {
            // The stored int is boxed and unboxed as T, which works when T's underlying type is
            // int.
            get { return (T)(System.Object)ChromeleonSymbol.Value.Value; }
            set { ChromeleonSymbol.Update(System.Convert.ToInt32(value)); }
        }

        /// <summary>
        /// With a converter, the int is first cast to T and then mapped to the instrument code;
        /// value.Value throws InvalidOperationException if value is null.
        /// </summary>
        public override int GetProtocolValue(int? value)
        {
            if (null != this.EnumConverter)
            {
                return this.EnumConverter.ToHardware((T)(System.Object)value.Value);
            }
            else
            {
                return base.GetProtocolValue(value);
            }
        }

        protected override void ReadResponse(Hardware.Socket.ParameterReceivedFromInstrument actualParameter, Hardware.Socket.ParameterReceivedFromInstrument setpointParameter)
        {
            if (null != this.EnumConverter)
            {
                // The actual code is mapped to an enum member and stored through Value. The
                // setpoint code is mapped too, then turned back into an int, so the monitor
                // compares in the same terms as AfterValueSentToHardware.
                this.Value = this.EnumConverter.ToDriver(actualParameter.NaturalValue);
                this.m_ChangeMonitor.AfterValueReceivedFromHardware((int)(System.Object)this.EnumConverter.ToDriver(setpointParameter.NaturalValue));
            }
            else
            {
                // Without a converter, the raw natural values pass through unchanged.
                ChromeleonSymbol.Update(actualParameter.NaturalValue);
                this.m_ChangeMonitor.AfterValueReceivedFromHardware(setpointParameter.NaturalValue);
            }
        }

        protected override void InternalToHardware(Hardware.IHardwareLayer hardwareLayer, int? value)
        {
            // A null value or a non-method parameter writes nothing and leaves the change monitor
            // untouched.
            if (value.HasValue && this.IsMethodParameter)
            {
                if (null != this.EnumConverter)
                {
                    // The converted instrument code is sent as a plain integer.
                    hardwareLayer.WriteInteger(this.WriteParameterID, this.GetProtocolValue(value), this.IsMethodParameter);
                }
                else
                {
                    // With no converter, the enum member itself goes to WriteEnum.
                    hardwareLayer.WriteEnum<T>(this.WriteParameterID, (T)(System.Object)value.Value, this.IsMethodParameter);
                }

                // The monitor records the driver-side value, not the code that was sent.
                this.m_ChangeMonitor.AfterValueSentToHardware(value.Value);
            }
        }
    }
}
