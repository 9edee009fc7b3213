/*
 * Fills combo boxes and grid combo columns with the localized names of an enum's values, in the
 * order Enum.GetValues returns them. It converts between a selection and an enum value by position
 * in that same order. Conversions only match when the items were filled by InitializeFromEnum for
 * the same T.
 */
using System;
using System.Resources;
using System.Globalization;
using System.Windows.Forms;
using MELVIDOR.GC.TypeExtension;

namespace MELVIDOR.GC.UI
{
    public static class ComboBoxHelper
    {

        /// <summary>
        /// Init combobox from enum type.
        /// </summary>
        public static void InitializeFromEnum<T>(DataGridViewComboBoxColumn comboBox, ResourceManager resourceManager)
        {
            var comboArray = Enum.GetValues(typeof(T));
            comboBox.Items.Clear();
            comboBox.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            for (int i = 0; i < comboArray.Length; i++)
            {
                comboBox.Items.Add(((Enum)comboArray.GetValue(i)).GetDisplayName(resourceManager));
            }
        }

        public static void InitializeFromEnum<T>(ComboBox comboBox, ResourceManager resourceManager)
        {
            var comboArray = Enum.GetValues(typeof(T));
            comboBox.Items.Clear();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int i = 0; i < comboArray.Length; i++)
            {
                comboBox.Items.Add(((Enum)comboArray.GetValue(i)).GetDisplayName(resourceManager));
            }
        }

        /// <summary>
        /// Convert combobox value to enum value
        /// </summary>
        public static T ComboBoxToEnum<T>(ListControl comboBox)
        {
            var enumValues = Enum.GetValues(typeof(T));
            // The selected index is used as a position in the value array, so a SelectedIndex of
            // -1 (nothing selected) throws.
            return (T)enumValues.GetValue(comboBox.SelectedIndex);
        }

        public static T ComboBoxToEnum<T>(DataGridViewComboBoxCell comboBox)
        {
            var enumValues = Enum.GetValues(typeof(T));
            // The cell value is matched by its display text. Text not among the items gives
            // IndexOf -1, which throws in GetValue.
            return (T)enumValues.GetValue(comboBox.Items.IndexOf(comboBox.Value.ToString()));
        }

        /// <summary>
        /// Convert enum value to combobox value
        /// </summary>
        public static void EnumToComboBox<T>(ListControl comboBox, T enumValue)
        {
            // Uses the enum's numeric value as the index, which matches the fill order only when
            // the values run 0, 1, 2 and so on. With {A=0, B=5}, B would select index 5, although
            // it sits at position 1.
            comboBox.SelectedIndex = (Int32)Convert.ChangeType(enumValue, typeof(Int32), CultureInfo.InvariantCulture);
        }

    }
}
