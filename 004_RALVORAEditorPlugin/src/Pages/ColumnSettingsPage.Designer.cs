namespace RALVORA.EditorPlugin.Pages
{
    using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components;
    partial class ColumnSettingsPage
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        
        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnSettingsPage));
            this.m_ValidateColumnConfigurationCheckBox = new System.Windows.Forms.CheckBox();
            this.m_InsideDiameterPanel = new System.Windows.Forms.Panel();
            this.m_InsideDiameterPropertyStepTextBox = new PropertyStepTextBox();
            this.m_InsideDiameterPropertyRangeLabel = new PropertyRangeLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_LengthPanel = new System.Windows.Forms.Panel();
            this.m_LengthPropertyStepTextBox = new PropertyStepTextBox();
            this.m_LengthPropertyRangeLabel = new PropertyRangeLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_InsideDiameterPanel.SuspendLayout();
            this.m_LengthPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ValidateColumnConfigurationCheckBox
            // 
            resources.ApplyResources(this.m_ValidateColumnConfigurationCheckBox, "m_ValidateColumnConfigurationCheckBox");
            this.m_ValidateColumnConfigurationCheckBox.Name = "m_ValidateColumnConfigurationCheckBox";
            this.m_ToolTip.SetToolTip(this.m_ValidateColumnConfigurationCheckBox, resources.GetString("m_ValidateColumnConfigurationCheckBox.ToolTip"));
            this.m_ValidateColumnConfigurationCheckBox.UseVisualStyleBackColor = true;
            this.m_ValidateColumnConfigurationCheckBox.CheckedChanged += new System.EventHandler(this.ValidateColumnConfigurationCheckBox_CheckedChanged);
            // 
            // m_InsideDiameterPanel
            // 
            this.m_InsideDiameterPanel.Controls.Add(this.m_InsideDiameterPropertyStepTextBox);
            this.m_InsideDiameterPanel.Controls.Add(this.m_InsideDiameterPropertyRangeLabel);
            this.m_InsideDiameterPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.m_InsideDiameterPanel, "m_InsideDiameterPanel");
            this.m_InsideDiameterPanel.Name = "m_InsideDiameterPanel";
            // 
            // m_InsideDiameterPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_InsideDiameterPropertyStepTextBox, "m_InsideDiameterPropertyStepTextBox");
            this.m_InsideDiameterPropertyStepTextBox.Name = "m_InsideDiameterPropertyStepTextBox";
            this.m_InsideDiameterPropertyStepTextBox.SymbolPath = "InsideDiameter";
            // 
            // m_InsideDiameterPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_InsideDiameterPropertyRangeLabel, "m_InsideDiameterPropertyRangeLabel");
            this.m_InsideDiameterPropertyRangeLabel.Name = "m_InsideDiameterPropertyRangeLabel";
            this.m_InsideDiameterPropertyRangeLabel.SymbolPath = "InsideDiameter";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_LengthPanel
            // 
            this.m_LengthPanel.Controls.Add(this.m_LengthPropertyStepTextBox);
            this.m_LengthPanel.Controls.Add(this.m_LengthPropertyRangeLabel);
            this.m_LengthPanel.Controls.Add(this.label3);
            resources.ApplyResources(this.m_LengthPanel, "m_LengthPanel");
            this.m_LengthPanel.Name = "m_LengthPanel";
            // 
            // m_LengthPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_LengthPropertyStepTextBox, "m_LengthPropertyStepTextBox");
            this.m_LengthPropertyStepTextBox.Name = "m_LengthPropertyStepTextBox";
            this.m_LengthPropertyStepTextBox.SymbolPath = "Length";
            // 
            // m_LengthPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_LengthPropertyRangeLabel, "m_LengthPropertyRangeLabel");
            this.m_LengthPropertyRangeLabel.Name = "m_LengthPropertyRangeLabel";
            this.m_LengthPropertyRangeLabel.SymbolPath = "Length";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.m_ValidateColumnConfigurationCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.m_LengthPanel);
            this.flowLayoutPanel1.Controls.Add(this.m_InsideDiameterPanel);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ColumnSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ColumnSettingsPage";
            this.m_InsideDiameterPanel.ResumeLayout(false);
            this.m_InsideDiameterPanel.PerformLayout();
            this.m_LengthPanel.ResumeLayout(false);
            this.m_LengthPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox m_ValidateColumnConfigurationCheckBox;
        private System.Windows.Forms.Panel m_InsideDiameterPanel;
        private PropertyStepTextBox m_InsideDiameterPropertyStepTextBox;
        private PropertyRangeLabel m_InsideDiameterPropertyRangeLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel m_LengthPanel;
        private PropertyStepTextBox m_LengthPropertyStepTextBox;
        private PropertyRangeLabel m_LengthPropertyRangeLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolTip m_ToolTip;
    }
}
