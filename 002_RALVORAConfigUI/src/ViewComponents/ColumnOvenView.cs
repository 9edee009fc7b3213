/*
 * Shows one column oven's settings and writes the editable ones back. UpdateColumnOvenView loads
 * the name, the temperature limit and the read-only mode and carrier gas labels from a
 * ConfigurationDriverColumnOven, and enables the view only when the oven is configured.
 * UpdateColumnOvenParameter copies the two text boxes back into that object. ValidateModule checks
 * both boxes while the view is enabled, and each box's Validating handler reruns it and then calls
 * OnRefreshModulesErrorRequest when the box loses focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RALVORA.Common.i18n;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.Schema.ConfigurationParameters;

namespace RALVORA.ConfigUI.ViewComponents
{
    internal partial class ColumnOvenView : BaseView
    {

        public ColumnOvenView()
        {
            InitializeComponent();
        }

        public override IEnumerable<String> ModuleNames
        {
            get
            {
                // The name is returned even while the view is disabled, so it always appears in
                // the module name list.
                return new List<string> { m_ColumnOvenNameTextBox.Text };
            }
        }

        public override Dictionary<Control, string> ValidateModule()
        {
            Dictionary<Control, string> outputDictionary = new Dictionary<Control, string>();

            string nameValidationError = String.Empty;
            string temperatureLimitValidationError = String.Empty;

            // A disabled view skips both checks but still returns both keys, each with an empty
            // message.
            if (this.Enabled)
            {
                nameValidationError = OnModuleNameValidationRequest(m_ColumnOvenNameTextBox.Text);
                
                int tempLimit = 0;
                
                bool parseResult = Int32.TryParse(m_ColumnOvenTemperatureLimitTextBox.Text, out tempLimit);

                if (!parseResult)
                {
                    temperatureLimitValidationError = RALVORA.Common.i18n.i18n.PleaseEnterValidTemperatureLimit;
                }

                // A failed parse leaves tempLimit at 0, which is also out of range, so both checks
                // give the same message. Bounds are inclusive: 50 and 450 pass, while 49, 451 and
                // "abc" fail.
                if (tempLimit < 50 || tempLimit > 450)
                {
                    temperatureLimitValidationError = RALVORA.Common.i18n.i18n.PleaseEnterValidTemperatureLimit;
                }
            }
            // Both boxes are always added, with String.Empty meaning no error, so callers get
            // exactly two entries.
            outputDictionary.Add(m_ColumnOvenNameTextBox, nameValidationError);
            outputDictionary.Add(m_ColumnOvenTemperatureLimitTextBox, temperatureLimitValidationError);

            return outputDictionary;
        }

        public void UpdateColumnOvenView(ConfigurationDriverColumnOven columnOven)
        {
            this.Enabled = columnOven.Configured;
            m_ColumnOvenNameTextBox.Text = columnOven.Name;
            m_ColumnOvenTemperatureLimitTextBox.Text = columnOven.TemperatureLimit.ToString(System.Globalization.CultureInfo.CurrentCulture);
            m_ColumnOvenModeLabel.Text = columnOven.Mode.GetDisplayName(EnumResources.ResourceManager);
            m_ColumnOvenCarrierGasLabel.Text = columnOven.CarrierGas.GetDisplayName(EnumResources.ResourceManager);
        }

        public void UpdateColumnOvenParameter(ConfigurationDriverColumnOven columnOven)
        {
            columnOven.Name = m_ColumnOvenNameTextBox.Text;
            // Int32.Parse throws on text that is not an integer in the current culture, so this
            // should run only after ValidateModule reports no error for this box. Mode and carrier
            // gas are display-only and are not written back.
            columnOven.TemperatureLimit = Int32.Parse(m_ColumnOvenTemperatureLimitTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
        }

        public void SetSimulation(bool simulation)
        {
            // Simulation locks only the temperature limit box; the name stays editable.
            m_ColumnOvenTemperatureLimitTextBox.Enabled = !simulation;
        }

        private void ColumnOvenNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The dictionary returned here is discarded and e.Cancel is left unset, so focus is
            // never held on a bad value.
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }

        private void ColumnOvenTemperatureLimitTextBox_Validating(object sender, CancelEventArgs e)
        {
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }
    }
}
