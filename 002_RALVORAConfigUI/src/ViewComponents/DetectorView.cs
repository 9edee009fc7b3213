/*
 * Shows one detector's settings and writes them back, including signal scaling that is edited in a
 * separate dialog. UpdateDetectorView fills the controls from a ConfigurationDriverDetector and
 * enables the view only when its type is not None. It also caches the offset, factor and unit in
 * fields. SignalSettingsButton_Click lets SignalSettingsView change that cache, and
 * UpdateDetectorParameter copies the name, the temperature limit and the cached signal values
 * back. ValidateModule checks the name and limit while the view is enabled, and both Validating
 * handlers rerun it and call OnRefreshModulesErrorRequest.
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
    internal partial class DetectorView : BaseView
    {
        // private fields only for data you're saving temporarilty 
        Int32 m_SignalOffset;
        /// <summary>
        /// Together with m_SignalOffset and m_SignalUnit, this holds the signal settings between
        /// UpdateDetectorView and UpdateDetectorParameter. No control shows them, so these fields
        /// are the view's only copy.
        /// </summary>
        Double m_SignalFactor;
        String m_SignalUnit;

        public DetectorView()
        {
            InitializeComponent();
        }

        public void SetSimulation(bool simulation)
        {
            // Simulation locks only the temperature limit box; the name stays editable.
            m_DetectorTemperatureLimitTextBox.Enabled = !simulation;
        }

        public override IEnumerable<String> ModuleNames
        {
            get
            {
                // A disabled detector, meaning one whose type is None, contributes no names.
                if (this.Enabled)
                {
                    return new List<String> { m_DetectorNameTextBox.Text };
                }
                else
                {
                    return new List<String>();
                }
            }
        }

        public override Dictionary<Control, string> ValidateModule()
        {
            Dictionary<Control, string> outputDictionary = new Dictionary<Control, string>();

            string nameValidationError = String.Empty;
            string temperatureLimitValidationError = String.Empty;

            // When the view is disabled, both messages stay empty.
            if (this.Enabled)
            {
                nameValidationError = OnModuleNameValidationRequest(m_DetectorNameTextBox.Text);

                Int32 tempLimit = 0;

                bool parseResult = Int32.TryParse(m_DetectorTemperatureLimitTextBox.Text, out tempLimit);

                if (!parseResult)
                {
                    temperatureLimitValidationError = RALVORA.Common.i18n.i18n.PleaseEnterValidTemperatureLimit;
                }

                // A failed parse leaves tempLimit at 0, which also fails here. Bounds are
                // inclusive: 50 and 450 pass, while 49 and 451 fail.
                if (tempLimit < 50 || tempLimit > 450)
                {
                    temperatureLimitValidationError = RALVORA.Common.i18n.i18n.PleaseEnterValidTemperatureLimit;
                }
            }
            // Both boxes are always present in the result, with an empty string meaning no error.
            outputDictionary.Add(m_DetectorNameTextBox, nameValidationError);
            outputDictionary.Add(m_DetectorTemperatureLimitTextBox, temperatureLimitValidationError);

            return outputDictionary;
        }

        public void UpdateDetectorView(ConfigurationDriverDetector detector)
        {
            // Any type other than DetectorType.None enables the view, which also turns on
            // validation and name reporting.
            this.Enabled = detector.Type != DetectorType.None;

            m_DetectorNameTextBox.Text = detector.Name;
            m_DetectorTypeLabel.Text = detector.Type.GetDisplayName(EnumResources.ResourceManager);
            m_DetectorTemperatureLimitTextBox.Text = detector.TemperatureLimit.ToString(System.Globalization.CultureInfo.CurrentCulture);
            m_DetectorAnalogOutputLabel.Text = detector.AnalogOut.ToPresentNotPresent();
            m_DetectorEFCTypeLabel.Text = detector.EFCType.GetDisplayName(EnumResources.ResourceManager);
            // The makeup gas caption and value are shown only when an EFC type is set; the value
            // text is still assigned while hidden.
            var showMakeupGas = detector.EFCType != DetectorEFCType.None;
            m_MakeupLabel.Visible = showMakeupGas;
            m_DetectorMakeupGasLabel.Visible = showMakeupGas;
            m_DetectorMakeupGasLabel.Text = detector.MakeupGas.GetDisplayName(EnumResources.ResourceManager);

            // These values are cached for the dialog and for UpdateDetectorParameter. If the
            // button is never used, the loaded values are written back unchanged.
            m_SignalOffset = detector.Offset;
            m_SignalFactor = detector.Factor;
            m_SignalUnit = detector.Unit;
        }

        public void UpdateDetectorParameter(ConfigurationDriverDetector detector)
        {
            detector.Name = m_DetectorNameTextBox.Text;
            // Int32.Parse throws on non-integer text, so this should run only after ValidateModule
            // reports no error for the limit box.
            detector.TemperatureLimit = Int32.Parse(m_DetectorTemperatureLimitTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            detector.Offset = m_SignalOffset;
            detector.Factor = m_SignalFactor;
            detector.Unit = m_SignalUnit;
        }

        private void DetectorNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The dictionary is discarded and e.Cancel is left unset, so focus is never held on a
            // bad value.
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }

        private void DetectorTemperatureLimitTextBox_Validating(object sender, CancelEventArgs e)
        {
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }

        private void SignalSettingsButton_Click(object sender, EventArgs e)
        {
            // The dialog starts from the cached values, so a second opening shows whatever was
            // accepted the first time.
            SignalSettingsView signalSettingsView = new SignalSettingsView(m_SignalUnit, m_SignalFactor, m_SignalOffset);
            DialogResult result = signalSettingsView.ShowDialog();

            // Any result other than OK leaves the cache as it was. Accepted changes reach the
            // detector only when UpdateDetectorParameter runs.
            if (result == DialogResult.OK)
            {
                m_SignalOffset = signalSettingsView.Offset;
                m_SignalFactor = signalSettingsView.Factor;
                m_SignalUnit = signalSettingsView.Unit;
            }
        }
    }
}
