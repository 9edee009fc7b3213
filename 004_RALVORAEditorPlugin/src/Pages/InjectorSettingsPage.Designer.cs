namespace RALVORA.EditorPlugin.Pages
{
    partial class InjectorSettingsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel m_InjectorSettingsFlowLayout;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label m_InjectorTypeLabel;
        private System.Windows.Forms.Label label1;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine separatorLine1;
        private System.Windows.Forms.Panel m_TemperaturePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_TemperaturePropertyRangeLabel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_TemperaturePropertyStepTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel m_EnableTemperatureControlPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox m_EnableTemperaturePropertyStepCheckBox;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InjectorSettingsPage));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_InjectorTypeLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_InjectorSettingsFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.separatorLine1 = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_EnableTemperatureControlPanel = new System.Windows.Forms.Panel();
            this.m_EnableTemperaturePropertyStepCheckBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox();
            this.m_TemperaturePanel = new System.Windows.Forms.Panel();
            this.m_TemperaturePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.m_TemperaturePropertyStepTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_InjectorSettingsFlowLayout.SuspendLayout();
            this.m_EnableTemperatureControlPanel.SuspendLayout();
            this.m_TemperaturePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.m_InjectorSettingsFlowLayout);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Controls.Add(this.m_InjectorTypeLabel);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // m_InjectorTypeLabel
            // 
            resources.ApplyResources(this.m_InjectorTypeLabel, "m_InjectorTypeLabel");
            this.m_InjectorTypeLabel.Name = "m_InjectorTypeLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_InjectorSettingsFlowLayout
            // 
            resources.ApplyResources(this.m_InjectorSettingsFlowLayout, "m_InjectorSettingsFlowLayout");
            this.m_InjectorSettingsFlowLayout.Controls.Add(this.separatorLine1);
            this.m_InjectorSettingsFlowLayout.Controls.Add(this.m_EnableTemperatureControlPanel);
            this.m_InjectorSettingsFlowLayout.Controls.Add(this.m_TemperaturePanel);
            this.m_InjectorSettingsFlowLayout.Name = "m_InjectorSettingsFlowLayout";
            // 
            // separatorLine1
            // 
            this.separatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.separatorLine1.LineColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.separatorLine1, "separatorLine1");
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.TabStop = false;
            // 
            // m_EnableTemperatureControlPanel
            // 
            this.m_EnableTemperatureControlPanel.Controls.Add(this.m_EnableTemperaturePropertyStepCheckBox);
            resources.ApplyResources(this.m_EnableTemperatureControlPanel, "m_EnableTemperatureControlPanel");
            this.m_EnableTemperatureControlPanel.Name = "m_EnableTemperatureControlPanel";
            // 
            // m_EnableTemperaturePropertyStepCheckBox
            // 
            resources.ApplyResources(this.m_EnableTemperaturePropertyStepCheckBox, "m_EnableTemperaturePropertyStepCheckBox");
            this.m_EnableTemperaturePropertyStepCheckBox.Name = "m_EnableTemperaturePropertyStepCheckBox";
            this.m_EnableTemperaturePropertyStepCheckBox.SymbolPath = "TempCtrl";
            this.m_EnableTemperaturePropertyStepCheckBox.UseVisualStyleBackColor = true;
            this.m_EnableTemperaturePropertyStepCheckBox.CheckedChanged += new System.EventHandler(this.EnableTemperaturePropertyStepCheckBox_CheckedChanged);
            // 
            // m_TemperaturePanel
            // 
            this.m_TemperaturePanel.Controls.Add(this.m_TemperaturePropertyRangeLabel);
            this.m_TemperaturePanel.Controls.Add(this.m_TemperaturePropertyStepTextBox);
            this.m_TemperaturePanel.Controls.Add(this.label2);
            resources.ApplyResources(this.m_TemperaturePanel, "m_TemperaturePanel");
            this.m_TemperaturePanel.Name = "m_TemperaturePanel";
            // 
            // m_TemperaturePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_TemperaturePropertyRangeLabel, "m_TemperaturePropertyRangeLabel");
            this.m_TemperaturePropertyRangeLabel.Name = "m_TemperaturePropertyRangeLabel";
            this.m_TemperaturePropertyRangeLabel.SymbolPath = "Temperature.Nominal";
            // 
            // m_TemperaturePropertyStepTextBox
            // 
            resources.ApplyResources(this.m_TemperaturePropertyStepTextBox, "m_TemperaturePropertyStepTextBox");
            this.m_TemperaturePropertyStepTextBox.Name = "m_TemperaturePropertyStepTextBox";
            this.m_TemperaturePropertyStepTextBox.SymbolPath = "Temperature.Nominal";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // InjectorSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "InjectorSettingsPage";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_InjectorSettingsFlowLayout.ResumeLayout(false);
            this.m_EnableTemperatureControlPanel.ResumeLayout(false);
            this.m_TemperaturePanel.ResumeLayout(false);
            this.m_TemperaturePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
