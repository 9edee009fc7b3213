/*
 * Shows one injector's settings and writes its name and temperature limit back. UpdateInjectorView
 * enables the whole view only when the injector type is not None. While the view is disabled,
 * ModuleNames is empty and ValidateModule reports no errors. Both text boxes' Validating handlers
 * rerun the check and then ask for module errors to be refreshed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;

// ReSharper disable LocalizableElement
namespace RALVORA.ConfigUI.ViewComponents
{
    internal partial class InjectorView : BaseView
    {
        public InjectorView()
        {
            InitializeComponent();
        }

        public void SetSimulation(bool simulation)
        {
            // In simulation the temperature limit cannot be edited, but ValidateModule still
            // checks it while the view is enabled.
            m_InjectorTemperatureLimitTextBox.Enabled = !simulation;
        }

        public override IEnumerable<string> ModuleNames
        {
            get
            {
                if (Enabled)
                {
                    return new List<string> { m_InjectorNameTextBox.Text };
                }

                // A disabled view adds no name to the module name list.
                return new List<string>();
            }
        }

        public override Dictionary<Control, string> ValidateModule()
        {
            var errors = new Dictionary<Control, string>();

            var moduleNameInvalidMessage = String.Empty;
            var TemperatureLimitInvalidMessage = String.Empty;

            if (Enabled)
            {
                moduleNameInvalidMessage = OnModuleNameValidationRequest(m_InjectorNameTextBox.Text);

                int temperatureLimit;
                if (!int.TryParse(m_InjectorTemperatureLimitTextBox.Text, out temperatureLimit))
                {
                    TemperatureLimitInvalidMessage = i18n.PleaseEnterValidTemperatureLimit;
                }

                // The limit must be 50 to 450 inclusive: "450" passes and "30" fails; text that
                // fails to parse leaves 0, which fails this check too.
                if (temperatureLimit < 50 || temperatureLimit > 450)
                {
                    TemperatureLimitInvalidMessage = i18n.PleaseEnterValidTemperatureLimit;
                }
            }

            errors.Add(m_InjectorNameTextBox, moduleNameInvalidMessage);
            errors.Add(m_InjectorTemperatureLimitTextBox, TemperatureLimitInvalidMessage);

            return errors;
        }

        public void UpdateInjectorView(ConfigurationDriverInjector injector)
        {
            // Type None disables the view, which also removes its name and turns off its
            // validation.
            Enabled = injector.Type != InjectorType.None;

            m_InjectorNameTextBox.Text = injector.Name;
            m_InjectorTypeLabel.Text = injector.Type.GetDisplayName(EnumResources.ResourceManager);
            m_InjectorTemperatureLimitTextBox.Text = injector.TemperatureLimit.ToString(CultureInfo.CurrentCulture);
            m_InjectorEFCTypeLabel.Text = injector.EFCType.GetDisplayName(EnumResources.ResourceManager);

            // Outlet pressure is shown only with EFC
            var showOutletPressure = injector.EFCType != InjectorEFCType.None;
            m_InjectorOutletPressureLabel.Visible = showOutletPressure;
            m_OutletPressureLabel.Visible = showOutletPressure;
            // The pressure text is set even when the labels are hidden.
            m_InjectorOutletPressureLabel.Text = injector.OutletPressure.GetDisplayName(EnumResources.ResourceManager);
        }

        public void UpdateInjectorParameter(ConfigurationDriverInjector injector)
        {
            injector.Name = m_InjectorNameTextBox.Text;
            // int.Parse throws on text that is not a whole number, so the text is expected to have
            // passed ValidateModule first.
            injector.TemperatureLimit = int.Parse(m_InjectorTemperatureLimitTextBox.Text, CultureInfo.CurrentCulture);
        }

        private void InjectorNameTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }

        private void InjectorTemperatureLimitTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }
    }
}
// ReSharper restore LocalizableElement
