/*
 * Shows a message box with right-aligned, right-to-left reading options added when the owner
 * control is set to right-to-left. For an owner that is not a control, it checks the current UI
 * culture instead.
 */
using System.Globalization;
using System.Windows.Forms;

namespace MELVIDOR.GC.UI
{
    public static class RightToLeftAwareMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            if (IsRightToLeft(owner))
            {
                options |= MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
            }

            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options);
        }

        private static bool IsRightToLeft(IWin32Window owner)
        {
            var control = owner as Control;

            // A control whose RightToLeft is Inherit counts as left-to-right here, and the culture
            // is not consulted.
            if (control != null)
            {
                return control.RightToLeft == RightToLeft.Yes;
            }

            return CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;
        }
    }
}
