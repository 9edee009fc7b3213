namespace RALVORA.EditorPlugin.Pages
{
    partial class OvenSettingsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel m_FlowLayoutPanel;
        private System.Windows.Forms.Panel panel1;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel propertyRangeLabel1;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox propertyStepTextBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel m_EnableCoolantPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox m_CoolantEnablePropertyStepCheckBox;
        private System.Windows.Forms.Panel m_StartCoolantAtPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel propertyRangeLabel2;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_StartCoolantAtPropertyStepTextBox;
        private System.Windows.Forms.Label label4;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.GcComponents.GcRampComponent m_OvenGcRampComponent;
        private System.Windows.Forms.Panel m_CoolantTimeoutPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_CoolantTimeoutPropertyRangeLabel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_CoolantTimeoutPropertyStepTextBox;
        private System.Windows.Forms.Label label1;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OvenSettingsPage));
            this.m_FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.propertyRangeLabel1 = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.propertyStepTextBox1 = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_EnableCoolantPanel = new System.Windows.Forms.Panel();
            this.m_CoolantEnablePropertyStepCheckBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox();
            this.m_StartCoolantAtPanel = new System.Windows.Forms.Panel();
            this.propertyRangeLabel2 = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.m_StartCoolantAtPropertyStepTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_CoolantTimeoutPanel = new System.Windows.Forms.Panel();
            this.m_CoolantTimeoutPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.m_CoolantTimeoutPropertyStepTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_OvenGcRampComponent = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.GcComponents.GcRampComponent();
            this.m_FlowLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_EnableCoolantPanel.SuspendLayout();
            this.m_StartCoolantAtPanel.SuspendLayout();
            this.m_CoolantTimeoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_FlowLayoutPanel
            // 
            resources.ApplyResources(this.m_FlowLayoutPanel, "m_FlowLayoutPanel");
            this.m_FlowLayoutPanel.Controls.Add(this.panel1);
            this.m_FlowLayoutPanel.Controls.Add(this.m_EnableCoolantPanel);
            this.m_FlowLayoutPanel.Controls.Add(this.m_StartCoolantAtPanel);
            this.m_FlowLayoutPanel.Controls.Add(this.m_CoolantTimeoutPanel);
            this.m_FlowLayoutPanel.Controls.Add(this.m_OvenGcRampComponent);
            this.m_FlowLayoutPanel.Name = "m_FlowLayoutPanel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.propertyRangeLabel1);
            this.panel1.Controls.Add(this.propertyStepTextBox1);
            this.panel1.Controls.Add(this.label3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // propertyRangeLabel1
            // 
            resources.ApplyResources(this.propertyRangeLabel1, "propertyRangeLabel1");
            this.propertyRangeLabel1.Name = "propertyRangeLabel1";
            this.propertyRangeLabel1.SymbolPath = "StabilizationTime.Nominal";
            // 
            // propertyStepTextBox1
            // 
            resources.ApplyResources(this.propertyStepTextBox1, "propertyStepTextBox1");
            this.propertyStepTextBox1.Name = "propertyStepTextBox1";
            this.propertyStepTextBox1.SymbolPath = "StabilizationTime.Nominal";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_EnableCoolantPanel
            // 
            this.m_EnableCoolantPanel.Controls.Add(this.m_CoolantEnablePropertyStepCheckBox);
            resources.ApplyResources(this.m_EnableCoolantPanel, "m_EnableCoolantPanel");
            this.m_EnableCoolantPanel.Name = "m_EnableCoolantPanel";
            // 
            // m_CoolantEnablePropertyStepCheckBox
            // 
            resources.ApplyResources(this.m_CoolantEnablePropertyStepCheckBox, "m_CoolantEnablePropertyStepCheckBox");
            this.m_CoolantEnablePropertyStepCheckBox.Name = "m_CoolantEnablePropertyStepCheckBox";
            this.m_CoolantEnablePropertyStepCheckBox.SymbolPath = "CoolantEnable";
            this.m_CoolantEnablePropertyStepCheckBox.UseVisualStyleBackColor = true;
            this.m_CoolantEnablePropertyStepCheckBox.CheckedChanged += new System.EventHandler(this.CoolantEnablePropertyStepCheckBox_CheckedChanged);
            // 
            // m_StartCoolantAtPanel
            // 
            this.m_StartCoolantAtPanel.Controls.Add(this.propertyRangeLabel2);
            this.m_StartCoolantAtPanel.Controls.Add(this.m_StartCoolantAtPropertyStepTextBox);
            this.m_StartCoolantAtPanel.Controls.Add(this.label4);
            resources.ApplyResources(this.m_StartCoolantAtPanel, "m_StartCoolantAtPanel");
            this.m_StartCoolantAtPanel.Name = "m_StartCoolantAtPanel";
            // 
            // propertyRangeLabel2
            // 
            resources.ApplyResources(this.propertyRangeLabel2, "propertyRangeLabel2");
            this.propertyRangeLabel2.Name = "propertyRangeLabel2";
            this.propertyRangeLabel2.SymbolPath = "StartCoolantAt";
            // 
            // m_StartCoolantAtPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_StartCoolantAtPropertyStepTextBox, "m_StartCoolantAtPropertyStepTextBox");
            this.m_StartCoolantAtPropertyStepTextBox.Name = "m_StartCoolantAtPropertyStepTextBox";
            this.m_StartCoolantAtPropertyStepTextBox.SymbolPath = "StartCoolantAt";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_CoolantTimeoutPanel
            // 
            this.m_CoolantTimeoutPanel.Controls.Add(this.m_CoolantTimeoutPropertyRangeLabel);
            this.m_CoolantTimeoutPanel.Controls.Add(this.m_CoolantTimeoutPropertyStepTextBox);
            this.m_CoolantTimeoutPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.m_CoolantTimeoutPanel, "m_CoolantTimeoutPanel");
            this.m_CoolantTimeoutPanel.Name = "m_CoolantTimeoutPanel";
            // 
            // m_CoolantTimeoutPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_CoolantTimeoutPropertyRangeLabel, "m_CoolantTimeoutPropertyRangeLabel");
            this.m_CoolantTimeoutPropertyRangeLabel.Name = "m_CoolantTimeoutPropertyRangeLabel";
            this.m_CoolantTimeoutPropertyRangeLabel.SymbolPath = "CoolantTimeout";
            // 
            // m_CoolantTimeoutPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_CoolantTimeoutPropertyStepTextBox, "m_CoolantTimeoutPropertyStepTextBox");
            this.m_CoolantTimeoutPropertyStepTextBox.Name = "m_CoolantTimeoutPropertyStepTextBox";
            this.m_CoolantTimeoutPropertyStepTextBox.SymbolPath = "CoolantTimeout";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_OvenGcRampComponent
            // 
            resources.ApplyResources(this.m_OvenGcRampComponent, "m_OvenGcRampComponent");
            this.m_OvenGcRampComponent.Name = "m_OvenGcRampComponent";
            // 
            // OvenSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_FlowLayoutPanel);
            this.Name = "OvenSettingsPage";
            this.m_FlowLayoutPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_EnableCoolantPanel.ResumeLayout(false);
            this.m_StartCoolantAtPanel.ResumeLayout(false);
            this.m_StartCoolantAtPanel.PerformLayout();
            this.m_CoolantTimeoutPanel.ResumeLayout(false);
            this.m_CoolantTimeoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
