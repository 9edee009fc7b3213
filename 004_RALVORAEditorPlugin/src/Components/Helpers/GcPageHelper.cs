using System.Globalization;
using System.Linq;
using Dionex.Chromeleon.DDK.V2.Symbols.Client;

namespace RALVORA.EditorPlugin.Components.Helpers
{
    /// <summary>
    /// Common code of the pages that implement IGcPage.
    /// </summary>
    internal static class GcPageHelper
    {
        /// <summary>
        /// The GcSide attribute given on the device or, with its GC ramp attributes, on one of its
        /// structs (such as the inlet's Pressure); null when none gives a whole number.
        /// </summary>
        public static int? GetGcSideAttributeValue(IDevice device)
        {
            string gcSide = new ISymbol[] { device }.Concat(device.ChildrenOfType(SymbolType.Struct)).Select(x => x.GetAttribute("GcSide")).FirstOrDefault(x => x != null);
            int side;
            return int.TryParse(gcSide, NumberStyles.Integer, CultureInfo.InvariantCulture, out side) ? side : (int?)null;
        }
    }
}
