/*
 * Looks up an enum value's display text in a resource manager.
 */
using System;
using System.Resources;
using System.Globalization;
namespace MELVIDOR.GC.TypeExtension
{
    public static class EnumExtensions
    {
        public static string GetDisplayName(this Enum parameter, ResourceManager resourceManager)
        {
            // The key is the type name and value name joined by an underscore: Color.Red gives
            // "Color_Red". A missing or empty resource gives "[[Red]]".
            string resourceString = resourceManager.GetString(parameter.GetType().Name + "_" + parameter);
            return string.IsNullOrEmpty(resourceString) ? string.Format(CultureInfo.InvariantCulture, "[[{0}]]", parameter) : resourceString;
        }
    }
}
