namespace RALVORA.EditorPlugin.Pages
{
    partial class InjectorEFCSettingsPage
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InjectorEFCSettingsPage));
            this.m_EnablePressurePulsePropertyStepCheckBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox();
            this.m_PulsePressurePropertyStepTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_ColumnFlowPanel = new System.Windows.Forms.Panel();
            this.m_ColumnFlowPropertyStepTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_ColumnFlowPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_PulsePressurePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_PressureFlowSettingsSeparatorLine = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_PressurePanel = new System.Windows.Forms.Panel();
            this.m_PressurePropertyStepTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_PressurePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.m_PulseDurationPropertyStepTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_PulseDurationPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.m_SplitSettingsSeparatorLine = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_SplitTablePanel = new System.Windows.Forms.Panel();
            this.m_SplitRatioTimeGridControl = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.TimeGridControl();
            this.m_SplitTableSortButton = new System.Windows.Forms.Button();
            this.m_SplitTableRemoveButton = new System.Windows.Forms.Button();
            this.m_SplitTableInsertButton = new System.Windows.Forms.Button();
            this.m_SplitTableAddButton = new System.Windows.Forms.Button();
            this.m_EFCTypePanel = new System.Windows.Forms.Panel();
            this.m_EFCTypeLabel = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_EFC21_25FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_ControlModePropertyStepComboBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_EnablePressurePulsePanel = new System.Windows.Forms.Panel();
            this.m_PulsePressurePanel = new System.Windows.Forms.Panel();
            this.m_PulseDurationPanel = new System.Windows.Forms.Panel();
            this.m_EFC24FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.separatorLine2 = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_TotalFlowTablePanel = new System.Windows.Forms.Panel();
            this.m_TotalFlowTimeGridControl = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.TimeGridControl();
            this.m_TotalFlowSortButton = new System.Windows.Forms.Button();
            this.m_TotalFlowRemoveButton = new System.Windows.Forms.Button();
            this.m_TotalFlowInsertButton = new System.Windows.Forms.Button();
            this.m_TotalFlowAddButton = new System.Windows.Forms.Button();
            this.separatorLine1 = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_OvenGcRampComponent = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.GcComponents.GcRampComponent();
            this.m_ColumnFlowPanel.SuspendLayout();
            this.m_PressurePanel.SuspendLayout();
            this.m_SplitTablePanel.SuspendLayout();
            this.m_EFCTypePanel.SuspendLayout();
            this.m_FlowLayoutPanel.SuspendLayout();
            this.m_EFC21_25FlowLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_EnablePressurePulsePanel.SuspendLayout();
            this.m_PulsePressurePanel.SuspendLayout();
            this.m_PulseDurationPanel.SuspendLayout();
            this.m_EFC24FlowLayoutPanel.SuspendLayout();
            this.m_TotalFlowTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_EnablePressurePulsePropertyStepCheckBox
            // 
            resources.ApplyResources(this.m_EnablePressurePulsePropertyStepCheckBox, "m_EnablePressurePulsePropertyStepCheckBox");
            this.m_EnablePressurePulsePropertyStepCheckBox.Name = "m_EnablePressurePulsePropertyStepCheckBox";
            this.m_EnablePressurePulsePropertyStepCheckBox.SymbolPath = "PulsePressureEnable";
            this.m_EnablePressurePulsePropertyStepCheckBox.UseVisualStyleBackColor = true;
            this.m_EnablePressurePulsePropertyStepCheckBox.CheckedChanged += new System.EventHandler(this.EnablePressurePulsePropertyStepCheckBox_CheckedChanged);
            // 
            // m_PulsePressurePropertyStepTextBox
            // 
            resources.ApplyResources(this.m_PulsePressurePropertyStepTextBox, "m_PulsePressurePropertyStepTextBox");
            this.m_PulsePressurePropertyStepTextBox.Name = "m_PulsePressurePropertyStepTextBox";
            this.m_PulsePressurePropertyStepTextBox.SymbolPath = "PulsePressure";
            // 
            // m_ColumnFlowPanel
            // 
            this.m_ColumnFlowPanel.Controls.Add(this.m_ColumnFlowPropertyStepTextBox);
            this.m_ColumnFlowPanel.Controls.Add(this.m_ColumnFlowPropertyRangeLabel);
            this.m_ColumnFlowPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.m_ColumnFlowPanel, "m_ColumnFlowPanel");
            this.m_ColumnFlowPanel.Name = "m_ColumnFlowPanel";
            // 
            // m_ColumnFlowPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_ColumnFlowPropertyStepTextBox, "m_ColumnFlowPropertyStepTextBox");
            this.m_ColumnFlowPropertyStepTextBox.Name = "m_ColumnFlowPropertyStepTextBox";
            this.m_ColumnFlowPropertyStepTextBox.SymbolPath = "ColumnFlow.Nominal";
            // 
            // m_ColumnFlowPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_ColumnFlowPropertyRangeLabel, "m_ColumnFlowPropertyRangeLabel");
            this.m_ColumnFlowPropertyRangeLabel.Name = "m_ColumnFlowPropertyRangeLabel";
            this.m_ColumnFlowPropertyRangeLabel.SymbolPath = "ColumnFlow.Nominal";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_PulsePressurePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_PulsePressurePropertyRangeLabel, "m_PulsePressurePropertyRangeLabel");
            this.m_PulsePressurePropertyRangeLabel.Name = "m_PulsePressurePropertyRangeLabel";
            this.m_PulsePressurePropertyRangeLabel.SymbolPath = "PulsePressure";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_PressureFlowSettingsSeparatorLine
            // 
            this.m_PressureFlowSettingsSeparatorLine.BackColor = System.Drawing.Color.Transparent;
            this.m_PressureFlowSettingsSeparatorLine.LineColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_PressureFlowSettingsSeparatorLine, "m_PressureFlowSettingsSeparatorLine");
            this.m_PressureFlowSettingsSeparatorLine.Name = "m_PressureFlowSettingsSeparatorLine";
            this.m_PressureFlowSettingsSeparatorLine.TabStop = false;
            // 
            // m_PressurePanel
            // 
            this.m_PressurePanel.Controls.Add(this.m_PressurePropertyStepTextBox);
            this.m_PressurePanel.Controls.Add(this.m_PressurePropertyRangeLabel);
            this.m_PressurePanel.Controls.Add(this.label3);
            resources.ApplyResources(this.m_PressurePanel, "m_PressurePanel");
            this.m_PressurePanel.Name = "m_PressurePanel";
            // 
            // m_PressurePropertyStepTextBox
            // 
            resources.ApplyResources(this.m_PressurePropertyStepTextBox, "m_PressurePropertyStepTextBox");
            this.m_PressurePropertyStepTextBox.Name = "m_PressurePropertyStepTextBox";
            this.m_PressurePropertyStepTextBox.SymbolPath = "Pressure.Nominal";
            // 
            // m_PressurePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_PressurePropertyRangeLabel, "m_PressurePropertyRangeLabel");
            this.m_PressurePropertyRangeLabel.Name = "m_PressurePropertyRangeLabel";
            this.m_PressurePropertyRangeLabel.SymbolPath = "Pressure.Nominal";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_PulseDurationPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_PulseDurationPropertyStepTextBox, "m_PulseDurationPropertyStepTextBox");
            this.m_PulseDurationPropertyStepTextBox.Name = "m_PulseDurationPropertyStepTextBox";
            this.m_PulseDurationPropertyStepTextBox.SymbolPath = "PulseDuration";
            // 
            // m_PulseDurationPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_PulseDurationPropertyRangeLabel, "m_PulseDurationPropertyRangeLabel");
            this.m_PulseDurationPropertyRangeLabel.Name = "m_PulseDurationPropertyRangeLabel";
            this.m_PulseDurationPropertyRangeLabel.SymbolPath = "PulseDuration";
            // 
            // m_SplitSettingsSeparatorLine
            // 
            this.m_SplitSettingsSeparatorLine.BackColor = System.Drawing.Color.Transparent;
            this.m_SplitSettingsSeparatorLine.LineColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_SplitSettingsSeparatorLine, "m_SplitSettingsSeparatorLine");
            this.m_SplitSettingsSeparatorLine.Name = "m_SplitSettingsSeparatorLine";
            this.m_SplitSettingsSeparatorLine.TabStop = false;
            // 
            // m_SplitTablePanel
            // 
            this.m_SplitTablePanel.Controls.Add(this.m_SplitRatioTimeGridControl);
            this.m_SplitTablePanel.Controls.Add(this.m_SplitTableSortButton);
            this.m_SplitTablePanel.Controls.Add(this.m_SplitTableRemoveButton);
            this.m_SplitTablePanel.Controls.Add(this.m_SplitTableInsertButton);
            this.m_SplitTablePanel.Controls.Add(this.m_SplitTableAddButton);
            resources.ApplyResources(this.m_SplitTablePanel, "m_SplitTablePanel");
            this.m_SplitTablePanel.Name = "m_SplitTablePanel";
            // 
            // m_SplitRatioTimeGridControl
            // 
            resources.ApplyResources(this.m_SplitRatioTimeGridControl, "m_SplitRatioTimeGridControl");
            this.m_SplitRatioTimeGridControl.Name = "m_SplitRatioTimeGridControl";
            // 
            // m_SplitTableSortButton
            // 
            resources.ApplyResources(this.m_SplitTableSortButton, "m_SplitTableSortButton");
            this.m_SplitTableSortButton.Name = "m_SplitTableSortButton";
            this.m_SplitTableSortButton.UseVisualStyleBackColor = true;
            this.m_SplitTableSortButton.Click += new System.EventHandler(this.SplitTimeGridControl_SortButton_Click);
            // 
            // m_SplitTableRemoveButton
            // 
            resources.ApplyResources(this.m_SplitTableRemoveButton, "m_SplitTableRemoveButton");
            this.m_SplitTableRemoveButton.Name = "m_SplitTableRemoveButton";
            this.m_SplitTableRemoveButton.UseVisualStyleBackColor = true;
            this.m_SplitTableRemoveButton.Click += new System.EventHandler(this.SplitTimeGridControl_RemoveButton_Click);
            // 
            // m_SplitTableInsertButton
            // 
            resources.ApplyResources(this.m_SplitTableInsertButton, "m_SplitTableInsertButton");
            this.m_SplitTableInsertButton.Name = "m_SplitTableInsertButton";
            this.m_SplitTableInsertButton.UseVisualStyleBackColor = true;
            this.m_SplitTableInsertButton.Click += new System.EventHandler(this.SplitTimeGridControl_InsertButton_Click);
            // 
            // m_SplitTableAddButton
            // 
            resources.ApplyResources(this.m_SplitTableAddButton, "m_SplitTableAddButton");
            this.m_SplitTableAddButton.Name = "m_SplitTableAddButton";
            this.m_SplitTableAddButton.UseVisualStyleBackColor = true;
            this.m_SplitTableAddButton.Click += new System.EventHandler(this.SplitTimeGridControl_AddButton_Click);
            // 
            // m_EFCTypePanel
            // 
            this.m_EFCTypePanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_EFCTypePanel.Controls.Add(this.m_EFCTypeLabel);
            this.m_EFCTypePanel.Controls.Add(this.label10);
            resources.ApplyResources(this.m_EFCTypePanel, "m_EFCTypePanel");
            this.m_EFCTypePanel.Name = "m_EFCTypePanel";
            // 
            // m_EFCTypeLabel
            // 
            resources.ApplyResources(this.m_EFCTypeLabel, "m_EFCTypeLabel");
            this.m_EFCTypeLabel.Name = "m_EFCTypeLabel";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // m_FlowLayoutPanel
            // 
            resources.ApplyResources(this.m_FlowLayoutPanel, "m_FlowLayoutPanel");
            this.m_FlowLayoutPanel.Controls.Add(this.m_EFCTypePanel);
            this.m_FlowLayoutPanel.Controls.Add(this.m_EFC21_25FlowLayoutPanel);
            this.m_FlowLayoutPanel.Controls.Add(this.m_EFC24FlowLayoutPanel);
            this.m_FlowLayoutPanel.Name = "m_FlowLayoutPanel";
            // 
            // m_EFC21_25FlowLayoutPanel
            // 
            resources.ApplyResources(this.m_EFC21_25FlowLayoutPanel, "m_EFC21_25FlowLayoutPanel");
            this.m_EFC21_25FlowLayoutPanel.Controls.Add(this.m_SplitSettingsSeparatorLine);
            this.m_EFC21_25FlowLayoutPanel.Controls.Add(this.m_SplitTablePanel);
            this.m_EFC21_25FlowLayoutPanel.Controls.Add(this.m_PressureFlowSettingsSeparatorLine);
            this.m_EFC21_25FlowLayoutPanel.Controls.Add(this.panel1);
            this.m_EFC21_25FlowLayoutPanel.Controls.Add(this.m_PressurePanel);
            this.m_EFC21_25FlowLayoutPanel.Controls.Add(this.m_ColumnFlowPanel);
            this.m_EFC21_25FlowLayoutPanel.Controls.Add(this.m_EnablePressurePulsePanel);
            this.m_EFC21_25FlowLayoutPanel.Controls.Add(this.m_PulsePressurePanel);
            this.m_EFC21_25FlowLayoutPanel.Controls.Add(this.m_PulseDurationPanel);
            this.m_EFC21_25FlowLayoutPanel.Name = "m_EFC21_25FlowLayoutPanel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_ControlModePropertyStepComboBox);
            this.panel1.Controls.Add(this.label2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // m_ControlModePropertyStepComboBox
            // 
            this.m_ControlModePropertyStepComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ControlModePropertyStepComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_ControlModePropertyStepComboBox, "m_ControlModePropertyStepComboBox");
            this.m_ControlModePropertyStepComboBox.Name = "m_ControlModePropertyStepComboBox";
            this.m_ControlModePropertyStepComboBox.SymbolPath = "ControlMode";
            this.m_ControlModePropertyStepComboBox.SelectedIndexChanged += new System.EventHandler(this.ControlModePropertyStepComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_EnablePressurePulsePanel
            // 
            this.m_EnablePressurePulsePanel.Controls.Add(this.m_EnablePressurePulsePropertyStepCheckBox);
            resources.ApplyResources(this.m_EnablePressurePulsePanel, "m_EnablePressurePulsePanel");
            this.m_EnablePressurePulsePanel.Name = "m_EnablePressurePulsePanel";
            // 
            // m_PulsePressurePanel
            // 
            this.m_PulsePressurePanel.Controls.Add(this.m_PulsePressurePropertyStepTextBox);
            this.m_PulsePressurePanel.Controls.Add(this.m_PulsePressurePropertyRangeLabel);
            this.m_PulsePressurePanel.Controls.Add(this.label4);
            resources.ApplyResources(this.m_PulsePressurePanel, "m_PulsePressurePanel");
            this.m_PulsePressurePanel.Name = "m_PulsePressurePanel";
            // 
            // m_PulseDurationPanel
            // 
            this.m_PulseDurationPanel.Controls.Add(this.m_PulseDurationPropertyStepTextBox);
            this.m_PulseDurationPanel.Controls.Add(this.m_PulseDurationPropertyRangeLabel);
            this.m_PulseDurationPanel.Controls.Add(this.label5);
            resources.ApplyResources(this.m_PulseDurationPanel, "m_PulseDurationPanel");
            this.m_PulseDurationPanel.Name = "m_PulseDurationPanel";
            // 
            // m_EFC24FlowLayoutPanel
            // 
            resources.ApplyResources(this.m_EFC24FlowLayoutPanel, "m_EFC24FlowLayoutPanel");
            this.m_EFC24FlowLayoutPanel.Controls.Add(this.separatorLine2);
            this.m_EFC24FlowLayoutPanel.Controls.Add(this.m_TotalFlowTablePanel);
            this.m_EFC24FlowLayoutPanel.Controls.Add(this.separatorLine1);
            this.m_EFC24FlowLayoutPanel.Controls.Add(this.m_OvenGcRampComponent);
            this.m_EFC24FlowLayoutPanel.Name = "m_EFC24FlowLayoutPanel";
            // 
            // separatorLine2
            // 
            this.separatorLine2.BackColor = System.Drawing.Color.Transparent;
            this.separatorLine2.LineColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.separatorLine2, "separatorLine2");
            this.separatorLine2.Name = "separatorLine2";
            this.separatorLine2.TabStop = false;
            // 
            // m_TotalFlowTablePanel
            // 
            this.m_TotalFlowTablePanel.Controls.Add(this.m_TotalFlowTimeGridControl);
            this.m_TotalFlowTablePanel.Controls.Add(this.m_TotalFlowSortButton);
            this.m_TotalFlowTablePanel.Controls.Add(this.m_TotalFlowRemoveButton);
            this.m_TotalFlowTablePanel.Controls.Add(this.m_TotalFlowInsertButton);
            this.m_TotalFlowTablePanel.Controls.Add(this.m_TotalFlowAddButton);
            resources.ApplyResources(this.m_TotalFlowTablePanel, "m_TotalFlowTablePanel");
            this.m_TotalFlowTablePanel.Name = "m_TotalFlowTablePanel";
            // 
            // m_TotalFlowTimeGridControl
            // 
            resources.ApplyResources(this.m_TotalFlowTimeGridControl, "m_TotalFlowTimeGridControl");
            this.m_TotalFlowTimeGridControl.Name = "m_TotalFlowTimeGridControl";
            // 
            // m_TotalFlowSortButton
            // 
            resources.ApplyResources(this.m_TotalFlowSortButton, "m_TotalFlowSortButton");
            this.m_TotalFlowSortButton.Name = "m_TotalFlowSortButton";
            this.m_TotalFlowSortButton.UseVisualStyleBackColor = true;
            this.m_TotalFlowSortButton.Click += new System.EventHandler(this.TotalFlowSortButton_Click);
            // 
            // m_TotalFlowRemoveButton
            // 
            resources.ApplyResources(this.m_TotalFlowRemoveButton, "m_TotalFlowRemoveButton");
            this.m_TotalFlowRemoveButton.Name = "m_TotalFlowRemoveButton";
            this.m_TotalFlowRemoveButton.UseVisualStyleBackColor = true;
            this.m_TotalFlowRemoveButton.Click += new System.EventHandler(this.TotalFlowRemoveButton_Click);
            // 
            // m_TotalFlowInsertButton
            // 
            resources.ApplyResources(this.m_TotalFlowInsertButton, "m_TotalFlowInsertButton");
            this.m_TotalFlowInsertButton.Name = "m_TotalFlowInsertButton";
            this.m_TotalFlowInsertButton.UseVisualStyleBackColor = true;
            this.m_TotalFlowInsertButton.Click += new System.EventHandler(this.TotalFlowInsertButton_Click);
            // 
            // m_TotalFlowAddButton
            // 
            resources.ApplyResources(this.m_TotalFlowAddButton, "m_TotalFlowAddButton");
            this.m_TotalFlowAddButton.Name = "m_TotalFlowAddButton";
            this.m_TotalFlowAddButton.UseVisualStyleBackColor = true;
            this.m_TotalFlowAddButton.Click += new System.EventHandler(this.TotalFlowAddButton_Click);
            // 
            // separatorLine1
            // 
            this.separatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.separatorLine1.LineColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.separatorLine1, "separatorLine1");
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.TabStop = false;
            // 
            // m_OvenGcRampComponent
            // 
            resources.ApplyResources(this.m_OvenGcRampComponent, "m_OvenGcRampComponent");
            this.m_OvenGcRampComponent.Name = "m_OvenGcRampComponent";
            // 
            // InjectorEFCSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_FlowLayoutPanel);
            this.Name = "InjectorEFCSettingsPage";
            this.m_ColumnFlowPanel.ResumeLayout(false);
            this.m_ColumnFlowPanel.PerformLayout();
            this.m_PressurePanel.ResumeLayout(false);
            this.m_PressurePanel.PerformLayout();
            this.m_SplitTablePanel.ResumeLayout(false);
            this.m_EFCTypePanel.ResumeLayout(false);
            this.m_EFCTypePanel.PerformLayout();
            this.m_FlowLayoutPanel.ResumeLayout(false);
            this.m_FlowLayoutPanel.PerformLayout();
            this.m_EFC21_25FlowLayoutPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_EnablePressurePulsePanel.ResumeLayout(false);
            this.m_PulsePressurePanel.ResumeLayout(false);
            this.m_PulsePressurePanel.PerformLayout();
            this.m_PulseDurationPanel.ResumeLayout(false);
            this.m_PulseDurationPanel.PerformLayout();
            this.m_EFC24FlowLayoutPanel.ResumeLayout(false);
            this.m_TotalFlowTablePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox m_EnablePressurePulsePropertyStepCheckBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_PulsePressurePropertyStepTextBox;
        private System.Windows.Forms.Panel m_ColumnFlowPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_ColumnFlowPropertyStepTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_ColumnFlowPropertyRangeLabel;
        private System.Windows.Forms.Label label1;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_PulsePressurePropertyRangeLabel;
        private System.Windows.Forms.Label label4;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_PressureFlowSettingsSeparatorLine;
        private System.Windows.Forms.Panel m_PressurePanel;
        private System.Windows.Forms.Label label3;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_PulseDurationPropertyStepTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_PulseDurationPropertyRangeLabel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_SplitSettingsSeparatorLine;
        private System.Windows.Forms.Panel m_SplitTablePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.TimeGridControl m_SplitRatioTimeGridControl;
        private System.Windows.Forms.Button m_SplitTableSortButton;
        private System.Windows.Forms.Button m_SplitTableRemoveButton;
        private System.Windows.Forms.Button m_SplitTableInsertButton;
        private System.Windows.Forms.Button m_SplitTableAddButton;
        private System.Windows.Forms.Panel m_EFCTypePanel;
        private System.Windows.Forms.Label m_EFCTypeLabel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.FlowLayoutPanel m_FlowLayoutPanel;
        private System.Windows.Forms.Panel m_EnablePressurePulsePanel;
        private System.Windows.Forms.Panel m_PulsePressurePanel;
        private System.Windows.Forms.Panel m_PulseDurationPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_PressurePropertyStepTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_PressurePropertyRangeLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox m_ControlModePropertyStepComboBox;
        private System.Windows.Forms.FlowLayoutPanel m_EFC21_25FlowLayoutPanel;
        private System.Windows.Forms.Panel m_TotalFlowTablePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.TimeGridControl m_TotalFlowTimeGridControl;
        private System.Windows.Forms.Button m_TotalFlowSortButton;
        private System.Windows.Forms.Button m_TotalFlowRemoveButton;
        private System.Windows.Forms.Button m_TotalFlowInsertButton;
        private System.Windows.Forms.Button m_TotalFlowAddButton;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.GcComponents.GcRampComponent m_OvenGcRampComponent;
        private System.Windows.Forms.FlowLayoutPanel m_EFC24FlowLayoutPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine separatorLine2;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine separatorLine1;
    }
}
