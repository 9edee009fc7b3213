/*
 * Edits the general driver settings: UpdateGeneralView fills the controls from a
 * ConfigurationDriverGeneral and UpdateGeneralParameter writes them back into one. The simulation
 * check box decides which controls are enabled and raises SimulationChanged. The button raises
 * GetConfigurationClicked with the current connection fields. ValidateModule returns one message
 * per checked text box, and each text box's Validating handler reruns it and then asks for module
 * errors to be refreshed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MELVIDOR.GC.UI;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.ConfigUI.Events;

// ReSharper disable LocalizableElement
namespace RALVORA.ConfigUI.ViewComponents
{
    internal partial class GeneralView : BaseView
    {
        public event EventHandler<GetConfigurationEventArgs> GetConfigurationClicked;
        public event EventHandler<SimulationChangedEventArgs> SimulationChanged;

        public GeneralView()
        {
            InitializeComponent();
            ComboBoxHelper.InitializeFromEnum<PressureUnit>(m_PressureUnitComboBox, EnumResources.ResourceManager);
            ComboBoxHelper.InitializeFromEnum<SimulationConfiguration>(m_ConfigurationComboBox, EnumResources.ResourceManager);
            // Runs the check box handler once so the enabled states match the check box before any
            // values are loaded.
            SimulationCheckBox_CheckedChanged(this, new EventArgs());
        }

        public void UpdateGeneralView(ConfigurationDriverGeneral general)
        {
            m_DeviceNameTextBox.Text = general.DeviceName;
            m_IPAddressTextBox.Text = general.IPAddress;
            m_DataTCPPortTextBox.Text = general.DataTCPPort.ToString(CultureInfo.CurrentCulture);
            // Changing Checked raises CheckedChanged, which updates the enabled controls and
            // raises SimulationChanged; setting the same value raises nothing.
            m_SimulationCheckBox.Checked = general.Simulation;
            // A version above zero shows with two decimals in invariant culture, so 2 shows as
            // "2.00"; zero or below shows "-".
            m_FirmwareVersionLabel.Text = general.FirmwareVersion > 0 ? general.FirmwareVersion.ToString("F2", CultureInfo.InvariantCulture) : "-";

            ComboBoxHelper.EnumToComboBox(m_PressureUnitComboBox, general.PressureUnit);
            ComboBoxHelper.EnumToComboBox(m_ConfigurationComboBox, general.SimulationConfiguration);
        }

        public void UpdateGeneralParameter(ConfigurationDriverGeneral general)
        {
            general.DeviceName = m_DeviceNameTextBox.Text;
            general.IPAddress = m_IPAddressTextBox.Text;
            // ValidateModule checks the port only out of simulation; in simulation, text that is no
            // number keeps the stored port.
            int dataTCPPort;
            // The port is parsed with the current culture, the same culture UpdateGeneralView used
            // to write it.
            if (int.TryParse(m_DataTCPPortTextBox.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out dataTCPPort))
            {
                general.DataTCPPort = dataTCPPort;
            }
            general.Simulation = m_SimulationCheckBox.Checked;
            general.PressureUnit = ComboBoxHelper.ComboBoxToEnum<PressureUnit>(m_PressureUnitComboBox);
            general.SimulationConfiguration = ComboBoxHelper.ComboBoxToEnum<SimulationConfiguration>(m_ConfigurationComboBox);
        }

        public override IEnumerable<string> ModuleNames
        {
            // There is always exactly one entry, even when the name is empty.
            get { return new List<string> { m_DeviceNameTextBox.Text }; }
        }

        public override Dictionary<Control, string> ValidateModule()
        {
            var errors = new Dictionary<Control, string>();

            var moduleNameInvalidMessage = string.Empty;

            // The device name is checked whether or not simulation is on.
            moduleNameInvalidMessage = OnModuleNameValidationRequest(m_DeviceNameTextBox.Text);

            errors.Add(m_DeviceNameTextBox, moduleNameInvalidMessage);

            var IPAddressInvalidMessage = String.Empty;
            var DataTCPPortInvalidMessage = String.Empty;

            // In simulation the IP address and port are not checked, so their entries stay empty.
            if (!m_SimulationCheckBox.Checked)
            {
                var regex = new Regex(@"^((0|1[0-9]{0,2}|2[0-9]{0,1}|2[0-4][0-9]|25[0-5]|[3-9][0-9]{0,1})\.){3}(0|1[0-9]{0,2}|2[0-9]{0,1}|2[0-4][0-9]|25[0-5]|[3-9][0-9]{0,1})$");
                if (!regex.Match(m_IPAddressTextBox.Text).Success)
                {
                    IPAddressInvalidMessage = i18n.PleaseEnterAValidIPAddress;
                }

                // This runs after the pattern check, so an empty box reports that the address is
                // required rather than that it is invalid.
                if (String.IsNullOrEmpty(m_IPAddressTextBox.Text))
                {
                    IPAddressInvalidMessage = i18n.IPAddressIsRequired;
                }

                int DataTCPPort;
                if (!int.TryParse(m_DataTCPPortTextBox.Text, out DataTCPPort))
                {
                    DataTCPPortInvalidMessage = i18n.PleaseEnterAValidDataTCPPort;
                }

                // When parsing fails, DataTCPPort is 0 and this range check fails too; "70000"
                // parses but is above 65535, so it also fails here.
                if (DataTCPPort < 1 || DataTCPPort > 65535)
                {
                    DataTCPPortInvalidMessage = i18n.PleaseEnterAValidDataTCPPort;
                }
            }

            // Every control gets an entry, holding String.Empty where its check passed or was
            // skipped.
            errors.Add(m_IPAddressTextBox, IPAddressInvalidMessage);
            errors.Add(m_DataTCPPortTextBox, DataTCPPortInvalidMessage);

            return errors;
        }

        private void DeviceNameTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }

        private void IPAddressTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }

        private void DataTCPPortTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }

        private void GetConfigurationButton_Click(object sender, EventArgs e)
        {
            // Copying the delegate first lets the null check and the call use the same handlers;
            // the port is passed on as raw, unparsed text.
            var handlers = GetConfigurationClicked;
            if (handlers != null)
            {
                handlers(this, new GetConfigurationEventArgs(m_IPAddressTextBox.Text, m_DataTCPPortTextBox.Text, m_SimulationCheckBox.Checked,
                                                                ComboBoxHelper.ComboBoxToEnum<SimulationConfiguration>(m_ConfigurationComboBox)));
            }
        }

        private void SimulationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking simulation enables the configuration choice and disables the address, port
            // and pressure unit controls; unchecking reverses each of these.
            m_ConfigurationComboBox.Enabled = m_SimulationCheckBox.Checked;
            m_DataTCPPortLabel.Enabled = !m_SimulationCheckBox.Checked;
            m_DataTCPPortTextBox.Enabled = !m_SimulationCheckBox.Checked;
            m_IPAddressTextBox.Enabled = !m_SimulationCheckBox.Checked;
            m_IPAddresslabel.Enabled = !m_SimulationCheckBox.Checked;
            m_PressureUnitComboBox.Enabled = !m_SimulationCheckBox.Checked;

            var handlers = SimulationChanged;
            if (handlers != null)
            {
                handlers(this, new SimulationChangedEventArgs(m_SimulationCheckBox.Checked));
            }
        }
    }
}
// ReSharper restore LocalizableElement
