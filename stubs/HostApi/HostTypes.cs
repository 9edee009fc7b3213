// Stand-in for the host's data types: concrete int, double and string types with their legal values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dionex.Chromeleon.Symbols;

namespace HostApi
{
    public partial class HostNamedValue<T> : INamedValue<T>
    {
        public HostNamedValue(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public T Value { get; private set; }
    }

    public abstract partial class HostType : IType
    {
        public string Unit { get; set; }
        public bool NamedValuesOnly { get; set; }
    }

    public partial class HostTypeInt : HostType, ITypeInt
    {
        private readonly List<HostNamedValue<int>> m_NamedValues = new List<HostNamedValue<int>>();

        public HostTypeInt(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Minimum { get; private set; }
        public int Maximum { get; private set; }
        public int[] LegalValues { get; set; }
        public bool EnforceLegalValues { get; set; }

        public IEnumerable<INamedValue<int>> NamedValues
        {
            get { return m_NamedValues.ToArray(); }
        }

        public void AddNamedValue(string name, int value)
        {
            m_NamedValues.Add(new HostNamedValue<int>(name, value));
        }

        /// <summary>
        /// Reads a named value (any case) or a number; throws ArgumentException for anything else
        /// or for a value the type excludes.
        /// </summary>
        public int Parse(string text)
        {
            var named = m_NamedValues.FirstOrDefault(x => string.Equals(x.Name, text, StringComparison.OrdinalIgnoreCase));
            int value;
            if (named != null)
            {
                value = named.Value;
            }
            else if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "'{0}' is neither a whole number nor one of the named values", text));
            }
            Check(value);
            return value;
        }

        /// <summary>
        /// Throws ArgumentException when the value is outside the range, not a named value while
        /// only those are allowed, or not a legal value while these are enforced.
        /// </summary>
        public void Check(int value)
        {
            if (value < Minimum || value > Maximum)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is outside the range {1} to {2}", value, Minimum, Maximum));
            }
            if (NamedValuesOnly && m_NamedValues.Count > 0 && !m_NamedValues.Any(x => x.Value == value))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is not one of {1}", value, string.Join(", ", m_NamedValues.Select(x => x.Name))));
            }
            if (EnforceLegalValues && LegalValues != null && !LegalValues.Contains(value))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is not one of {1}", value, string.Join(", ", LegalValues)));
            }
        }

        /// <summary>
        /// The name of the value if it has one, else the number.
        /// </summary>
        public string Format(int value)
        {
            var named = m_NamedValues.FirstOrDefault(x => x.Value == value);
            return named != null ? named.Name : value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public partial class HostTypeDouble : HostType, ITypeDouble
    {
        private readonly List<HostNamedValue<double>> m_NamedValues = new List<HostNamedValue<double>>();

        public HostTypeDouble(double minimum, double maximum, int digits)
        {
            Minimum = minimum;
            Maximum = maximum;
            Digits = digits;
        }

        public double Minimum { get; private set; }
        public double Maximum { get; private set; }
        public int Digits { get; private set; }
        public double[] LegalValues { get; set; }
        public bool EnforceLegalValues { get; set; }

        public IEnumerable<INamedValue<double>> NamedValues
        {
            get { return m_NamedValues.ToArray(); }
        }

        public void AddNamedValue(string name, double value)
        {
            m_NamedValues.Add(new HostNamedValue<double>(name, value));
        }

        /// <summary>
        /// Reads a named value (any case) or a number with '.' as decimal separator; throws
        /// ArgumentException for anything else or for a value the type excludes.
        /// </summary>
        public double Parse(string text)
        {
            var named = m_NamedValues.FirstOrDefault(x => string.Equals(x.Name, text, StringComparison.OrdinalIgnoreCase));
            double value;
            if (named != null)
            {
                value = named.Value;
            }
            else if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "'{0}' is neither a number nor one of the named values", text));
            }
            Check(value);
            return value;
        }

        /// <summary>
        /// Throws ArgumentException when the value is outside the range, not a named value while
        /// only those are allowed, or not a legal value while these are enforced.
        /// </summary>
        public void Check(double value)
        {
            if (double.IsNaN(value) || value < Minimum || value > Maximum)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is outside the range {1} to {2}", value, Minimum, Maximum));
            }
            if (NamedValuesOnly && m_NamedValues.Count > 0 && !m_NamedValues.Any(x => x.Value == value))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is not one of {1}", value, string.Join(", ", m_NamedValues.Select(x => x.Name))));
            }
            if (EnforceLegalValues && LegalValues != null && !LegalValues.Contains(value))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is not one of {1}", value, string.Join(", ", LegalValues.Select(x => x.ToString(CultureInfo.InvariantCulture)))));
            }
        }

        /// <summary>
        /// The name of the value if it has one, else the number with Digits decimals.
        /// </summary>
        public string Format(double value)
        {
            var named = m_NamedValues.FirstOrDefault(x => x.Value == value);
            return named != null ? named.Name : value.ToString("F" + Digits.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }
    }

    public partial class HostTypeString : HostType, ITypeString
    {
        public HostTypeString(int maxLength)
        {
            MaxLength = maxLength;
        }

        public int MaxLength { get; private set; }

        /// <summary>
        /// Throws ArgumentException for a text longer than MaxLength.
        /// </summary>
        public void Check(string value)
        {
            if (value != null && value.Length > MaxLength)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "the text is longer than {0} characters", MaxLength));
            }
        }
    }
}
