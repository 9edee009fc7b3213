using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components;
using RALVORA.Common.i18n;

namespace RALVORA.EditorPlugin.Pages
{
    partial class AutosamplerSettingsPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutosamplerSettingsPage));
            this.m_MainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_LeftLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.m_TitlePanel = new System.Windows.Forms.Panel();
            this.m_SamplerTypeLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_GeneralSettingsSeparator = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_DataCollectionRatePanel = new System.Windows.Forms.Panel();
            this.m__SyringeVolumePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.m_SyringeVolumePropertyStepComboBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox();
            this.m_NeedleDepthPanel = new System.Windows.Forms.Panel();
            this.m_NeedleDepthPropertyStepTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_NeedleDepthPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.m_SyringeSpeedPanel = new System.Windows.Forms.Panel();
            this.m_SyringeSpeedPropertyStepTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_SyringeSpeedPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.m_InjectionSettingsSeparator = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_InjectionModePanel = new System.Windows.Forms.Panel();
            this.m_InjectionModePropertyComboBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_SamplePenetrationDepthPanel = new System.Windows.Forms.Panel();
            this.m_SamplePenetrationDepthPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_SamplePenetrationDepthPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.m_SolventPenetrationDepthPanel = new System.Windows.Forms.Panel();
            this.m_SolventPenetrationDepthPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_SolventPenetrationDepthPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.m_CleanModeSettingsSeparator = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_NumberOfPreInjectionSolventFlushesPanel = new System.Windows.Forms.Panel();
            this.m_NumberOfPreInjectionSolventFlushesPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_NumberOfPreInjectionSolventFlushesProertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.m_NumberOfPostInjectionSolventFlushesPanel = new System.Windows.Forms.Panel();
            this.m_NumberOfPostInjectionSolventFlushesPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_NumberOfPostInjectionSolventFlushesPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.m_NumberOfPreInjectionSampleFlushesPanel = new System.Windows.Forms.Panel();
            this.m_NumberOfPreInjectionSampleFlushesPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_NumberOfPreInjectionSampleFlushesPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.m_CleanSolventVialPanel = new System.Windows.Forms.Panel();
            this.m_CleanSolventVialPropertyComboBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_AbortCleanSettingsSeparator = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_CleanVialPanel = new System.Windows.Forms.Panel();
            this.m_CleanVialPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.m_CleanVolumePanel = new System.Windows.Forms.Panel();
            this.m_CleanVolumePropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_CleanVolumePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.m_NumberOfCleanStrokesPanel = new System.Windows.Forms.Panel();
            this.m_NumberOfCleanStrokesPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_NumberOfCleanStrokesPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.m_CleanDrawupSpeedPanel = new System.Windows.Forms.Panel();
            this.m_CleanDrawupSpeedPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_CleanDrawupSpeedPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.m_RightLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.m_InternalStandardSettingsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_InternalStandardSettingsSeparator = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_EnableInternalStandardPanel = new System.Windows.Forms.Panel();
            this.m_EnableInternalStandardPropertyStepCheckBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox();
            this.m_InternalStandardSettingsPanel = new System.Windows.Forms.Panel();
            this.m_InternalStandardVolumePanel = new System.Windows.Forms.Panel();
            this.m_InternalStandardVolumePropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_InternalStandardVolumePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label20 = new System.Windows.Forms.Label();
            this.m_InternalStandardAirGapPanel = new System.Windows.Forms.Panel();
            this.m_InternalStandardAirGapPropertyCheckBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox();
            this.m_InternalStandardPauseTimePanel = new System.Windows.Forms.Panel();
            this.m_InternalStandardPauseTimePropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_InternalStandardPauseTimePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label24 = new System.Windows.Forms.Label();
            this.m_InternalStandardVialPanel = new System.Windows.Forms.Panel();
            this.m_InternalStandardVialPropertyComboBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.m_InternalStandardDrawupSpeedPanel = new System.Windows.Forms.Panel();
            this.m_InternalStandardDrawupSpeedPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_InternalStandardDrawupSpeedPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label22 = new System.Windows.Forms.Label();
            this.m_UserDefinedSettingsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_UserDefinedSettingsSeparator = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_AirPlugAfterSamplePanel = new System.Windows.Forms.Panel();
            this.m_AirPlugAfterSamplePropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_AirPlugAfterSamplePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label25 = new System.Windows.Forms.Label();
            this.m_SampleAirGapPanel = new System.Windows.Forms.Panel();
            this.m_SampleAirGapPropertyCheckBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox();
            this.m_NumberOfFillStrokesPanel = new System.Windows.Forms.Panel();
            this.m_NumberOfFillStrokesPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_NumberOfFillStrokesPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label26 = new System.Windows.Forms.Label();
            this.m_FillStrokesVolumePanel = new System.Windows.Forms.Panel();
            this.m_FillStrokesVolumePropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_FillStrokesVolumePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label27 = new System.Windows.Forms.Label();
            this.m_ViscositySettingsSeparator = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_ViscosityDelayPanel = new System.Windows.Forms.Panel();
            this.m_ViscosityDelayPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_ViscosityDelayPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label28 = new System.Windows.Forms.Label();
            this.m_PreInjectionDelayPanel = new System.Windows.Forms.Panel();
            this.m_PreInjectionDelayPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_PreInjectionDelayPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label29 = new System.Windows.Forms.Label();
            this.m_PostInjectionDelayPanel = new System.Windows.Forms.Panel();
            this.m_PostInjectionDelayPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_PostInjectionDelayPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label30 = new System.Windows.Forms.Label();
            this.m_FillPlungerSpeedPanel = new System.Windows.Forms.Panel();
            this.m_FillPlungerSpeedPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_FillPlungerSpeedPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label31 = new System.Windows.Forms.Label();
            this.m_InjectionPlungerSpeedPanel = new System.Windows.Forms.Panel();
            this.m_InjectionPlungerSpeedPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_InjectionPlungerSpeedPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label32 = new System.Windows.Forms.Label();
            this.m_SolventPlugSettingsSeparator = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine();
            this.m_SolventPlugVolumePanel = new System.Windows.Forms.Panel();
            this.m_SolventPlugVolumePropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_SolventPlugVolumePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label33 = new System.Windows.Forms.Label();
            this.m_SolventDrawupSpeedPanel = new System.Windows.Forms.Panel();
            this.m_SolventDrawupSpeedPropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_SolventDrawupSpeedPropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label34 = new System.Windows.Forms.Label();
            this.m_SolventPlugVialPanel = new System.Windows.Forms.Panel();
            this.m_SolventPlugVialPropertyComboBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.m_SolventPauseTimePanel = new System.Windows.Forms.Panel();
            this.m_SolventPauseTimePropertyTextBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox();
            this.m_SolventPauseTimePropertyRangeLabel = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel();
            this.label36 = new System.Windows.Forms.Label();
            this.m_SolventAirGapPanel = new System.Windows.Forms.Panel();
            this.m_SolventAirGapPropertyCheckBox = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox();
            this.m_MainLayout.SuspendLayout();
            this.m_LeftLayout.SuspendLayout();
            this.m_TitlePanel.SuspendLayout();
            this.m_DataCollectionRatePanel.SuspendLayout();
            this.m_NeedleDepthPanel.SuspendLayout();
            this.m_SyringeSpeedPanel.SuspendLayout();
            this.m_InjectionModePanel.SuspendLayout();
            this.m_SamplePenetrationDepthPanel.SuspendLayout();
            this.m_SolventPenetrationDepthPanel.SuspendLayout();
            this.m_NumberOfPreInjectionSolventFlushesPanel.SuspendLayout();
            this.m_NumberOfPostInjectionSolventFlushesPanel.SuspendLayout();
            this.m_NumberOfPreInjectionSampleFlushesPanel.SuspendLayout();
            this.m_CleanSolventVialPanel.SuspendLayout();
            this.m_CleanVialPanel.SuspendLayout();
            this.m_CleanVolumePanel.SuspendLayout();
            this.m_NumberOfCleanStrokesPanel.SuspendLayout();
            this.m_CleanDrawupSpeedPanel.SuspendLayout();
            this.m_RightLayout.SuspendLayout();
            this.m_InternalStandardSettingsFlowLayoutPanel.SuspendLayout();
            this.m_EnableInternalStandardPanel.SuspendLayout();
            this.m_InternalStandardSettingsPanel.SuspendLayout();
            this.m_InternalStandardVolumePanel.SuspendLayout();
            this.m_InternalStandardAirGapPanel.SuspendLayout();
            this.m_InternalStandardPauseTimePanel.SuspendLayout();
            this.m_InternalStandardVialPanel.SuspendLayout();
            this.m_InternalStandardDrawupSpeedPanel.SuspendLayout();
            this.m_UserDefinedSettingsFlowLayoutPanel.SuspendLayout();
            this.m_AirPlugAfterSamplePanel.SuspendLayout();
            this.m_SampleAirGapPanel.SuspendLayout();
            this.m_NumberOfFillStrokesPanel.SuspendLayout();
            this.m_FillStrokesVolumePanel.SuspendLayout();
            this.m_ViscosityDelayPanel.SuspendLayout();
            this.m_PreInjectionDelayPanel.SuspendLayout();
            this.m_PostInjectionDelayPanel.SuspendLayout();
            this.m_FillPlungerSpeedPanel.SuspendLayout();
            this.m_InjectionPlungerSpeedPanel.SuspendLayout();
            this.m_SolventPlugVolumePanel.SuspendLayout();
            this.m_SolventDrawupSpeedPanel.SuspendLayout();
            this.m_SolventPlugVialPanel.SuspendLayout();
            this.m_SolventPauseTimePanel.SuspendLayout();
            this.m_SolventAirGapPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MainLayout
            // 
            resources.ApplyResources(this.m_MainLayout, "m_MainLayout");
            this.m_MainLayout.Controls.Add(this.m_TitlePanel, 0, 0);
            this.m_MainLayout.Controls.Add(this.m_LeftLayout, 0, 1);
            this.m_MainLayout.Controls.Add(this.m_RightLayout, 1, 1);
            this.m_MainLayout.Name = "m_MainLayout";
            // 
            // m_LeftLayout
            // 
            this.m_LeftLayout.Controls.Add(this.m_GeneralSettingsSeparator);
            this.m_LeftLayout.Controls.Add(this.m_DataCollectionRatePanel);
            this.m_LeftLayout.Controls.Add(this.m_NeedleDepthPanel);
            this.m_LeftLayout.Controls.Add(this.m_SyringeSpeedPanel);
            this.m_LeftLayout.Controls.Add(this.m_InjectionSettingsSeparator);
            this.m_LeftLayout.Controls.Add(this.m_InjectionModePanel);
            this.m_LeftLayout.Controls.Add(this.m_SamplePenetrationDepthPanel);
            this.m_LeftLayout.Controls.Add(this.m_SolventPenetrationDepthPanel);
            this.m_LeftLayout.Controls.Add(this.m_CleanModeSettingsSeparator);
            this.m_LeftLayout.Controls.Add(this.m_NumberOfPreInjectionSolventFlushesPanel);
            this.m_LeftLayout.Controls.Add(this.m_NumberOfPostInjectionSolventFlushesPanel);
            this.m_LeftLayout.Controls.Add(this.m_NumberOfPreInjectionSampleFlushesPanel);
            this.m_LeftLayout.Controls.Add(this.m_CleanSolventVialPanel);
            this.m_LeftLayout.Controls.Add(this.m_AbortCleanSettingsSeparator);
            this.m_LeftLayout.Controls.Add(this.m_CleanVialPanel);
            this.m_LeftLayout.Controls.Add(this.m_CleanVolumePanel);
            this.m_LeftLayout.Controls.Add(this.m_NumberOfCleanStrokesPanel);
            this.m_LeftLayout.Controls.Add(this.m_CleanDrawupSpeedPanel);
            resources.ApplyResources(this.m_LeftLayout, "m_LeftLayout");
            this.m_LeftLayout.Name = "m_LeftLayout";
            // 
            // m_TitlePanel
            // 
            this.m_TitlePanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_MainLayout.SetColumnSpan(this.m_TitlePanel, 2);
            this.m_TitlePanel.Controls.Add(this.m_SamplerTypeLabel);
            this.m_TitlePanel.Controls.Add(this.label1);
            resources.ApplyResources(this.m_TitlePanel, "m_TitlePanel");
            this.m_TitlePanel.Name = "m_TitlePanel";
            // 
            // m_SamplerTypeLabel
            // 
            resources.ApplyResources(this.m_SamplerTypeLabel, "m_SamplerTypeLabel");
            this.m_SamplerTypeLabel.Name = "m_SamplerTypeLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_GeneralSettingsSeparator
            // 
            resources.ApplyResources(this.m_GeneralSettingsSeparator, "m_GeneralSettingsSeparator");
            this.m_GeneralSettingsSeparator.BackColor = System.Drawing.Color.Transparent;
            this.m_GeneralSettingsSeparator.LineColor = System.Drawing.Color.LightGray;
            this.m_GeneralSettingsSeparator.Name = "m_GeneralSettingsSeparator";
            this.m_GeneralSettingsSeparator.TabStop = false;
            // 
            // m_DataCollectionRatePanel
            // 
            this.m_DataCollectionRatePanel.Controls.Add(this.m__SyringeVolumePropertyRangeLabel);
            this.m_DataCollectionRatePanel.Controls.Add(this.label2);
            this.m_DataCollectionRatePanel.Controls.Add(this.m_SyringeVolumePropertyStepComboBox);
            resources.ApplyResources(this.m_DataCollectionRatePanel, "m_DataCollectionRatePanel");
            this.m_DataCollectionRatePanel.Name = "m_DataCollectionRatePanel";
            // 
            // m__SyringeVolumePropertyRangeLabel
            // 
            resources.ApplyResources(this.m__SyringeVolumePropertyRangeLabel, "m__SyringeVolumePropertyRangeLabel");
            this.m__SyringeVolumePropertyRangeLabel.Name = "m__SyringeVolumePropertyRangeLabel";
            this.m__SyringeVolumePropertyRangeLabel.SymbolPath = "SyringeVolume";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_SyringeVolumePropertyStepComboBox
            // 
            this.m_SyringeVolumePropertyStepComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_SyringeVolumePropertyStepComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_SyringeVolumePropertyStepComboBox, "m_SyringeVolumePropertyStepComboBox");
            this.m_SyringeVolumePropertyStepComboBox.Name = "m_SyringeVolumePropertyStepComboBox";
            this.m_SyringeVolumePropertyStepComboBox.SymbolPath = "SyringeVolume";
            // 
            // m_NeedleDepthPanel
            // 
            this.m_NeedleDepthPanel.Controls.Add(this.m_NeedleDepthPropertyStepTextBox);
            this.m_NeedleDepthPanel.Controls.Add(this.m_NeedleDepthPropertyRangeLabel);
            this.m_NeedleDepthPanel.Controls.Add(this.label3);
            resources.ApplyResources(this.m_NeedleDepthPanel, "m_NeedleDepthPanel");
            this.m_NeedleDepthPanel.Name = "m_NeedleDepthPanel";
            // 
            // m_NeedleDepthPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_NeedleDepthPropertyStepTextBox, "m_NeedleDepthPropertyStepTextBox");
            this.m_NeedleDepthPropertyStepTextBox.Name = "m_NeedleDepthPropertyStepTextBox";
            this.m_NeedleDepthPropertyStepTextBox.SymbolPath = "NeedleDepth";
            // 
            // m_NeedleDepthPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_NeedleDepthPropertyRangeLabel, "m_NeedleDepthPropertyRangeLabel");
            this.m_NeedleDepthPropertyRangeLabel.Name = "m_NeedleDepthPropertyRangeLabel";
            this.m_NeedleDepthPropertyRangeLabel.SymbolPath = "NeedleDepth";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_SyringeSpeedPanel
            // 
            this.m_SyringeSpeedPanel.Controls.Add(this.m_SyringeSpeedPropertyStepTextBox);
            this.m_SyringeSpeedPanel.Controls.Add(this.m_SyringeSpeedPropertyRangeLabel);
            this.m_SyringeSpeedPanel.Controls.Add(this.label15);
            resources.ApplyResources(this.m_SyringeSpeedPanel, "m_SyringeSpeedPanel");
            this.m_SyringeSpeedPanel.Name = "m_SyringeSpeedPanel";
            // 
            // m_SyringeSpeedPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_SyringeSpeedPropertyStepTextBox, "m_SyringeSpeedPropertyStepTextBox");
            this.m_SyringeSpeedPropertyStepTextBox.Name = "m_SyringeSpeedPropertyStepTextBox";
            this.m_SyringeSpeedPropertyStepTextBox.SymbolPath = "SyringeSpeed";
            // 
            // m_SyringeSpeedPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_SyringeSpeedPropertyRangeLabel, "m_SyringeSpeedPropertyRangeLabel");
            this.m_SyringeSpeedPropertyRangeLabel.Name = "m_SyringeSpeedPropertyRangeLabel";
            this.m_SyringeSpeedPropertyRangeLabel.SymbolPath = "SyringeSpeed";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // m_InjectionSettingsSeparator
            // 
            resources.ApplyResources(this.m_InjectionSettingsSeparator, "m_InjectionSettingsSeparator");
            this.m_InjectionSettingsSeparator.BackColor = System.Drawing.Color.Transparent;
            this.m_InjectionSettingsSeparator.LineColor = System.Drawing.Color.LightGray;
            this.m_InjectionSettingsSeparator.Name = "m_InjectionSettingsSeparator";
            this.m_InjectionSettingsSeparator.TabStop = false;
            // 
            // m_InjectionModePanel
            // 
            this.m_InjectionModePanel.Controls.Add(this.m_InjectionModePropertyComboBox);
            this.m_InjectionModePanel.Controls.Add(this.label4);
            resources.ApplyResources(this.m_InjectionModePanel, "m_InjectionModePanel");
            this.m_InjectionModePanel.Name = "m_InjectionModePanel";
            // 
            // m_InjectionModePropertyComboBox
            // 
            this.m_InjectionModePropertyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_InjectionModePropertyComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_InjectionModePropertyComboBox, "m_InjectionModePropertyComboBox");
            this.m_InjectionModePropertyComboBox.Name = "m_InjectionModePropertyComboBox";
            this.m_InjectionModePropertyComboBox.SymbolPath = "InjectionMode";
            this.m_InjectionModePropertyComboBox.SelectedValueChanged += new System.EventHandler(this.InjectionModePropertyComboBox_SelectedValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_SamplePenetrationDepthPanel
            // 
            this.m_SamplePenetrationDepthPanel.Controls.Add(this.m_SamplePenetrationDepthPropertyTextBox);
            this.m_SamplePenetrationDepthPanel.Controls.Add(this.m_SamplePenetrationDepthPropertyRangeLabel);
            this.m_SamplePenetrationDepthPanel.Controls.Add(this.label5);
            resources.ApplyResources(this.m_SamplePenetrationDepthPanel, "m_SamplePenetrationDepthPanel");
            this.m_SamplePenetrationDepthPanel.Name = "m_SamplePenetrationDepthPanel";
            // 
            // m_SamplePenetrationDepthPropertyTextBox
            // 
            resources.ApplyResources(this.m_SamplePenetrationDepthPropertyTextBox, "m_SamplePenetrationDepthPropertyTextBox");
            this.m_SamplePenetrationDepthPropertyTextBox.Name = "m_SamplePenetrationDepthPropertyTextBox";
            this.m_SamplePenetrationDepthPropertyTextBox.SymbolPath = "SamplePenetrationDepth";
            // 
            // m_SamplePenetrationDepthPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_SamplePenetrationDepthPropertyRangeLabel, "m_SamplePenetrationDepthPropertyRangeLabel");
            this.m_SamplePenetrationDepthPropertyRangeLabel.Name = "m_SamplePenetrationDepthPropertyRangeLabel";
            this.m_SamplePenetrationDepthPropertyRangeLabel.SymbolPath = "SamplePenetrationDepth";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // m_SolventPenetrationDepthPanel
            // 
            this.m_SolventPenetrationDepthPanel.Controls.Add(this.m_SolventPenetrationDepthPropertyTextBox);
            this.m_SolventPenetrationDepthPanel.Controls.Add(this.m_SolventPenetrationDepthPropertyRangeLabel);
            this.m_SolventPenetrationDepthPanel.Controls.Add(this.label6);
            resources.ApplyResources(this.m_SolventPenetrationDepthPanel, "m_SolventPenetrationDepthPanel");
            this.m_SolventPenetrationDepthPanel.Name = "m_SolventPenetrationDepthPanel";
            // 
            // m_SolventPenetrationDepthPropertyTextBox
            // 
            resources.ApplyResources(this.m_SolventPenetrationDepthPropertyTextBox, "m_SolventPenetrationDepthPropertyTextBox");
            this.m_SolventPenetrationDepthPropertyTextBox.Name = "m_SolventPenetrationDepthPropertyTextBox";
            this.m_SolventPenetrationDepthPropertyTextBox.SymbolPath = "SolventPenetrationDepth";
            // 
            // m_SolventPenetrationDepthPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_SolventPenetrationDepthPropertyRangeLabel, "m_SolventPenetrationDepthPropertyRangeLabel");
            this.m_SolventPenetrationDepthPropertyRangeLabel.Name = "m_SolventPenetrationDepthPropertyRangeLabel";
            this.m_SolventPenetrationDepthPropertyRangeLabel.SymbolPath = "SolventPenetrationDepth";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // m_CleanModeSettingsSeparator
            // 
            resources.ApplyResources(this.m_CleanModeSettingsSeparator, "m_CleanModeSettingsSeparator");
            this.m_CleanModeSettingsSeparator.BackColor = System.Drawing.Color.Transparent;
            this.m_CleanModeSettingsSeparator.LineColor = System.Drawing.Color.LightGray;
            this.m_CleanModeSettingsSeparator.Name = "m_CleanModeSettingsSeparator";
            this.m_CleanModeSettingsSeparator.TabStop = false;
            // 
            // m_NumberOfPreInjectionSolventFlushesPanel
            // 
            this.m_NumberOfPreInjectionSolventFlushesPanel.Controls.Add(this.m_NumberOfPreInjectionSolventFlushesPropertyTextBox);
            this.m_NumberOfPreInjectionSolventFlushesPanel.Controls.Add(this.m_NumberOfPreInjectionSolventFlushesProertyRangeLabel);
            this.m_NumberOfPreInjectionSolventFlushesPanel.Controls.Add(this.label7);
            resources.ApplyResources(this.m_NumberOfPreInjectionSolventFlushesPanel, "m_NumberOfPreInjectionSolventFlushesPanel");
            this.m_NumberOfPreInjectionSolventFlushesPanel.Name = "m_NumberOfPreInjectionSolventFlushesPanel";
            // 
            // m_NumberOfPreInjectionSolventFlushesPropertyTextBox
            // 
            resources.ApplyResources(this.m_NumberOfPreInjectionSolventFlushesPropertyTextBox, "m_NumberOfPreInjectionSolventFlushesPropertyTextBox");
            this.m_NumberOfPreInjectionSolventFlushesPropertyTextBox.Name = "m_NumberOfPreInjectionSolventFlushesPropertyTextBox";
            this.m_NumberOfPreInjectionSolventFlushesPropertyTextBox.SymbolPath = "PreInjSolventFlush";
            // 
            // m_NumberOfPreInjectionSolventFlushesProertyRangeLabel
            // 
            resources.ApplyResources(this.m_NumberOfPreInjectionSolventFlushesProertyRangeLabel, "m_NumberOfPreInjectionSolventFlushesProertyRangeLabel");
            this.m_NumberOfPreInjectionSolventFlushesProertyRangeLabel.Name = "m_NumberOfPreInjectionSolventFlushesProertyRangeLabel";
            this.m_NumberOfPreInjectionSolventFlushesProertyRangeLabel.SymbolPath = "PreInjSolventFlush";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // m_NumberOfPostInjectionSolventFlushesPanel
            // 
            this.m_NumberOfPostInjectionSolventFlushesPanel.Controls.Add(this.m_NumberOfPostInjectionSolventFlushesPropertyTextBox);
            this.m_NumberOfPostInjectionSolventFlushesPanel.Controls.Add(this.m_NumberOfPostInjectionSolventFlushesPropertyRangeLabel);
            this.m_NumberOfPostInjectionSolventFlushesPanel.Controls.Add(this.label8);
            resources.ApplyResources(this.m_NumberOfPostInjectionSolventFlushesPanel, "m_NumberOfPostInjectionSolventFlushesPanel");
            this.m_NumberOfPostInjectionSolventFlushesPanel.Name = "m_NumberOfPostInjectionSolventFlushesPanel";
            // 
            // m_NumberOfPostInjectionSolventFlushesPropertyTextBox
            // 
            resources.ApplyResources(this.m_NumberOfPostInjectionSolventFlushesPropertyTextBox, "m_NumberOfPostInjectionSolventFlushesPropertyTextBox");
            this.m_NumberOfPostInjectionSolventFlushesPropertyTextBox.Name = "m_NumberOfPostInjectionSolventFlushesPropertyTextBox";
            this.m_NumberOfPostInjectionSolventFlushesPropertyTextBox.SymbolPath = "PostInjSolventFlush";
            // 
            // m_NumberOfPostInjectionSolventFlushesPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_NumberOfPostInjectionSolventFlushesPropertyRangeLabel, "m_NumberOfPostInjectionSolventFlushesPropertyRangeLabel");
            this.m_NumberOfPostInjectionSolventFlushesPropertyRangeLabel.Name = "m_NumberOfPostInjectionSolventFlushesPropertyRangeLabel";
            this.m_NumberOfPostInjectionSolventFlushesPropertyRangeLabel.SymbolPath = "PostInjSolventFlush";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // m_NumberOfPreInjectionSampleFlushesPanel
            // 
            this.m_NumberOfPreInjectionSampleFlushesPanel.Controls.Add(this.m_NumberOfPreInjectionSampleFlushesPropertyTextBox);
            this.m_NumberOfPreInjectionSampleFlushesPanel.Controls.Add(this.m_NumberOfPreInjectionSampleFlushesPropertyRangeLabel);
            this.m_NumberOfPreInjectionSampleFlushesPanel.Controls.Add(this.label9);
            resources.ApplyResources(this.m_NumberOfPreInjectionSampleFlushesPanel, "m_NumberOfPreInjectionSampleFlushesPanel");
            this.m_NumberOfPreInjectionSampleFlushesPanel.Name = "m_NumberOfPreInjectionSampleFlushesPanel";
            // 
            // m_NumberOfPreInjectionSampleFlushesPropertyTextBox
            // 
            resources.ApplyResources(this.m_NumberOfPreInjectionSampleFlushesPropertyTextBox, "m_NumberOfPreInjectionSampleFlushesPropertyTextBox");
            this.m_NumberOfPreInjectionSampleFlushesPropertyTextBox.Name = "m_NumberOfPreInjectionSampleFlushesPropertyTextBox";
            this.m_NumberOfPreInjectionSampleFlushesPropertyTextBox.SymbolPath = "PreInjSampleFlush";
            // 
            // m_NumberOfPreInjectionSampleFlushesPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_NumberOfPreInjectionSampleFlushesPropertyRangeLabel, "m_NumberOfPreInjectionSampleFlushesPropertyRangeLabel");
            this.m_NumberOfPreInjectionSampleFlushesPropertyRangeLabel.Name = "m_NumberOfPreInjectionSampleFlushesPropertyRangeLabel";
            this.m_NumberOfPreInjectionSampleFlushesPropertyRangeLabel.SymbolPath = "PreInjSampleFlush";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // m_CleanSolventVialPanel
            // 
            this.m_CleanSolventVialPanel.Controls.Add(this.m_CleanSolventVialPropertyComboBox);
            this.m_CleanSolventVialPanel.Controls.Add(this.label10);
            resources.ApplyResources(this.m_CleanSolventVialPanel, "m_CleanSolventVialPanel");
            this.m_CleanSolventVialPanel.Name = "m_CleanSolventVialPanel";
            // 
            // m_CleanSolventVialPropertyComboBox
            // 
            this.m_CleanSolventVialPropertyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CleanSolventVialPropertyComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_CleanSolventVialPropertyComboBox, "m_CleanSolventVialPropertyComboBox");
            this.m_CleanSolventVialPropertyComboBox.Name = "m_CleanSolventVialPropertyComboBox";
            this.m_CleanSolventVialPropertyComboBox.SymbolPath = "CleanSolventVial";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // m_AbortCleanSettingsSeparator
            // 
            resources.ApplyResources(this.m_AbortCleanSettingsSeparator, "m_AbortCleanSettingsSeparator");
            this.m_AbortCleanSettingsSeparator.BackColor = System.Drawing.Color.Transparent;
            this.m_AbortCleanSettingsSeparator.LineColor = System.Drawing.Color.LightGray;
            this.m_AbortCleanSettingsSeparator.Name = "m_AbortCleanSettingsSeparator";
            this.m_AbortCleanSettingsSeparator.TabStop = false;
            // 
            // m_CleanVialPanel
            // 
            this.m_CleanVialPanel.Controls.Add(this.m_CleanVialPropertyTextBox);
            this.m_CleanVialPanel.Controls.Add(this.label11);
            resources.ApplyResources(this.m_CleanVialPanel, "m_CleanVialPanel");
            this.m_CleanVialPanel.Name = "m_CleanVialPanel";
            // 
            // m_CleanVialPropertyTextBox
            // 
            this.m_CleanVialPropertyTextBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CleanVialPropertyTextBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_CleanVialPropertyTextBox, "m_CleanVialPropertyTextBox");
            this.m_CleanVialPropertyTextBox.Name = "m_CleanVialPropertyTextBox";
            this.m_CleanVialPropertyTextBox.SymbolPath = "DefaultCleanVial";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // m_CleanVolumePanel
            // 
            this.m_CleanVolumePanel.Controls.Add(this.m_CleanVolumePropertyTextBox);
            this.m_CleanVolumePanel.Controls.Add(this.m_CleanVolumePropertyRangeLabel);
            this.m_CleanVolumePanel.Controls.Add(this.label12);
            resources.ApplyResources(this.m_CleanVolumePanel, "m_CleanVolumePanel");
            this.m_CleanVolumePanel.Name = "m_CleanVolumePanel";
            // 
            // m_CleanVolumePropertyTextBox
            // 
            resources.ApplyResources(this.m_CleanVolumePropertyTextBox, "m_CleanVolumePropertyTextBox");
            this.m_CleanVolumePropertyTextBox.Name = "m_CleanVolumePropertyTextBox";
            this.m_CleanVolumePropertyTextBox.SymbolPath = "DefaultCleanVolume";
            // 
            // m_CleanVolumePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_CleanVolumePropertyRangeLabel, "m_CleanVolumePropertyRangeLabel");
            this.m_CleanVolumePropertyRangeLabel.Name = "m_CleanVolumePropertyRangeLabel";
            this.m_CleanVolumePropertyRangeLabel.SymbolPath = "DefaultCleanVolume";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // m_NumberOfCleanStrokesPanel
            // 
            this.m_NumberOfCleanStrokesPanel.Controls.Add(this.m_NumberOfCleanStrokesPropertyTextBox);
            this.m_NumberOfCleanStrokesPanel.Controls.Add(this.m_NumberOfCleanStrokesPropertyRangeLabel);
            this.m_NumberOfCleanStrokesPanel.Controls.Add(this.label13);
            resources.ApplyResources(this.m_NumberOfCleanStrokesPanel, "m_NumberOfCleanStrokesPanel");
            this.m_NumberOfCleanStrokesPanel.Name = "m_NumberOfCleanStrokesPanel";
            // 
            // m_NumberOfCleanStrokesPropertyTextBox
            // 
            resources.ApplyResources(this.m_NumberOfCleanStrokesPropertyTextBox, "m_NumberOfCleanStrokesPropertyTextBox");
            this.m_NumberOfCleanStrokesPropertyTextBox.Name = "m_NumberOfCleanStrokesPropertyTextBox";
            this.m_NumberOfCleanStrokesPropertyTextBox.SymbolPath = "DefaultCleanStrokes";
            // 
            // m_NumberOfCleanStrokesPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_NumberOfCleanStrokesPropertyRangeLabel, "m_NumberOfCleanStrokesPropertyRangeLabel");
            this.m_NumberOfCleanStrokesPropertyRangeLabel.Name = "m_NumberOfCleanStrokesPropertyRangeLabel";
            this.m_NumberOfCleanStrokesPropertyRangeLabel.SymbolPath = "DefaultCleanStrokes";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // m_CleanDrawupSpeedPanel
            // 
            this.m_CleanDrawupSpeedPanel.Controls.Add(this.m_CleanDrawupSpeedPropertyTextBox);
            this.m_CleanDrawupSpeedPanel.Controls.Add(this.m_CleanDrawupSpeedPropertyRangeLabel);
            this.m_CleanDrawupSpeedPanel.Controls.Add(this.label14);
            resources.ApplyResources(this.m_CleanDrawupSpeedPanel, "m_CleanDrawupSpeedPanel");
            this.m_CleanDrawupSpeedPanel.Name = "m_CleanDrawupSpeedPanel";
            // 
            // m_CleanDrawupSpeedPropertyTextBox
            // 
            resources.ApplyResources(this.m_CleanDrawupSpeedPropertyTextBox, "m_CleanDrawupSpeedPropertyTextBox");
            this.m_CleanDrawupSpeedPropertyTextBox.Name = "m_CleanDrawupSpeedPropertyTextBox";
            this.m_CleanDrawupSpeedPropertyTextBox.SymbolPath = "DefaultCleanDrawupSpeed";
            // 
            // m_CleanDrawupSpeedPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_CleanDrawupSpeedPropertyRangeLabel, "m_CleanDrawupSpeedPropertyRangeLabel");
            this.m_CleanDrawupSpeedPropertyRangeLabel.Name = "m_CleanDrawupSpeedPropertyRangeLabel";
            this.m_CleanDrawupSpeedPropertyRangeLabel.SymbolPath = "DefaultCleanDrawupSpeed";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // m_RightLayout
            // 
            this.m_RightLayout.Controls.Add(this.m_InternalStandardSettingsFlowLayoutPanel);
            this.m_RightLayout.Controls.Add(this.m_UserDefinedSettingsFlowLayoutPanel);
            resources.ApplyResources(this.m_RightLayout, "m_RightLayout");
            this.m_RightLayout.Name = "m_RightLayout";
            // 
            // m_InternalStandardSettingsFlowLayoutPanel
            // 
            resources.ApplyResources(this.m_InternalStandardSettingsFlowLayoutPanel, "m_InternalStandardSettingsFlowLayoutPanel");
            this.m_InternalStandardSettingsFlowLayoutPanel.Controls.Add(this.m_InternalStandardSettingsSeparator);
            this.m_InternalStandardSettingsFlowLayoutPanel.Controls.Add(this.m_EnableInternalStandardPanel);
            this.m_InternalStandardSettingsFlowLayoutPanel.Controls.Add(this.m_InternalStandardSettingsPanel);
            this.m_InternalStandardSettingsFlowLayoutPanel.Name = "m_InternalStandardSettingsFlowLayoutPanel";
            // 
            // m_InternalStandardSettingsSeparator
            // 
            resources.ApplyResources(this.m_InternalStandardSettingsSeparator, "m_InternalStandardSettingsSeparator");
            this.m_InternalStandardSettingsSeparator.BackColor = System.Drawing.Color.Transparent;
            this.m_InternalStandardSettingsSeparator.LineColor = System.Drawing.Color.LightGray;
            this.m_InternalStandardSettingsSeparator.Name = "m_InternalStandardSettingsSeparator";
            this.m_InternalStandardSettingsSeparator.TabStop = false;
            // 
            // m_EnableInternalStandardPanel
            // 
            this.m_EnableInternalStandardPanel.Controls.Add(this.m_EnableInternalStandardPropertyStepCheckBox);
            resources.ApplyResources(this.m_EnableInternalStandardPanel, "m_EnableInternalStandardPanel");
            this.m_EnableInternalStandardPanel.Name = "m_EnableInternalStandardPanel";
            // 
            // m_EnableInternalStandardPropertyStepCheckBox
            // 
            resources.ApplyResources(this.m_EnableInternalStandardPropertyStepCheckBox, "m_EnableInternalStandardPropertyStepCheckBox");
            this.m_EnableInternalStandardPropertyStepCheckBox.Name = "m_EnableInternalStandardPropertyStepCheckBox";
            this.m_EnableInternalStandardPropertyStepCheckBox.SymbolPath = "IntStdEnable";
            this.m_EnableInternalStandardPropertyStepCheckBox.UseVisualStyleBackColor = true;
            this.m_EnableInternalStandardPropertyStepCheckBox.CheckedChanged += new System.EventHandler(this.EnableInternalStandardPropertyStepCheckBox_CheckedChanged);
            // 
            // m_InternalStandardSettingsPanel
            // 
            this.m_InternalStandardSettingsPanel.Controls.Add(this.m_InternalStandardVolumePanel);
            this.m_InternalStandardSettingsPanel.Controls.Add(this.m_InternalStandardAirGapPanel);
            this.m_InternalStandardSettingsPanel.Controls.Add(this.m_InternalStandardPauseTimePanel);
            this.m_InternalStandardSettingsPanel.Controls.Add(this.m_InternalStandardVialPanel);
            this.m_InternalStandardSettingsPanel.Controls.Add(this.m_InternalStandardDrawupSpeedPanel);
            resources.ApplyResources(this.m_InternalStandardSettingsPanel, "m_InternalStandardSettingsPanel");
            this.m_InternalStandardSettingsPanel.Name = "m_InternalStandardSettingsPanel";
            // 
            // m_InternalStandardVolumePanel
            // 
            this.m_InternalStandardVolumePanel.Controls.Add(this.m_InternalStandardVolumePropertyTextBox);
            this.m_InternalStandardVolumePanel.Controls.Add(this.m_InternalStandardVolumePropertyRangeLabel);
            this.m_InternalStandardVolumePanel.Controls.Add(this.label20);
            resources.ApplyResources(this.m_InternalStandardVolumePanel, "m_InternalStandardVolumePanel");
            this.m_InternalStandardVolumePanel.Name = "m_InternalStandardVolumePanel";
            // 
            // m_InternalStandardVolumePropertyTextBox
            // 
            resources.ApplyResources(this.m_InternalStandardVolumePropertyTextBox, "m_InternalStandardVolumePropertyTextBox");
            this.m_InternalStandardVolumePropertyTextBox.Name = "m_InternalStandardVolumePropertyTextBox";
            this.m_InternalStandardVolumePropertyTextBox.SymbolPath = "IntStdVolume";
            // 
            // m_InternalStandardVolumePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_InternalStandardVolumePropertyRangeLabel, "m_InternalStandardVolumePropertyRangeLabel");
            this.m_InternalStandardVolumePropertyRangeLabel.Name = "m_InternalStandardVolumePropertyRangeLabel";
            this.m_InternalStandardVolumePropertyRangeLabel.SymbolPath = "IntStdVolume";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // m_InternalStandardAirGapPanel
            // 
            this.m_InternalStandardAirGapPanel.Controls.Add(this.m_InternalStandardAirGapPropertyCheckBox);
            resources.ApplyResources(this.m_InternalStandardAirGapPanel, "m_InternalStandardAirGapPanel");
            this.m_InternalStandardAirGapPanel.Name = "m_InternalStandardAirGapPanel";
            // 
            // m_InternalStandardAirGapPropertyCheckBox
            // 
            resources.ApplyResources(this.m_InternalStandardAirGapPropertyCheckBox, "m_InternalStandardAirGapPropertyCheckBox");
            this.m_InternalStandardAirGapPropertyCheckBox.Name = "m_InternalStandardAirGapPropertyCheckBox";
            this.m_InternalStandardAirGapPropertyCheckBox.SymbolPath = "IntStdAirGap";
            this.m_InternalStandardAirGapPropertyCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_InternalStandardPauseTimePanel
            // 
            this.m_InternalStandardPauseTimePanel.Controls.Add(this.m_InternalStandardPauseTimePropertyTextBox);
            this.m_InternalStandardPauseTimePanel.Controls.Add(this.m_InternalStandardPauseTimePropertyRangeLabel);
            this.m_InternalStandardPauseTimePanel.Controls.Add(this.label24);
            resources.ApplyResources(this.m_InternalStandardPauseTimePanel, "m_InternalStandardPauseTimePanel");
            this.m_InternalStandardPauseTimePanel.Name = "m_InternalStandardPauseTimePanel";
            // 
            // m_InternalStandardPauseTimePropertyTextBox
            // 
            resources.ApplyResources(this.m_InternalStandardPauseTimePropertyTextBox, "m_InternalStandardPauseTimePropertyTextBox");
            this.m_InternalStandardPauseTimePropertyTextBox.Name = "m_InternalStandardPauseTimePropertyTextBox";
            this.m_InternalStandardPauseTimePropertyTextBox.SymbolPath = "IntStdPauseTime";
            // 
            // m_InternalStandardPauseTimePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_InternalStandardPauseTimePropertyRangeLabel, "m_InternalStandardPauseTimePropertyRangeLabel");
            this.m_InternalStandardPauseTimePropertyRangeLabel.Name = "m_InternalStandardPauseTimePropertyRangeLabel";
            this.m_InternalStandardPauseTimePropertyRangeLabel.SymbolPath = "IntStdPauseTime";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // m_InternalStandardVialPanel
            // 
            this.m_InternalStandardVialPanel.Controls.Add(this.m_InternalStandardVialPropertyComboBox);
            this.m_InternalStandardVialPanel.Controls.Add(this.label23);
            resources.ApplyResources(this.m_InternalStandardVialPanel, "m_InternalStandardVialPanel");
            this.m_InternalStandardVialPanel.Name = "m_InternalStandardVialPanel";
            // 
            // m_InternalStandardVialPropertyComboBox
            // 
            this.m_InternalStandardVialPropertyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_InternalStandardVialPropertyComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_InternalStandardVialPropertyComboBox, "m_InternalStandardVialPropertyComboBox");
            this.m_InternalStandardVialPropertyComboBox.Name = "m_InternalStandardVialPropertyComboBox";
            this.m_InternalStandardVialPropertyComboBox.SymbolPath = "IntStdVial";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // m_InternalStandardDrawupSpeedPanel
            // 
            this.m_InternalStandardDrawupSpeedPanel.Controls.Add(this.m_InternalStandardDrawupSpeedPropertyTextBox);
            this.m_InternalStandardDrawupSpeedPanel.Controls.Add(this.m_InternalStandardDrawupSpeedPropertyRangeLabel);
            this.m_InternalStandardDrawupSpeedPanel.Controls.Add(this.label22);
            resources.ApplyResources(this.m_InternalStandardDrawupSpeedPanel, "m_InternalStandardDrawupSpeedPanel");
            this.m_InternalStandardDrawupSpeedPanel.Name = "m_InternalStandardDrawupSpeedPanel";
            // 
            // m_InternalStandardDrawupSpeedPropertyTextBox
            // 
            resources.ApplyResources(this.m_InternalStandardDrawupSpeedPropertyTextBox, "m_InternalStandardDrawupSpeedPropertyTextBox");
            this.m_InternalStandardDrawupSpeedPropertyTextBox.Name = "m_InternalStandardDrawupSpeedPropertyTextBox";
            this.m_InternalStandardDrawupSpeedPropertyTextBox.SymbolPath = "IntStdDrawupSpeed";
            // 
            // m_InternalStandardDrawupSpeedPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_InternalStandardDrawupSpeedPropertyRangeLabel, "m_InternalStandardDrawupSpeedPropertyRangeLabel");
            this.m_InternalStandardDrawupSpeedPropertyRangeLabel.Name = "m_InternalStandardDrawupSpeedPropertyRangeLabel";
            this.m_InternalStandardDrawupSpeedPropertyRangeLabel.SymbolPath = "IntStdDrawupSpeed";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // m_UserDefinedSettingsFlowLayoutPanel
            // 
            resources.ApplyResources(this.m_UserDefinedSettingsFlowLayoutPanel, "m_UserDefinedSettingsFlowLayoutPanel");
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_UserDefinedSettingsSeparator);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_AirPlugAfterSamplePanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_SampleAirGapPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_NumberOfFillStrokesPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_FillStrokesVolumePanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_ViscositySettingsSeparator);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_ViscosityDelayPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_PreInjectionDelayPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_PostInjectionDelayPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_FillPlungerSpeedPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_InjectionPlungerSpeedPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_SolventPlugSettingsSeparator);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_SolventPlugVolumePanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_SolventDrawupSpeedPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_SolventPlugVialPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_SolventPauseTimePanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Controls.Add(this.m_SolventAirGapPanel);
            this.m_UserDefinedSettingsFlowLayoutPanel.Name = "m_UserDefinedSettingsFlowLayoutPanel";
            // 
            // m_UserDefinedSettingsSeparator
            // 
            resources.ApplyResources(this.m_UserDefinedSettingsSeparator, "m_UserDefinedSettingsSeparator");
            this.m_UserDefinedSettingsSeparator.BackColor = System.Drawing.Color.Transparent;
            this.m_UserDefinedSettingsSeparator.LineColor = System.Drawing.Color.LightGray;
            this.m_UserDefinedSettingsSeparator.Name = "m_UserDefinedSettingsSeparator";
            this.m_UserDefinedSettingsSeparator.TabStop = false;
            // 
            // m_AirPlugAfterSamplePanel
            // 
            this.m_AirPlugAfterSamplePanel.Controls.Add(this.m_AirPlugAfterSamplePropertyTextBox);
            this.m_AirPlugAfterSamplePanel.Controls.Add(this.m_AirPlugAfterSamplePropertyRangeLabel);
            this.m_AirPlugAfterSamplePanel.Controls.Add(this.label25);
            resources.ApplyResources(this.m_AirPlugAfterSamplePanel, "m_AirPlugAfterSamplePanel");
            this.m_AirPlugAfterSamplePanel.Name = "m_AirPlugAfterSamplePanel";
            // 
            // m_AirPlugAfterSamplePropertyTextBox
            // 
            resources.ApplyResources(this.m_AirPlugAfterSamplePropertyTextBox, "m_AirPlugAfterSamplePropertyTextBox");
            this.m_AirPlugAfterSamplePropertyTextBox.Name = "m_AirPlugAfterSamplePropertyTextBox";
            this.m_AirPlugAfterSamplePropertyTextBox.SymbolPath = "AirPlugAfterSample";
            // 
            // m_AirPlugAfterSamplePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_AirPlugAfterSamplePropertyRangeLabel, "m_AirPlugAfterSamplePropertyRangeLabel");
            this.m_AirPlugAfterSamplePropertyRangeLabel.Name = "m_AirPlugAfterSamplePropertyRangeLabel";
            this.m_AirPlugAfterSamplePropertyRangeLabel.SymbolPath = "AirPlugAfterSample";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // m_SampleAirGapPanel
            // 
            this.m_SampleAirGapPanel.Controls.Add(this.m_SampleAirGapPropertyCheckBox);
            resources.ApplyResources(this.m_SampleAirGapPanel, "m_SampleAirGapPanel");
            this.m_SampleAirGapPanel.Name = "m_SampleAirGapPanel";
            // 
            // m_SampleAirGapPropertyCheckBox
            // 
            resources.ApplyResources(this.m_SampleAirGapPropertyCheckBox, "m_SampleAirGapPropertyCheckBox");
            this.m_SampleAirGapPropertyCheckBox.Name = "m_SampleAirGapPropertyCheckBox";
            this.m_SampleAirGapPropertyCheckBox.SymbolPath = "SampleAirGap";
            this.m_SampleAirGapPropertyCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_NumberOfFillStrokesPanel
            // 
            this.m_NumberOfFillStrokesPanel.Controls.Add(this.m_NumberOfFillStrokesPropertyTextBox);
            this.m_NumberOfFillStrokesPanel.Controls.Add(this.m_NumberOfFillStrokesPropertyRangeLabel);
            this.m_NumberOfFillStrokesPanel.Controls.Add(this.label26);
            resources.ApplyResources(this.m_NumberOfFillStrokesPanel, "m_NumberOfFillStrokesPanel");
            this.m_NumberOfFillStrokesPanel.Name = "m_NumberOfFillStrokesPanel";
            // 
            // m_NumberOfFillStrokesPropertyTextBox
            // 
            resources.ApplyResources(this.m_NumberOfFillStrokesPropertyTextBox, "m_NumberOfFillStrokesPropertyTextBox");
            this.m_NumberOfFillStrokesPropertyTextBox.Name = "m_NumberOfFillStrokesPropertyTextBox";
            this.m_NumberOfFillStrokesPropertyTextBox.SymbolPath = "FillStrokes";
            // 
            // m_NumberOfFillStrokesPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_NumberOfFillStrokesPropertyRangeLabel, "m_NumberOfFillStrokesPropertyRangeLabel");
            this.m_NumberOfFillStrokesPropertyRangeLabel.Name = "m_NumberOfFillStrokesPropertyRangeLabel";
            this.m_NumberOfFillStrokesPropertyRangeLabel.SymbolPath = "FillStrokes";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // m_FillStrokesVolumePanel
            // 
            this.m_FillStrokesVolumePanel.Controls.Add(this.m_FillStrokesVolumePropertyTextBox);
            this.m_FillStrokesVolumePanel.Controls.Add(this.m_FillStrokesVolumePropertyRangeLabel);
            this.m_FillStrokesVolumePanel.Controls.Add(this.label27);
            resources.ApplyResources(this.m_FillStrokesVolumePanel, "m_FillStrokesVolumePanel");
            this.m_FillStrokesVolumePanel.Name = "m_FillStrokesVolumePanel";
            // 
            // m_FillStrokesVolumePropertyTextBox
            // 
            resources.ApplyResources(this.m_FillStrokesVolumePropertyTextBox, "m_FillStrokesVolumePropertyTextBox");
            this.m_FillStrokesVolumePropertyTextBox.Name = "m_FillStrokesVolumePropertyTextBox";
            this.m_FillStrokesVolumePropertyTextBox.SymbolPath = "FillStrokesVolume";
            // 
            // m_FillStrokesVolumePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_FillStrokesVolumePropertyRangeLabel, "m_FillStrokesVolumePropertyRangeLabel");
            this.m_FillStrokesVolumePropertyRangeLabel.Name = "m_FillStrokesVolumePropertyRangeLabel";
            this.m_FillStrokesVolumePropertyRangeLabel.SymbolPath = "FillStrokesVolume";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // m_ViscositySettingsSeparator
            // 
            resources.ApplyResources(this.m_ViscositySettingsSeparator, "m_ViscositySettingsSeparator");
            this.m_ViscositySettingsSeparator.BackColor = System.Drawing.Color.Transparent;
            this.m_ViscositySettingsSeparator.LineColor = System.Drawing.Color.LightGray;
            this.m_ViscositySettingsSeparator.Name = "m_ViscositySettingsSeparator";
            this.m_ViscositySettingsSeparator.TabStop = false;
            // 
            // m_ViscosityDelayPanel
            // 
            this.m_ViscosityDelayPanel.Controls.Add(this.m_ViscosityDelayPropertyTextBox);
            this.m_ViscosityDelayPanel.Controls.Add(this.m_ViscosityDelayPropertyRangeLabel);
            this.m_ViscosityDelayPanel.Controls.Add(this.label28);
            resources.ApplyResources(this.m_ViscosityDelayPanel, "m_ViscosityDelayPanel");
            this.m_ViscosityDelayPanel.Name = "m_ViscosityDelayPanel";
            // 
            // m_ViscosityDelayPropertyTextBox
            // 
            resources.ApplyResources(this.m_ViscosityDelayPropertyTextBox, "m_ViscosityDelayPropertyTextBox");
            this.m_ViscosityDelayPropertyTextBox.Name = "m_ViscosityDelayPropertyTextBox";
            this.m_ViscosityDelayPropertyTextBox.SymbolPath = "ViscosityDelay";
            // 
            // m_ViscosityDelayPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_ViscosityDelayPropertyRangeLabel, "m_ViscosityDelayPropertyRangeLabel");
            this.m_ViscosityDelayPropertyRangeLabel.Name = "m_ViscosityDelayPropertyRangeLabel";
            this.m_ViscosityDelayPropertyRangeLabel.SymbolPath = "ViscosityDelay";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // m_PreInjectionDelayPanel
            // 
            this.m_PreInjectionDelayPanel.Controls.Add(this.m_PreInjectionDelayPropertyTextBox);
            this.m_PreInjectionDelayPanel.Controls.Add(this.m_PreInjectionDelayPropertyRangeLabel);
            this.m_PreInjectionDelayPanel.Controls.Add(this.label29);
            resources.ApplyResources(this.m_PreInjectionDelayPanel, "m_PreInjectionDelayPanel");
            this.m_PreInjectionDelayPanel.Name = "m_PreInjectionDelayPanel";
            // 
            // m_PreInjectionDelayPropertyTextBox
            // 
            resources.ApplyResources(this.m_PreInjectionDelayPropertyTextBox, "m_PreInjectionDelayPropertyTextBox");
            this.m_PreInjectionDelayPropertyTextBox.Name = "m_PreInjectionDelayPropertyTextBox";
            this.m_PreInjectionDelayPropertyTextBox.SymbolPath = "PreInjDelay";
            // 
            // m_PreInjectionDelayPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_PreInjectionDelayPropertyRangeLabel, "m_PreInjectionDelayPropertyRangeLabel");
            this.m_PreInjectionDelayPropertyRangeLabel.Name = "m_PreInjectionDelayPropertyRangeLabel";
            this.m_PreInjectionDelayPropertyRangeLabel.SymbolPath = "PreInjDelay";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // m_PostInjectionDelayPanel
            // 
            this.m_PostInjectionDelayPanel.Controls.Add(this.m_PostInjectionDelayPropertyTextBox);
            this.m_PostInjectionDelayPanel.Controls.Add(this.m_PostInjectionDelayPropertyRangeLabel);
            this.m_PostInjectionDelayPanel.Controls.Add(this.label30);
            resources.ApplyResources(this.m_PostInjectionDelayPanel, "m_PostInjectionDelayPanel");
            this.m_PostInjectionDelayPanel.Name = "m_PostInjectionDelayPanel";
            // 
            // m_PostInjectionDelayPropertyTextBox
            // 
            resources.ApplyResources(this.m_PostInjectionDelayPropertyTextBox, "m_PostInjectionDelayPropertyTextBox");
            this.m_PostInjectionDelayPropertyTextBox.Name = "m_PostInjectionDelayPropertyTextBox";
            this.m_PostInjectionDelayPropertyTextBox.SymbolPath = "PostInjDelay";
            // 
            // m_PostInjectionDelayPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_PostInjectionDelayPropertyRangeLabel, "m_PostInjectionDelayPropertyRangeLabel");
            this.m_PostInjectionDelayPropertyRangeLabel.Name = "m_PostInjectionDelayPropertyRangeLabel";
            this.m_PostInjectionDelayPropertyRangeLabel.SymbolPath = "PostInjDelay";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // m_FillPlungerSpeedPanel
            // 
            this.m_FillPlungerSpeedPanel.Controls.Add(this.m_FillPlungerSpeedPropertyTextBox);
            this.m_FillPlungerSpeedPanel.Controls.Add(this.m_FillPlungerSpeedPropertyRangeLabel);
            this.m_FillPlungerSpeedPanel.Controls.Add(this.label31);
            resources.ApplyResources(this.m_FillPlungerSpeedPanel, "m_FillPlungerSpeedPanel");
            this.m_FillPlungerSpeedPanel.Name = "m_FillPlungerSpeedPanel";
            // 
            // m_FillPlungerSpeedPropertyTextBox
            // 
            resources.ApplyResources(this.m_FillPlungerSpeedPropertyTextBox, "m_FillPlungerSpeedPropertyTextBox");
            this.m_FillPlungerSpeedPropertyTextBox.Name = "m_FillPlungerSpeedPropertyTextBox";
            this.m_FillPlungerSpeedPropertyTextBox.SymbolPath = "FillPlungerSpeed";
            // 
            // m_FillPlungerSpeedPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_FillPlungerSpeedPropertyRangeLabel, "m_FillPlungerSpeedPropertyRangeLabel");
            this.m_FillPlungerSpeedPropertyRangeLabel.Name = "m_FillPlungerSpeedPropertyRangeLabel";
            this.m_FillPlungerSpeedPropertyRangeLabel.SymbolPath = "FillPlungerSpeed";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // m_InjectionPlungerSpeedPanel
            // 
            this.m_InjectionPlungerSpeedPanel.Controls.Add(this.m_InjectionPlungerSpeedPropertyTextBox);
            this.m_InjectionPlungerSpeedPanel.Controls.Add(this.m_InjectionPlungerSpeedPropertyRangeLabel);
            this.m_InjectionPlungerSpeedPanel.Controls.Add(this.label32);
            resources.ApplyResources(this.m_InjectionPlungerSpeedPanel, "m_InjectionPlungerSpeedPanel");
            this.m_InjectionPlungerSpeedPanel.Name = "m_InjectionPlungerSpeedPanel";
            // 
            // m_InjectionPlungerSpeedPropertyTextBox
            // 
            resources.ApplyResources(this.m_InjectionPlungerSpeedPropertyTextBox, "m_InjectionPlungerSpeedPropertyTextBox");
            this.m_InjectionPlungerSpeedPropertyTextBox.Name = "m_InjectionPlungerSpeedPropertyTextBox";
            this.m_InjectionPlungerSpeedPropertyTextBox.SymbolPath = "InjectPlungerSpeed";
            // 
            // m_InjectionPlungerSpeedPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_InjectionPlungerSpeedPropertyRangeLabel, "m_InjectionPlungerSpeedPropertyRangeLabel");
            this.m_InjectionPlungerSpeedPropertyRangeLabel.Name = "m_InjectionPlungerSpeedPropertyRangeLabel";
            this.m_InjectionPlungerSpeedPropertyRangeLabel.SymbolPath = "InjectPlungerSpeed";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // m_SolventPlugSettingsSeparator
            // 
            resources.ApplyResources(this.m_SolventPlugSettingsSeparator, "m_SolventPlugSettingsSeparator");
            this.m_SolventPlugSettingsSeparator.BackColor = System.Drawing.Color.Transparent;
            this.m_SolventPlugSettingsSeparator.LineColor = System.Drawing.Color.LightGray;
            this.m_SolventPlugSettingsSeparator.Name = "m_SolventPlugSettingsSeparator";
            this.m_SolventPlugSettingsSeparator.TabStop = false;
            // 
            // m_SolventPlugVolumePanel
            // 
            this.m_SolventPlugVolumePanel.Controls.Add(this.m_SolventPlugVolumePropertyTextBox);
            this.m_SolventPlugVolumePanel.Controls.Add(this.m_SolventPlugVolumePropertyRangeLabel);
            this.m_SolventPlugVolumePanel.Controls.Add(this.label33);
            resources.ApplyResources(this.m_SolventPlugVolumePanel, "m_SolventPlugVolumePanel");
            this.m_SolventPlugVolumePanel.Name = "m_SolventPlugVolumePanel";
            // 
            // m_SolventPlugVolumePropertyTextBox
            // 
            resources.ApplyResources(this.m_SolventPlugVolumePropertyTextBox, "m_SolventPlugVolumePropertyTextBox");
            this.m_SolventPlugVolumePropertyTextBox.Name = "m_SolventPlugVolumePropertyTextBox";
            this.m_SolventPlugVolumePropertyTextBox.SymbolPath = "SolventPlugVolume";
            // 
            // m_SolventPlugVolumePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_SolventPlugVolumePropertyRangeLabel, "m_SolventPlugVolumePropertyRangeLabel");
            this.m_SolventPlugVolumePropertyRangeLabel.Name = "m_SolventPlugVolumePropertyRangeLabel";
            this.m_SolventPlugVolumePropertyRangeLabel.SymbolPath = "SolventPlugVolume";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // m_SolventDrawupSpeedPanel
            // 
            this.m_SolventDrawupSpeedPanel.Controls.Add(this.m_SolventDrawupSpeedPropertyTextBox);
            this.m_SolventDrawupSpeedPanel.Controls.Add(this.m_SolventDrawupSpeedPropertyRangeLabel);
            this.m_SolventDrawupSpeedPanel.Controls.Add(this.label34);
            resources.ApplyResources(this.m_SolventDrawupSpeedPanel, "m_SolventDrawupSpeedPanel");
            this.m_SolventDrawupSpeedPanel.Name = "m_SolventDrawupSpeedPanel";
            // 
            // m_SolventDrawupSpeedPropertyTextBox
            // 
            resources.ApplyResources(this.m_SolventDrawupSpeedPropertyTextBox, "m_SolventDrawupSpeedPropertyTextBox");
            this.m_SolventDrawupSpeedPropertyTextBox.Name = "m_SolventDrawupSpeedPropertyTextBox";
            this.m_SolventDrawupSpeedPropertyTextBox.SymbolPath = "SolventDrawupSpeed";
            // 
            // m_SolventDrawupSpeedPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_SolventDrawupSpeedPropertyRangeLabel, "m_SolventDrawupSpeedPropertyRangeLabel");
            this.m_SolventDrawupSpeedPropertyRangeLabel.Name = "m_SolventDrawupSpeedPropertyRangeLabel";
            this.m_SolventDrawupSpeedPropertyRangeLabel.SymbolPath = "SolventDrawupSpeed";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // m_SolventPlugVialPanel
            // 
            this.m_SolventPlugVialPanel.Controls.Add(this.m_SolventPlugVialPropertyComboBox);
            this.m_SolventPlugVialPanel.Controls.Add(this.label35);
            resources.ApplyResources(this.m_SolventPlugVialPanel, "m_SolventPlugVialPanel");
            this.m_SolventPlugVialPanel.Name = "m_SolventPlugVialPanel";
            // 
            // m_SolventPlugVialPropertyComboBox
            // 
            this.m_SolventPlugVialPropertyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_SolventPlugVialPropertyComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_SolventPlugVialPropertyComboBox, "m_SolventPlugVialPropertyComboBox");
            this.m_SolventPlugVialPropertyComboBox.Name = "m_SolventPlugVialPropertyComboBox";
            this.m_SolventPlugVialPropertyComboBox.SymbolPath = "SolventPlugVial";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // m_SolventPauseTimePanel
            // 
            this.m_SolventPauseTimePanel.Controls.Add(this.m_SolventPauseTimePropertyTextBox);
            this.m_SolventPauseTimePanel.Controls.Add(this.m_SolventPauseTimePropertyRangeLabel);
            this.m_SolventPauseTimePanel.Controls.Add(this.label36);
            resources.ApplyResources(this.m_SolventPauseTimePanel, "m_SolventPauseTimePanel");
            this.m_SolventPauseTimePanel.Name = "m_SolventPauseTimePanel";
            // 
            // m_SolventPauseTimePropertyTextBox
            // 
            resources.ApplyResources(this.m_SolventPauseTimePropertyTextBox, "m_SolventPauseTimePropertyTextBox");
            this.m_SolventPauseTimePropertyTextBox.Name = "m_SolventPauseTimePropertyTextBox";
            this.m_SolventPauseTimePropertyTextBox.SymbolPath = "SolventPauseTime";
            // 
            // m_SolventPauseTimePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_SolventPauseTimePropertyRangeLabel, "m_SolventPauseTimePropertyRangeLabel");
            this.m_SolventPauseTimePropertyRangeLabel.Name = "m_SolventPauseTimePropertyRangeLabel";
            this.m_SolventPauseTimePropertyRangeLabel.SymbolPath = "SolventPauseTime";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // m_SolventAirGapPanel
            // 
            this.m_SolventAirGapPanel.Controls.Add(this.m_SolventAirGapPropertyCheckBox);
            resources.ApplyResources(this.m_SolventAirGapPanel, "m_SolventAirGapPanel");
            this.m_SolventAirGapPanel.Name = "m_SolventAirGapPanel";
            // 
            // m_SolventAirGapPropertyCheckBox
            // 
            resources.ApplyResources(this.m_SolventAirGapPropertyCheckBox, "m_SolventAirGapPropertyCheckBox");
            this.m_SolventAirGapPropertyCheckBox.Name = "m_SolventAirGapPropertyCheckBox";
            this.m_SolventAirGapPropertyCheckBox.SymbolPath = "SolventAirGap";
            this.m_SolventAirGapPropertyCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutosamplerSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_MainLayout);
            this.Name = "AutosamplerSettingsPage";
            this.m_MainLayout.ResumeLayout(false);
            this.m_LeftLayout.ResumeLayout(false);
            this.m_TitlePanel.ResumeLayout(false);
            this.m_TitlePanel.PerformLayout();
            this.m_DataCollectionRatePanel.ResumeLayout(false);
            this.m_DataCollectionRatePanel.PerformLayout();
            this.m_NeedleDepthPanel.ResumeLayout(false);
            this.m_NeedleDepthPanel.PerformLayout();
            this.m_SyringeSpeedPanel.ResumeLayout(false);
            this.m_SyringeSpeedPanel.PerformLayout();
            this.m_InjectionModePanel.ResumeLayout(false);
            this.m_InjectionModePanel.PerformLayout();
            this.m_SamplePenetrationDepthPanel.ResumeLayout(false);
            this.m_SamplePenetrationDepthPanel.PerformLayout();
            this.m_SolventPenetrationDepthPanel.ResumeLayout(false);
            this.m_SolventPenetrationDepthPanel.PerformLayout();
            this.m_NumberOfPreInjectionSolventFlushesPanel.ResumeLayout(false);
            this.m_NumberOfPreInjectionSolventFlushesPanel.PerformLayout();
            this.m_NumberOfPostInjectionSolventFlushesPanel.ResumeLayout(false);
            this.m_NumberOfPostInjectionSolventFlushesPanel.PerformLayout();
            this.m_NumberOfPreInjectionSampleFlushesPanel.ResumeLayout(false);
            this.m_NumberOfPreInjectionSampleFlushesPanel.PerformLayout();
            this.m_CleanSolventVialPanel.ResumeLayout(false);
            this.m_CleanSolventVialPanel.PerformLayout();
            this.m_CleanVialPanel.ResumeLayout(false);
            this.m_CleanVialPanel.PerformLayout();
            this.m_CleanVolumePanel.ResumeLayout(false);
            this.m_CleanVolumePanel.PerformLayout();
            this.m_NumberOfCleanStrokesPanel.ResumeLayout(false);
            this.m_NumberOfCleanStrokesPanel.PerformLayout();
            this.m_CleanDrawupSpeedPanel.ResumeLayout(false);
            this.m_CleanDrawupSpeedPanel.PerformLayout();
            this.m_RightLayout.ResumeLayout(false);
            this.m_RightLayout.PerformLayout();
            this.m_InternalStandardSettingsFlowLayoutPanel.ResumeLayout(false);
            this.m_EnableInternalStandardPanel.ResumeLayout(false);
            this.m_EnableInternalStandardPanel.PerformLayout();
            this.m_InternalStandardSettingsPanel.ResumeLayout(false);
            this.m_InternalStandardVolumePanel.ResumeLayout(false);
            this.m_InternalStandardVolumePanel.PerformLayout();
            this.m_InternalStandardAirGapPanel.ResumeLayout(false);
            this.m_InternalStandardAirGapPanel.PerformLayout();
            this.m_InternalStandardPauseTimePanel.ResumeLayout(false);
            this.m_InternalStandardPauseTimePanel.PerformLayout();
            this.m_InternalStandardVialPanel.ResumeLayout(false);
            this.m_InternalStandardVialPanel.PerformLayout();
            this.m_InternalStandardDrawupSpeedPanel.ResumeLayout(false);
            this.m_InternalStandardDrawupSpeedPanel.PerformLayout();
            this.m_UserDefinedSettingsFlowLayoutPanel.ResumeLayout(false);
            this.m_AirPlugAfterSamplePanel.ResumeLayout(false);
            this.m_AirPlugAfterSamplePanel.PerformLayout();
            this.m_SampleAirGapPanel.ResumeLayout(false);
            this.m_SampleAirGapPanel.PerformLayout();
            this.m_NumberOfFillStrokesPanel.ResumeLayout(false);
            this.m_NumberOfFillStrokesPanel.PerformLayout();
            this.m_FillStrokesVolumePanel.ResumeLayout(false);
            this.m_FillStrokesVolumePanel.PerformLayout();
            this.m_ViscosityDelayPanel.ResumeLayout(false);
            this.m_ViscosityDelayPanel.PerformLayout();
            this.m_PreInjectionDelayPanel.ResumeLayout(false);
            this.m_PreInjectionDelayPanel.PerformLayout();
            this.m_PostInjectionDelayPanel.ResumeLayout(false);
            this.m_PostInjectionDelayPanel.PerformLayout();
            this.m_FillPlungerSpeedPanel.ResumeLayout(false);
            this.m_FillPlungerSpeedPanel.PerformLayout();
            this.m_InjectionPlungerSpeedPanel.ResumeLayout(false);
            this.m_InjectionPlungerSpeedPanel.PerformLayout();
            this.m_SolventPlugVolumePanel.ResumeLayout(false);
            this.m_SolventPlugVolumePanel.PerformLayout();
            this.m_SolventDrawupSpeedPanel.ResumeLayout(false);
            this.m_SolventDrawupSpeedPanel.PerformLayout();
            this.m_SolventPlugVialPanel.ResumeLayout(false);
            this.m_SolventPlugVialPanel.PerformLayout();
            this.m_SolventPauseTimePanel.ResumeLayout(false);
            this.m_SolventPauseTimePanel.PerformLayout();
            this.m_SolventAirGapPanel.ResumeLayout(false);
            this.m_SolventAirGapPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel m_MainLayout;
        private System.Windows.Forms.FlowLayoutPanel m_LeftLayout;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_GeneralSettingsSeparator;
        private System.Windows.Forms.Panel m_DataCollectionRatePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m__SyringeVolumePropertyRangeLabel;
        private System.Windows.Forms.Label label2;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox m_SyringeVolumePropertyStepComboBox;
        private System.Windows.Forms.Panel m_TitlePanel;
        private System.Windows.Forms.Label m_SamplerTypeLabel;
        private System.Windows.Forms.Label label1;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_InjectionSettingsSeparator;
        private System.Windows.Forms.Panel m_InjectionModePanel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel m_SamplePenetrationDepthPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_SamplePenetrationDepthPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_SamplePenetrationDepthPropertyRangeLabel;
        private System.Windows.Forms.Label label5;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox m_InjectionModePropertyComboBox;
        private System.Windows.Forms.Panel m_SolventPenetrationDepthPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_SolventPenetrationDepthPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_SolventPenetrationDepthPropertyRangeLabel;
        private System.Windows.Forms.Label label6;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_CleanModeSettingsSeparator;
        private System.Windows.Forms.Panel m_NumberOfPreInjectionSolventFlushesPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_NumberOfPreInjectionSolventFlushesPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_NumberOfPreInjectionSolventFlushesProertyRangeLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel m_NumberOfPostInjectionSolventFlushesPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_NumberOfPostInjectionSolventFlushesPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_NumberOfPostInjectionSolventFlushesPropertyRangeLabel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel m_NumberOfPreInjectionSampleFlushesPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_NumberOfPreInjectionSampleFlushesPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_NumberOfPreInjectionSampleFlushesPropertyRangeLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel m_CleanSolventVialPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox m_CleanSolventVialPropertyComboBox;
        private System.Windows.Forms.Label label10;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_AbortCleanSettingsSeparator;
        private System.Windows.Forms.Panel m_CleanVialPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox m_CleanVialPropertyTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel m_CleanVolumePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_CleanVolumePropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_CleanVolumePropertyRangeLabel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel m_NumberOfCleanStrokesPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_NumberOfCleanStrokesPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_NumberOfCleanStrokesPropertyRangeLabel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel m_CleanDrawupSpeedPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_CleanDrawupSpeedPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_CleanDrawupSpeedPropertyRangeLabel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.FlowLayoutPanel m_RightLayout;
        private System.Windows.Forms.FlowLayoutPanel m_InternalStandardSettingsFlowLayoutPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_InternalStandardSettingsSeparator;
        private System.Windows.Forms.Panel m_EnableInternalStandardPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox m_EnableInternalStandardPropertyStepCheckBox;
        private System.Windows.Forms.Panel m_InternalStandardVolumePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_InternalStandardVolumePropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_InternalStandardVolumePropertyRangeLabel;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel m_InternalStandardDrawupSpeedPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_InternalStandardDrawupSpeedPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_InternalStandardDrawupSpeedPropertyRangeLabel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel m_InternalStandardVialPanel;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel m_InternalStandardPauseTimePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_InternalStandardPauseTimePropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_InternalStandardPauseTimePropertyRangeLabel;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel m_InternalStandardAirGapPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox m_InternalStandardAirGapPropertyCheckBox;
        private System.Windows.Forms.FlowLayoutPanel m_UserDefinedSettingsFlowLayoutPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_UserDefinedSettingsSeparator;
        private System.Windows.Forms.Panel m_AirPlugAfterSamplePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_AirPlugAfterSamplePropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_AirPlugAfterSamplePropertyRangeLabel;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel m_SampleAirGapPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox m_SampleAirGapPropertyCheckBox;
        private System.Windows.Forms.Panel m_NumberOfFillStrokesPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_NumberOfFillStrokesPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_NumberOfFillStrokesPropertyRangeLabel;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel m_FillStrokesVolumePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_FillStrokesVolumePropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_FillStrokesVolumePropertyRangeLabel;
        private System.Windows.Forms.Label label27;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_ViscositySettingsSeparator;
        private System.Windows.Forms.Panel m_ViscosityDelayPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_ViscosityDelayPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_ViscosityDelayPropertyRangeLabel;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Panel m_PreInjectionDelayPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_PreInjectionDelayPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_PreInjectionDelayPropertyRangeLabel;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Panel m_PostInjectionDelayPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_PostInjectionDelayPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_PostInjectionDelayPropertyRangeLabel;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Panel m_FillPlungerSpeedPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_FillPlungerSpeedPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_FillPlungerSpeedPropertyRangeLabel;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel m_InjectionPlungerSpeedPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_InjectionPlungerSpeedPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_InjectionPlungerSpeedPropertyRangeLabel;
        private System.Windows.Forms.Label label32;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.SeparatorLine m_SolventPlugSettingsSeparator;
        private System.Windows.Forms.Panel m_SolventPlugVolumePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_SolventPlugVolumePropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_SolventPlugVolumePropertyRangeLabel;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel m_SolventDrawupSpeedPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_SolventDrawupSpeedPropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_SolventDrawupSpeedPropertyRangeLabel;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Panel m_SolventPlugVialPanel;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Panel m_SolventPauseTimePanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_SolventPauseTimePropertyTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_SolventPauseTimePropertyRangeLabel;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Panel m_SolventAirGapPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepCheckBox m_SolventAirGapPropertyCheckBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox m_InternalStandardVialPropertyComboBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepComboBox m_SolventPlugVialPropertyComboBox;
        private System.Windows.Forms.Panel m_InternalStandardSettingsPanel;
        private System.Windows.Forms.Panel m_NeedleDepthPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_NeedleDepthPropertyStepTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_NeedleDepthPropertyRangeLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel m_SyringeSpeedPanel;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyStepTextBox m_SyringeSpeedPropertyStepTextBox;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.PropertyRangeLabel m_SyringeSpeedPropertyRangeLabel;
        private System.Windows.Forms.Label label15;
    }
}
