/*
 * Builds dotted symbol paths, from given names or by walking a symbol's owners. Renders int and
 * double values as a matching named value or as an invariant-culture number.
 */
using System.Linq;
using Dionex.Chromeleon.Symbols;

namespace RALVORA.Common
{
    public static class SymbolHelper
    {
        public static string Path(params string[] properties)
        {
            // Path("Oven", "Temperature") gives "Oven.Temperature"; no arguments give an empty
            // string.
            return string.Join(".", properties);
        }

        public static string IntValueToString(IIntProperty intProperty, int value)
        {
            // The first named value equal to value wins; with none, the plain number is returned.
            var namedInt = intProperty.DataType.NamedValues.FirstOrDefault(w => w.Value == value);
            if (namedInt != null)
            {
                return namedInt.Name;
            }
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string DoubleValueToString(IDoubleProperty doubleProperty, double value)
        {
            // Matching uses exact double equality. Otherwise Digits sets the decimals, e.g. Digits
            // 2 turns 3.14159 into "3.14".
            var namedDouble = doubleProperty.DataType.NamedValues.FirstOrDefault(w => w.Value == value);
            if (namedDouble != null)
            {
                return namedDouble.Name;
            }

            string formatStringDigits = string.Format(System.Globalization.CultureInfo.InvariantCulture, "F{0}", doubleProperty.DataType.Digits);
            return value.ToString(formatStringDigits, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string GetSymbolPath(ISymbol symbol)
        {
            var symbolValues = symbol.Name;
            if (symbol.Owner != null)
            {
                // Recursing into the owner first puts the outermost owner at the front:
                // Temperature owned by an ownerless Oven yields "Oven.Temperature".
                symbolValues = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}",
                    GetSymbolPath(symbol.Owner), symbolValues);
            }
            return symbolValues;
        }
    }
}
