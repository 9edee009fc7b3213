using System.Globalization;
using System.Text;

namespace MELVIDOR.GC.Print
{
    /// <summary>
    /// A class containing some methods to help constructing a generic report.
    /// </summary>
    public static class ReportHelper
    {
        /// <summary>
        /// Write the text of a title.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="text">The text of the title.</param>
        /// <param name="doubleUnderline">Is the underline is double.</param>
        public static void AppendTitle(StringBuilder report, string text, bool doubleUnderline = false)
        {
            // The title is indented one tab so it lines up with its underline.
            report.Append("\t");
            report.AppendLine(text);

            char c = '-';
            if (doubleUnderline)
            {
                c = '=';
            }

            report.Append("\t");
            // The underline matches the title length in characters. A null title throws here.
            report.AppendLine(new string(c, text.Length));
            report.AppendLine();
        }

        /// <summary>
        /// Write the information of a field, with its unit if any.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="fieldValue">The value of the field.</param>
        /// <param name="unit">The unit of the field.</param>
        public static void AppendField(StringBuilder report, string fieldName, string fieldValue, string unit = null)
        {
            // Fields are indented two tabs, one deeper than titles.
            report.Append("\t\t");
            if (string.IsNullOrEmpty(unit))
            {
                // The field layout comes from the localized format string with placeholders 0 and
                // 1.
                report.AppendFormat(CultureInfo.CurrentCulture, i18n.ReportField, fieldName, fieldValue).AppendLine();
            }
            else
            {
                // The localized format receives the unit as placeholder 1 and the value as
                // placeholder 2.
                report.AppendFormat(CultureInfo.CurrentCulture, i18n.ReportFieldWithUnit, fieldName, unit, fieldValue).AppendLine();
            }
        }
    }
}
