namespace RALVORA.ConfigUI.ViewComponents
{
    partial class InjectorView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InjectorView));
            this.m_InjectorOutletPressureLabel = new System.Windows.Forms.Label();
            this.m_OutletPressureLabel = new System.Windows.Forms.Label();
            this.m_InjectorTypeLabel = new System.Windows.Forms.Label();
            this.m_InjectorEFCTypeLabel = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.m_TemperatureLimitLabel = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.m_InjectorNameTextBox = new System.Windows.Forms.TextBox();
            this.m_NameLabel = new System.Windows.Forms.Label();
            this.m_InjectorTemperatureLimitTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_InjectorOutletPressureLabel
            // 
            resources.ApplyResources(this.m_InjectorOutletPressureLabel, "m_InjectorOutletPressureLabel");
            this.m_InjectorOutletPressureLabel.Name = "m_InjectorOutletPressureLabel";
            // 
            // m_OutletPressureLabel
            // 
            resources.ApplyResources(this.m_OutletPressureLabel, "m_OutletPressureLabel");
            this.m_OutletPressureLabel.Name = "m_OutletPressureLabel";
            // 
            // m_InjectorTypeLabel
            // 
            resources.ApplyResources(this.m_InjectorTypeLabel, "m_InjectorTypeLabel");
            this.m_InjectorTypeLabel.Name = "m_InjectorTypeLabel";
            // 
            // m_InjectorEFCTypeLabel
            // 
            resources.ApplyResources(this.m_InjectorEFCTypeLabel, "m_InjectorEFCTypeLabel");
            this.m_InjectorEFCTypeLabel.Name = "m_InjectorEFCTypeLabel";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // m_TemperatureLimitLabel
            // 
            resources.ApplyResources(this.m_TemperatureLimitLabel, "m_TemperatureLimitLabel");
            this.m_TemperatureLimitLabel.Name = "m_TemperatureLimitLabel";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // m_InjectorNameTextBox
            // 
            resources.ApplyResources(this.m_InjectorNameTextBox, "m_InjectorNameTextBox");
            this.m_InjectorNameTextBox.Name = "m_InjectorNameTextBox";
            this.m_InjectorNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.InjectorNameTextBox_Validating);
            // 
            // m_NameLabel
            // 
            resources.ApplyResources(this.m_NameLabel, "m_NameLabel");
            this.m_NameLabel.Name = "m_NameLabel";
            // 
            // m_InjectorTemperatureLimitTextBox
            // 
            resources.ApplyResources(this.m_InjectorTemperatureLimitTextBox, "m_InjectorTemperatureLimitTextBox");
            this.m_InjectorTemperatureLimitTextBox.Name = "m_InjectorTemperatureLimitTextBox";
            this.m_InjectorTemperatureLimitTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.InjectorTemperatureLimitTextBox_Validating);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // InjectorView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_InjectorTemperatureLimitTextBox);
            this.Controls.Add(this.m_InjectorOutletPressureLabel);
            this.Controls.Add(this.m_OutletPressureLabel);
            this.Controls.Add(this.m_InjectorTypeLabel);
            this.Controls.Add(this.m_InjectorEFCTypeLabel);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.m_TemperatureLimitLabel);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.m_InjectorNameTextBox);
            this.Controls.Add(this.m_NameLabel);
            this.Name = "InjectorView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label m_InjectorOutletPressureLabel;
        private System.Windows.Forms.Label m_OutletPressureLabel;
        private System.Windows.Forms.Label m_InjectorTypeLabel;
        private System.Windows.Forms.Label m_InjectorEFCTypeLabel;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label m_TemperatureLimitLabel;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox m_InjectorNameTextBox;
        private System.Windows.Forms.Label m_NameLabel;
        private System.Windows.Forms.TextBox m_InjectorTemperatureLimitTextBox;
        private System.Windows.Forms.Label label1;
    }
}
