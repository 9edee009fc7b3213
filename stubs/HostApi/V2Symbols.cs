// Stand-in for the host's client symbol tree (Dionex.Chromeleon.DDK.V2.Symbols.Client) that the method editor plug-in reads, kept over HostDDK's symbols.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Dionex.Chromeleon.DDK.V2.Symbols.Client;

namespace Dionex.Chromeleon.DDK.V2.Symbols.Client
{
    /// <summary>
    /// Kind of a client symbol. A channel is a DataStreamSource (and also a device); a property
    /// that only switches Off and On, as an external event does, is a Vector.
    /// </summary>
    public enum SymbolType
    {
        Device,
        DataStreamSource,
        Struct,
        Property,
        Vector,
        Command,
        Parameter
    }

    public partial interface ISymbol
    {
        string Name { get; }

        /// <summary>
        /// The descendant at a relative dotted path such as "Temperature.Nominal", or null.
        /// </summary>
        ISymbol Child(string path);

        /// <summary>
        /// The direct children of a kind, in creation order.
        /// </summary>
        IEnumerable<ISymbol> ChildrenOfType(SymbolType type);

        /// <summary>
        /// An attribute the driver attached to the symbol (such as GcSide of the GC ramp
        /// attributes), as invariant text; null when not given.
        /// </summary>
        string GetAttribute(string name);
    }

    public partial interface IDevice : ISymbol
    {
    }

    public partial interface IProperty : ISymbol
    {
    }

    public partial interface INumericProperty : IProperty
    {
        /// <summary>
        /// The current value, null while the driver has given none.
        /// </summary>
        double? Value { get; }
    }

    public partial interface ICommand : ISymbol
    {
    }
}

namespace HostApi
{
    /// <summary>
    /// A client symbol: the host symbol seen through the client interfaces. There is one per host
    /// symbol (For), so client symbols compare by reference as the host symbols do.
    /// </summary>
    public partial class V2Symbol : ISymbol
    {
        private static readonly ConditionalWeakTable<HostSymbol, V2Symbol> m_Symbols = new ConditionalWeakTable<HostSymbol, V2Symbol>();

        protected V2Symbol(HostSymbol hostSymbol, SymbolType type)
        {
            HostSymbol = hostSymbol;
            Type = type;
        }

        public HostSymbol HostSymbol { get; private set; }
        public SymbolType Type { get; private set; }

        public string Name
        {
            get { return HostSymbol.Name; }
        }

        /// <summary>
        /// The full dotted path, e.g. "430GC.Temperature.Nominal".
        /// </summary>
        public string Path
        {
            get { return HostSymbol.Path; }
        }

        /// <summary>
        /// The client symbol of a host symbol, null for null.
        /// </summary>
        public static V2Symbol For(HostSymbol hostSymbol)
        {
            return hostSymbol == null ? null : m_Symbols.GetValue(hostSymbol, Create);
        }

        public ISymbol Child(string path)
        {
            return For(HostSymbol.FindChild(path));
        }

        public IEnumerable<ISymbol> ChildrenOfType(SymbolType type)
        {
            return HostSymbol.Children.Select(For).Where(x => x.Type == type).ToList();
        }

        public string GetAttribute(string name)
        {
            object attributes = HostSymbol.RampAttributes;
            var member = attributes != null ? attributes.GetType().GetProperty(name) : null;
            object value = member != null ? member.GetValue(attributes) : null;
            return value != null ? System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : null;
        }

        private static V2Symbol Create(HostSymbol hostSymbol)
        {
            if (hostSymbol is HostChannel)
            {
                return new V2Device(hostSymbol, SymbolType.DataStreamSource);
            }
            if (hostSymbol is HostDevice)
            {
                return new V2Device(hostSymbol, SymbolType.Device);
            }
            if (hostSymbol is HostCommand)
            {
                return new V2Command(hostSymbol);
            }
            var property = hostSymbol as HostProperty;
            if (property != null)
            {
                return property is HostStringProperty ? new V2Property(property, SymbolType.Property) : new V2NumericProperty(property, IsSwitch(property) ? SymbolType.Vector : SymbolType.Property);
            }
            return new V2Symbol(hostSymbol, hostSymbol is HostStruct ? SymbolType.Struct : SymbolType.Parameter);
        }

        private static bool IsSwitch(HostProperty property)
        {
            var intProperty = property as HostIntProperty;
            var names = intProperty != null && intProperty.DataType.NamedValuesOnly ? intProperty.DataType.NamedValues.Select(x => x.Name + "=" + x.Value).ToList() : null;
            return names != null && names.Count == 2 && names.Contains("Off=0") && names.Contains("On=1");
        }
    }

    public partial class V2Device : V2Symbol, IDevice
    {
        public V2Device(HostSymbol hostSymbol, SymbolType type)
            : base(hostSymbol, type)
        {
        }
    }

    public partial class V2Command : V2Symbol, ICommand
    {
        public V2Command(HostSymbol hostSymbol)
            : base(hostSymbol, SymbolType.Command)
        {
        }
    }

    public partial class V2Property : V2Symbol, IProperty
    {
        public V2Property(HostProperty hostProperty, SymbolType type)
            : base(hostProperty, type)
        {
        }

        public HostProperty HostProperty
        {
            get { return (HostProperty)HostSymbol; }
        }
    }

    public partial class V2NumericProperty : V2Property, INumericProperty
    {
        public V2NumericProperty(HostProperty hostProperty, SymbolType type)
            : base(hostProperty, type)
        {
        }

        public double? Value
        {
            get
            {
                var intProperty = HostProperty as HostIntProperty;
                return intProperty != null ? intProperty.Value : ((HostDoubleProperty)HostProperty).Value;
            }
        }
    }
}
