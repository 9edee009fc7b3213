using RALVORA.Common.i18n;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.Schema.ConfigurationParameters;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RALVORA.ConfigUI.ViewComponents
{
    internal partial class DetectorView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetectorView));
            this.m_DetectorAnalogOutputLabel = new System.Windows.Forms.Label();
            this.m_AnalogOutputLabel = new System.Windows.Forms.Label();
            this.m_DetectorEFCTypeLabel = new System.Windows.Forms.Label();
            this.m_DetectorMakeupGasLabel = new System.Windows.Forms.Label();
            this.m_MakeupLabel = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.m_DetectorTypeLabel = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.m_DetectorNameTextBox = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.m_DetectorTemperatureLimitTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_SignalSettingsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_DetectorAnalogOutputLabel
            // 
            resources.ApplyResources(this.m_DetectorAnalogOutputLabel, "m_DetectorAnalogOutputLabel");
            this.m_DetectorAnalogOutputLabel.Name = "m_DetectorAnalogOutputLabel";
            // 
            // m_AnalogOutputLabel
            // 
            resources.ApplyResources(this.m_AnalogOutputLabel, "m_AnalogOutputLabel");
            this.m_AnalogOutputLabel.Name = "m_AnalogOutputLabel";
            // 
            // m_DetectorEFCTypeLabel
            // 
            resources.ApplyResources(this.m_DetectorEFCTypeLabel, "m_DetectorEFCTypeLabel");
            this.m_DetectorEFCTypeLabel.Name = "m_DetectorEFCTypeLabel";
            // 
            // m_DetectorMakeupGasLabel
            // 
            resources.ApplyResources(this.m_DetectorMakeupGasLabel, "m_DetectorMakeupGasLabel");
            this.m_DetectorMakeupGasLabel.Name = "m_DetectorMakeupGasLabel";
            // 
            // m_MakeupLabel
            // 
            resources.ApplyResources(this.m_MakeupLabel, "m_MakeupLabel");
            this.m_MakeupLabel.Name = "m_MakeupLabel";
            // 
            // label85
            // 
            resources.ApplyResources(this.label85, "label85");
            this.label85.Name = "label85";
            // 
            // m_DetectorTypeLabel
            // 
            resources.ApplyResources(this.m_DetectorTypeLabel, "m_DetectorTypeLabel");
            this.m_DetectorTypeLabel.Name = "m_DetectorTypeLabel";
            // 
            // label90
            // 
            resources.ApplyResources(this.label90, "label90");
            this.label90.Name = "label90";
            // 
            // label91
            // 
            resources.ApplyResources(this.label91, "label91");
            this.label91.Name = "label91";
            // 
            // m_DetectorNameTextBox
            // 
            resources.ApplyResources(this.m_DetectorNameTextBox, "m_DetectorNameTextBox");
            this.m_DetectorNameTextBox.Name = "m_DetectorNameTextBox";
            this.m_DetectorNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.DetectorNameTextBox_Validating);
            // 
            // label92
            // 
            resources.ApplyResources(this.label92, "label92");
            this.label92.Name = "label92";
            // 
            // m_DetectorTemperatureLimitTextBox
            // 
            resources.ApplyResources(this.m_DetectorTemperatureLimitTextBox, "m_DetectorTemperatureLimitTextBox");
            this.m_DetectorTemperatureLimitTextBox.Name = "m_DetectorTemperatureLimitTextBox";
            this.m_DetectorTemperatureLimitTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.DetectorTemperatureLimitTextBox_Validating);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_SignalSettingsButton
            // 
            resources.ApplyResources(this.m_SignalSettingsButton, "m_SignalSettingsButton");
            this.m_SignalSettingsButton.Name = "m_SignalSettingsButton";
            this.m_SignalSettingsButton.UseVisualStyleBackColor = true;
            this.m_SignalSettingsButton.Click += new System.EventHandler(this.SignalSettingsButton_Click);
            // 
            // DetectorView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_SignalSettingsButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_DetectorTemperatureLimitTextBox);
            this.Controls.Add(this.m_DetectorAnalogOutputLabel);
            this.Controls.Add(this.m_AnalogOutputLabel);
            this.Controls.Add(this.m_DetectorEFCTypeLabel);
            this.Controls.Add(this.m_DetectorMakeupGasLabel);
            this.Controls.Add(this.m_MakeupLabel);
            this.Controls.Add(this.label85);
            this.Controls.Add(this.m_DetectorTypeLabel);
            this.Controls.Add(this.label90);
            this.Controls.Add(this.label91);
            this.Controls.Add(this.m_DetectorNameTextBox);
            this.Controls.Add(this.label92);
            this.Name = "DetectorView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_DetectorAnalogOutputLabel;
        private System.Windows.Forms.Label m_AnalogOutputLabel;
        private System.Windows.Forms.Label m_DetectorEFCTypeLabel;
        private System.Windows.Forms.Label m_DetectorMakeupGasLabel;
        private System.Windows.Forms.Label m_MakeupLabel;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label m_DetectorTypeLabel;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.TextBox m_DetectorNameTextBox;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.TextBox m_DetectorTemperatureLimitTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_SignalSettingsButton;
    }
}
