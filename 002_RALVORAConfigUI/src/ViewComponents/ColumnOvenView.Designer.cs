namespace RALVORA.ConfigUI.ViewComponents
{
    internal partial class ColumnOvenView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnOvenView));
            this.m_CarrierGasLabel = new System.Windows.Forms.Label();
            this.m_ColumnOvenModeLabel = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.m_ColumnOvenNameTextBox = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.m_ColumnOvenTemperatureLimitTextBox = new System.Windows.Forms.TextBox();
            this.m_TemperatureLimitLabel = new System.Windows.Forms.Label();
            this.m_ColumnOvenCarrierGasLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_CarrierGasLabel
            // 
            resources.ApplyResources(this.m_CarrierGasLabel, "m_CarrierGasLabel");
            this.m_CarrierGasLabel.Name = "m_CarrierGasLabel";
            // 
            // m_ColumnOvenModeLabel
            // 
            resources.ApplyResources(this.m_ColumnOvenModeLabel, "m_ColumnOvenModeLabel");
            this.m_ColumnOvenModeLabel.Name = "m_ColumnOvenModeLabel";
            // 
            // label90
            // 
            resources.ApplyResources(this.label90, "label90");
            this.label90.Name = "label90";
            // 
            // m_ColumnOvenNameTextBox
            // 
            resources.ApplyResources(this.m_ColumnOvenNameTextBox, "m_ColumnOvenNameTextBox");
            this.m_ColumnOvenNameTextBox.Name = "m_ColumnOvenNameTextBox";
            this.m_ColumnOvenNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ColumnOvenNameTextBox_Validating);
            // 
            // label92
            // 
            resources.ApplyResources(this.label92, "label92");
            this.label92.Name = "label92";
            // 
            // m_ColumnOvenTemperatureLimitTextBox
            // 
            resources.ApplyResources(this.m_ColumnOvenTemperatureLimitTextBox, "m_ColumnOvenTemperatureLimitTextBox");
            this.m_ColumnOvenTemperatureLimitTextBox.Name = "m_ColumnOvenTemperatureLimitTextBox";
            this.m_ColumnOvenTemperatureLimitTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ColumnOvenTemperatureLimitTextBox_Validating);
            // 
            // m_TemperatureLimitLabel
            // 
            resources.ApplyResources(this.m_TemperatureLimitLabel, "m_TemperatureLimitLabel");
            this.m_TemperatureLimitLabel.Name = "m_TemperatureLimitLabel";
            // 
            // m_ColumnOvenCarrierGasLabel
            // 
            resources.ApplyResources(this.m_ColumnOvenCarrierGasLabel, "m_ColumnOvenCarrierGasLabel");
            this.m_ColumnOvenCarrierGasLabel.Name = "m_ColumnOvenCarrierGasLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ColumnOvenView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_ColumnOvenCarrierGasLabel);
            this.Controls.Add(this.m_ColumnOvenTemperatureLimitTextBox);
            this.Controls.Add(this.m_TemperatureLimitLabel);
            this.Controls.Add(this.m_CarrierGasLabel);
            this.Controls.Add(this.m_ColumnOvenModeLabel);
            this.Controls.Add(this.label90);
            this.Controls.Add(this.m_ColumnOvenNameTextBox);
            this.Controls.Add(this.label92);
            this.Name = "ColumnOvenView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_CarrierGasLabel;
        private System.Windows.Forms.Label m_ColumnOvenModeLabel;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.TextBox m_ColumnOvenNameTextBox;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.TextBox m_ColumnOvenTemperatureLimitTextBox;
        private System.Windows.Forms.Label m_TemperatureLimitLabel;
        private System.Windows.Forms.Label m_ColumnOvenCarrierGasLabel;
        private System.Windows.Forms.Label label1;
    }
}
