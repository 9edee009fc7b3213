namespace RALVORA.ConfigUI.ViewComponents
{
    partial class GeneralView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralView));
            this.m_FirmwareVersionLabel = new System.Windows.Forms.Label();
            this.m_FirmwareVersion = new System.Windows.Forms.Label();
            this.m_ConfigurationComboBox = new System.Windows.Forms.ComboBox();
            this.m_SimulationCheckBox = new System.Windows.Forms.CheckBox();
            this.m_GetConfigurationButton = new System.Windows.Forms.Button();
            this.m_PressureUnitComboBox = new System.Windows.Forms.ComboBox();
            this.m_PressureUnitLabel = new System.Windows.Forms.Label();
            this.m_IPAddressTextBox = new System.Windows.Forms.TextBox();
            this.m_IPAddresslabel = new System.Windows.Forms.Label();
            this.m_DeviceNameTextBox = new System.Windows.Forms.TextBox();
            this.m_DeviceNamelabel = new System.Windows.Forms.Label();
            this.m_DataTCPPortLabel = new System.Windows.Forms.Label();
            this.m_DataTCPPortTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_FirmwareVersionLabel
            // 
            resources.ApplyResources(this.m_FirmwareVersionLabel, "m_FirmwareVersionLabel");
            this.m_FirmwareVersionLabel.Name = "m_FirmwareVersionLabel";
            // 
            // m_FirmwareVersion
            // 
            resources.ApplyResources(this.m_FirmwareVersion, "m_FirmwareVersion");
            this.m_FirmwareVersion.Name = "m_FirmwareVersion";
            // 
            // m_ConfigurationComboBox
            // 
            this.m_ConfigurationComboBox.FormattingEnabled = true;
            this.m_ConfigurationComboBox.Items.AddRange(new object[] {
            resources.GetString("m_ConfigurationComboBox.Items"),
            resources.GetString("m_ConfigurationComboBox.Items1"),
            resources.GetString("m_ConfigurationComboBox.Items2")});
            resources.ApplyResources(this.m_ConfigurationComboBox, "m_ConfigurationComboBox");
            this.m_ConfigurationComboBox.Name = "m_ConfigurationComboBox";
            // 
            // m_SimulationCheckBox
            // 
            resources.ApplyResources(this.m_SimulationCheckBox, "m_SimulationCheckBox");
            this.m_SimulationCheckBox.Name = "m_SimulationCheckBox";
            this.m_SimulationCheckBox.UseVisualStyleBackColor = true;
            this.m_SimulationCheckBox.CheckedChanged += new System.EventHandler(this.SimulationCheckBox_CheckedChanged);
            // 
            // m_GetConfigurationButton
            // 
            resources.ApplyResources(this.m_GetConfigurationButton, "m_GetConfigurationButton");
            this.m_GetConfigurationButton.Name = "m_GetConfigurationButton";
            this.m_GetConfigurationButton.UseVisualStyleBackColor = true;
            this.m_GetConfigurationButton.Click += new System.EventHandler(this.GetConfigurationButton_Click);
            // 
            // m_PressureUnitComboBox
            // 
            this.m_PressureUnitComboBox.FormattingEnabled = true;
            this.m_PressureUnitComboBox.Items.AddRange(new object[] {
            resources.GetString("m_PressureUnitComboBox.Items"),
            resources.GetString("m_PressureUnitComboBox.Items1"),
            resources.GetString("m_PressureUnitComboBox.Items2")});
            resources.ApplyResources(this.m_PressureUnitComboBox, "m_PressureUnitComboBox");
            this.m_PressureUnitComboBox.Name = "m_PressureUnitComboBox";
            // 
            // m_PressureUnitLabel
            // 
            resources.ApplyResources(this.m_PressureUnitLabel, "m_PressureUnitLabel");
            this.m_PressureUnitLabel.Name = "m_PressureUnitLabel";
            // 
            // m_IPAddressTextBox
            // 
            resources.ApplyResources(this.m_IPAddressTextBox, "m_IPAddressTextBox");
            this.m_IPAddressTextBox.Name = "m_IPAddressTextBox";
            this.m_IPAddressTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.IPAddressTextBox_Validating);
            // 
            // m_IPAddresslabel
            // 
            resources.ApplyResources(this.m_IPAddresslabel, "m_IPAddresslabel");
            this.m_IPAddresslabel.Name = "m_IPAddresslabel";
            // 
            // m_DeviceNameTextBox
            // 
            resources.ApplyResources(this.m_DeviceNameTextBox, "m_DeviceNameTextBox");
            this.m_DeviceNameTextBox.Name = "m_DeviceNameTextBox";
            this.m_DeviceNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.DeviceNameTextBox_Validating);
            // 
            // m_DeviceNamelabel
            // 
            resources.ApplyResources(this.m_DeviceNamelabel, "m_DeviceNamelabel");
            this.m_DeviceNamelabel.Name = "m_DeviceNamelabel";
            // 
            // m_DataTCPPortLabel
            // 
            resources.ApplyResources(this.m_DataTCPPortLabel, "m_DataTCPPortLabel");
            this.m_DataTCPPortLabel.Name = "m_DataTCPPortLabel";
            // 
            // m_DataTCPPortTextBox
            // 
            resources.ApplyResources(this.m_DataTCPPortTextBox, "m_DataTCPPortTextBox");
            this.m_DataTCPPortTextBox.Name = "m_DataTCPPortTextBox";
            this.m_DataTCPPortTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.DataTCPPortTextBox_Validating);
            // 
            // GeneralView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_DataTCPPortTextBox);
            this.Controls.Add(this.m_DataTCPPortLabel);
            this.Controls.Add(this.m_FirmwareVersionLabel);
            this.Controls.Add(this.m_FirmwareVersion);
            this.Controls.Add(this.m_ConfigurationComboBox);
            this.Controls.Add(this.m_SimulationCheckBox);
            this.Controls.Add(this.m_GetConfigurationButton);
            this.Controls.Add(this.m_PressureUnitComboBox);
            this.Controls.Add(this.m_PressureUnitLabel);
            this.Controls.Add(this.m_IPAddressTextBox);
            this.Controls.Add(this.m_IPAddresslabel);
            this.Controls.Add(this.m_DeviceNameTextBox);
            this.Controls.Add(this.m_DeviceNamelabel);
            this.Name = "GeneralView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_FirmwareVersionLabel;
        private System.Windows.Forms.Label m_FirmwareVersion;
        private System.Windows.Forms.ComboBox m_ConfigurationComboBox;
        private System.Windows.Forms.CheckBox m_SimulationCheckBox;
        private System.Windows.Forms.Button m_GetConfigurationButton;
        private System.Windows.Forms.ComboBox m_PressureUnitComboBox;
        private System.Windows.Forms.Label m_PressureUnitLabel;
        private System.Windows.Forms.TextBox m_IPAddressTextBox;
        private System.Windows.Forms.Label m_IPAddresslabel;
        private System.Windows.Forms.TextBox m_DeviceNameTextBox;
        private System.Windows.Forms.Label m_DeviceNamelabel;
        private System.Windows.Forms.Label m_DataTCPPortLabel;
        private System.Windows.Forms.TextBox m_DataTCPPortTextBox;
    }
}
