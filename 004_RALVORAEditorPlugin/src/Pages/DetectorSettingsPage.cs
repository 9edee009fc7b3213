/*
 * Builds and drives a WinForms page that edits one detector channel's method settings: property
 * controls bound to symbol paths, a time table, and data-acquisition on/off times. The constructor
 * builds the controls and hides panels that the given detector type does not use. Initialize must
 * run next, because it stores the page and edit method that the time grid, the acquisition panel,
 * the validation handler and Dispose all rely on. In normal edit mode the acquisition off time is
 * checked against m_MaxTime while typing, on leaving the box and on page validation. In compact
 * mode the panel is hidden and validation instead adds the AcqOn/AcqOff command steps.
 */
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components;
using Dionex.Chromeleon.DDK.V2.SharedComponents.AdvancedControls;
using Dionex.Chromeleon.DDK.V2.Symbols.Client;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RALVORA.EditorPlugin.Pages
{
    public class DetectorSettingsPage : UserControl, IInitPage
    {
        /// <summary>
        /// Upper limit for the acquisition off time, in the unit given by i18n.Min: 999.99 passes
        /// and 1000 is rejected. It is shown with format F3 in the range label and in error
        /// messages.
        /// </summary>
        const float m_MaxTime = 999.99f;

        #region Members
        /// <summary>
        /// Channel device; its children AcqOn and AcqOff are looked up, and a channel description
        /// for data acquisition is made from it.
        /// </summary>
        private IDevice m_Channel;
        private IPage m_Page;
        /// <summary>
        /// Decides which panels ManageDetectorComponentsVisibility hides and whether the time grid
        /// gets a Polarity column.
        /// </summary>
        private DetectorType m_DetectorType;
        /// <summary>
        /// Created once, in normal mode only, so it stays null in compact mode.
        /// </summary>
        private DataAcquisitionComponent m_DataAcquisitionComponent;

        /// <summary>
        /// Error indicator shared by the off-time checks; it is set on an over-limit value and
        /// cleared otherwise.
        /// </summary>
        private ErrorProvider m_ErrorProvider;
        /// <summary>
        /// Its Mode selects between the normal and compact paths in both acquisition setup and page
        /// validation.
        /// </summary>
        private IEditMethod m_EditMethod;
        #endregion

        #region Controls
        private IContainer components;
        private SeparatorLine separatorLine2;
        private PropertyStepTextBox m_MakeupFlowPropertyStepTextBox;
        private SeparatorLine separatorLine1;
        private Panel m_DataCollectionRatePanel;
        private PropertyRangeLabel m_DataCollectionRatePropertyRangeLabel;
        private Label label2;
        private PropertyStepComboBox m_DataCollectionRatePropertyStepComboBox;
        private SeparatorLine m_EFCSettingsSeparatorLine;
        private Panel m_MakeupPanel;
        private PropertyRangeLabel m_MakeupFlowPropertyRangeLabel;
        private Label label6;
        private Label label13;
        private PropertyStepComboBox m_FilamentTemperatureLimitPropertyStepComboBox;
        private Panel panel3;
        private PropertyStepCheckBox m_EnableTemperatureControlPropertyStepCheckBox;
        private PropertyStepTextBox m_ReferenceFlowPropertyStepTextBox;
        private Label label11;
        private Panel m_ReferencePanel;
        private PropertyRangeLabel m_ReferenceFlowPropertyRangeLabel;
        private Label label8;
        private PropertyStepTextBox m_HydrogenFlowPropertyStepTextBox;
        private PropertyRangeLabel m_AirFlowPropertyRangeLabel;
        private PropertyRangeLabel m_HydrogenFlowPropertyRangeLabel;
        private PropertyStepTextBox m_AirFlowPropertyStepTextBox;
        private Label label7;
        private PropertyRangeLabel m_FilamentTemperatureLimitPropertyRangeLabel;
        private Panel m_ElectronicsPanel;
        private PropertyStepCheckBox m_ElectronicsPropertyStepCheckBox;
        private Panel panel6;
        private Label label4;
        private PropertyStepComboBox m_TimeConstantPropertyStepComboBox;
        private Panel m_HydrogenPanel;
        private Panel m_TemperaturePanel;
        private PropertyStepTextBox m_TemperaturPropertyStepTextBox;
        private PropertyRangeLabel m_TemperaturePropertyRangeLabel;
        private Label label3;
        private Panel m_AirPanel;
        private Panel m_FilamentTemperaturePanel;
        private PropertyStepTextBox m_FilamentTemperaturePropertyStepTextBox;
        private PropertyRangeLabel m_FilamentTemperaturePropertyRangeLabel;
        private Label label12;
        private FlowLayoutPanel m_EFCSettingsFlowLayout;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel m_TitlePanel;
        private Label m_EFCTypeLabel;
        private Label label10;
        private Label m_DetectorTypeLabel;
        private Label label1;
        private FlowLayoutPanel m_DetectorSettingsFlowLayout;
        private Panel m_FilamentTemperatureLimitPanel;
        private FlowLayoutPanel m_AcquisitionFlowLayoutPanel;
        private CheckBox m_IsAcquisitionEnablecheckBox;
        private Panel m_AcquisitionPanel;
        private Label m_AcquisitionLabel;
        private TextBox m_AcquisitionOffTextBox;
        private TextBox m_AcquisitionOnTextBox;
        private Label label15;
        private Label label14;
        private Panel m_CarrierGasPanel;
        private PropertyStepComboBox m_CarrierGasPropertyStepComboBox;
        private PropertyRangeLabel m_CarrierGasPropertyRangeLabel;
        private Label label5;
        private TableLayoutPanel m_TimetableTableLayoutPanel;
        private TimeGridControl m_TimeGridControl;
        private FlowLayoutPanel flowLayoutPanel3;
        private Button m_AddButton;
        private Button m_InsertButton;
        private Button m_RemoveButton;
        private Button m_SortButton;
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run before any control field is touched, since the fields are
        /// null until then. Page and method are not known yet; they arrive in Initialize.
        /// </summary>
        public DetectorSettingsPage(DetectorType detectorType, DetectorEFCType typeEFC, IDevice channel)
        {
            m_DetectorType = detectorType;
            m_Channel = channel;

            InitializeComponent();

            // Ties the electronics checkbox to its panel, so disabling the panel also unchecks the
            // box.
            m_ElectronicsPanel.EnabledChanged += ElectronicsPanel_EnabledChanged;
            m_DetectorTypeLabel.Text = detectorType.GetDisplayName(EnumResources.ResourceManager);
            m_EFCTypeLabel.Text = typeEFC.GetDisplayName(EnumResources.ResourceManager);
            // Manage visibility of EFC components 
            ManageDetectorComponentsVisibility();

            m_ErrorProvider = new ErrorProvider();
            // Toggling acquisition enables or disables the panel holding the on/off time boxes.
            m_IsAcquisitionEnablecheckBox.CheckedChanged += IsAcquisitionEnableCheckBox_CheckedChanged;
        }
        #endregion

        #region IInitPage
        /// <summary>
        /// Stores page and method first, because every step below reads them. The checkbox handler
        /// is called directly because CheckedChanged only fires on a change, so the temperature
        /// panels would otherwise not match the loaded value.
        /// </summary>
        public void Initialize(IPage page, IEditMethod editMethod)
        {
            m_Page = page;
            m_EditMethod = editMethod;

            EnableTemperatureControlPropertyStepCheckBox_CheckedChanged(this, new EventArgs());

            // Init the time program
            InitializeTimeProgram();

            InitializeDataAcquisitionPanel();

            // Show help
            m_Page.ShowHelp += Page_ShowHelp;

            // Subscribed last; removed again in Dispose.
            m_Page.Component.PageValidationEvent += Component_PageValidationEvent;
        }
        #endregion

        #region Event generators
        /// <summary>
        /// Answers the page's help request with the detector method help topic.
        /// </summary>
        void Page_ShowHelp(object sender, HandledEventArgs e)
        {
            HelpLauncher.ShowHelp(this, HelpLauncher.DetectorsMethodPageHelp);
        }
        #endregion

        #region events handling
        /// <summary>
        /// Also called directly from Initialize to apply the starting state.
        /// </summary>
        void EnableTemperatureControlPropertyStepCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetControlsState();
        }
        #endregion

        #region private functions

        #region methods for time program support
        /// <summary>
        /// Columns are Range, an Autozero command, Polarity (TCD only) and Attenuation, so a TCD
        /// grid has four columns and other types have three.
        /// </summary>
        void InitializeTimeProgram()
        {
            IList<TimeGridColumnInfo> columnInfos = new List<TimeGridColumnInfo>();

            columnInfos.Add(EditorPluginHelper.GeneratePropertyTimeColumnInfo(m_Page, String.Empty, i18n.Range, new string[] { "DetectorRange" }));
            columnInfos.Add(EditorPluginHelper.GenerateCommandTimeColumnInfo(m_Page, String.Empty, "Autozero", new string[] { "Autozero" }));
            if (m_DetectorType == DetectorType.TCD)
            {
                columnInfos.Add(EditorPluginHelper.GeneratePropertyTimeColumnInfo(m_Page, String.Empty, "Polarity", new string[] { "Polarity" }));
            }
            columnInfos.Add(EditorPluginHelper.GeneratePropertyTimeColumnInfo(m_Page, String.Empty, "Attenuation", new string[] { "Attenuation" }));

            m_TimeGridControl.Init(m_Page.Component, columnInfos);

            // Syncs the Insert and Remove buttons once before subscribing, because no
            // SelectionChanged arrives for the initial selection.
            TimeGridControl_SelectionChanged(this, new EventArgs());
            m_TimeGridControl.SelectionChanged += TimeGridControl_SelectionChanged;
        }

        void AddButton_Click(object sender, EventArgs e)
        {
            m_TimeGridControl.AddRow();
        }

        /// <summary>
        /// Falls back to appending a row when the selection gives no insert position.
        /// </summary>
        void InsertButton_Click(object sender, EventArgs e)
        {
            if (m_TimeGridControl.CanInsertRowAtSelection)
            {
                m_TimeGridControl.InsertRowAtSelection();
            }
            else
            {
                m_TimeGridControl.AddRow();
            }
        }

        /// <summary>
        /// Does nothing when no selected row can be removed.
        /// </summary>
        void RemoveButton_Click(object sender, EventArgs e)
        {
            if (m_TimeGridControl.CanRemoveSelectedRows)
            {
                m_TimeGridControl.RemoveSelectedRows();
            }
        }

        void SortButton_Click(object sender, EventArgs e)
        {
            m_TimeGridControl.Sort();
        }

        /// <summary>
        /// Keeps Insert and Remove enabled only while the grid allows the matching action.
        /// </summary>
        void TimeGridControl_SelectionChanged(object sender, EventArgs e)
        {
            m_InsertButton.Enabled = m_TimeGridControl.CanInsertRowAtSelection;
            m_RemoveButton.Enabled = m_TimeGridControl.CanRemoveSelectedRows;
        }
        #endregion

        /// <summary>
        /// Re-enabling the panel does not restore the earlier checked state; the box stays
        /// unchecked.
        /// </summary>
        void ElectronicsPanel_EnabledChanged(object sender, EventArgs e)
        {
            if (!m_ElectronicsPanel.Enabled)
            {
                m_ElectronicsPropertyStepCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Temperature control drives both the temperature and electronics panels. Disabling the
        /// electronics panel first raises EnabledChanged, which unchecks the electronics box before
        /// UpdateEditorScript gets the same flag for both controls.
        /// </summary>
        void SetControlsState()
        {
            Boolean controlEnabled = m_EnableTemperatureControlPropertyStepCheckBox.Checked;

            m_ElectronicsPanel.Enabled = controlEnabled;
            m_TemperaturePanel.Enabled = controlEnabled;

            EditorPluginHelper.UpdateEditorScript(m_TemperaturPropertyStepTextBox, controlEnabled);
            EditorPluginHelper.UpdateEditorScript(m_ElectronicsPropertyStepCheckBox, controlEnabled);
        }

        /// <summary>
        /// FID hides the reference, filament and carrier gas panels, and TCD hides the air and
        /// hydrogen panels. Any other type keeps every panel visible.
        /// </summary>
        void ManageDetectorComponentsVisibility()
        {
            switch (m_DetectorType)
            {
                case DetectorType.FID:
                    {
                        m_ReferencePanel.Visible = false;
                        m_FilamentTemperaturePanel.Visible = false;
                        m_FilamentTemperatureLimitPanel.Visible = false;
                        m_CarrierGasPanel.Visible = false;
                        break;
                    }
                case DetectorType.TCD:
                    {
                        m_AirPanel.Visible = false;
                        m_HydrogenPanel.Visible = false;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        void InitializeDataAcquisitionPanel()
        {
            if (m_EditMethod.Mode == EditMode.Normal)
            {
                m_AcquisitionFlowLayoutPanel.Visible = true;
                // Builds the range hint from 0 and m_MaxTime in F3, e.g. "[0.000...999.990 "
                // followed by the i18n.Min text and "]", using the current culture's decimal
                // separator.
                m_AcquisitionLabel.Text = String.Format(CultureInfo.CurrentCulture, "[{0}...{1} {2}]", AdvancedControlsHelper.ConvertToString("F3", 0d), AdvancedControlsHelper.ConvertToString("F3", m_MaxTime), i18n.Min);

                // The null check keeps a second call from creating another component or
                // subscribing Validating twice.
                if (m_DataAcquisitionComponent == null)
                {
                    IChannelDescription channel = m_Page.Component.SystemComponent.DataAcquisition.CreateChannelDescription(m_Channel);
                    m_DataAcquisitionComponent = new DataAcquisitionComponent(m_Page.Component, channel, m_AcquisitionOnTextBox, m_AcquisitionOffTextBox, m_IsAcquisitionEnablecheckBox);
                    m_AcquisitionOffTextBox.Validating += AcquisitionOffTime_Validating;
                }
            }
            else  // EditMode.Compact
            {
                m_AcquisitionFlowLayoutPanel.Visible = false;
            }
        }

        /// <summary>
        /// Runs the check on every text change so the error icon updates while typing.
        /// </summary>
        private void AcquisitionOffTime_Changed(object sender, EventArgs e)
        {
            CheckAcquisitionOffTime();
        }

        /// <summary>
        /// Validated only follows a Validating that was not cancelled, so the value is acceptable
        /// here.
        /// </summary>
        private void AcquisitionOffTime_Validated(object sender, EventArgs e)
        {
            m_ErrorProvider.Clear();
        }

        /// <summary>
        /// Cancelling keeps focus in the off-time box until the value is acceptable.
        /// </summary>
        private void AcquisitionOffTime_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = !CheckAcquisitionOffTime();
        }

        /// <summary>
        /// Returns true only for text that parses in the current culture and is at most m_MaxTime.
        /// "12.5" gives true, "1000" gives false with the error shown, and "abc" gives false with
        /// the error cleared. NumberStyles.Number accepts group separators, so in en-US "1,000"
        /// parses as 1000 and is rejected.
        /// </summary>
        private bool CheckAcquisitionOffTime()
        {
            float offTime;
            bool isValidFloat = float.TryParse(m_AcquisitionOffTextBox.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out offTime);

            if (isValidFloat && offTime > m_MaxTime)
            {
                m_ErrorProvider.SetError(m_AcquisitionOffTextBox, String.Format(CultureInfo.CurrentCulture, i18n.AcquisitionOffTimeMustBeLessThanOrEqualTo, AdvancedControlsHelper.ConvertToString("F3", m_MaxTime)));
                return false;
            }
            else
            {
                m_ErrorProvider.Clear();
                return isValidFloat;
            }
        }


        void InitializeAcquisitionSteps()
        {
            // Because page validation blocks wihout these time steps ...
            ISymbol acqOnCommand = m_Channel.Child("AcqOn");
            ISymbol acqOffCommand = m_Channel.Child("AcqOff");
            // AcqOn goes into the sample header stage and AcqOff into the last clean-up stage,
            // each only if not already present, so repeated validation adds no duplicates.
            EditorPluginHelper.AddCommandStepIfDontExist(acqOnCommand, SeparationMethodStage.SampleHeader, m_Page.Component, m_EditMethod, false);
            EditorPluginHelper.AddCommandStepIfDontExist(acqOffCommand, SeparationMethodStage.CleanUpLast, m_Page.Component, m_EditMethod, false);
        }

        /// <summary>
        /// Compact mode has no acquisition controls, so it ensures the command steps exist instead.
        /// Normal mode fails validation only when acquisition is enabled and the off time does not
        /// pass CheckAcquisitionOffTime; with acquisition disabled the text is not checked.
        /// </summary>
        void Component_PageValidationEvent(object sender, PageValidationArgs e)
        {
            if (m_EditMethod.Mode == EditMode.Compact)
            {
                InitializeAcquisitionSteps();
            }
            else
            {
                if (m_IsAcquisitionEnablecheckBox.Checked && !CheckAcquisitionOffTime())
                {
                    e.Fail(String.Format(CultureInfo.CurrentCulture, i18n.AcquisitionOffTimeMustBeLessThanOrEqualTo, AdvancedControlsHelper.ConvertToString("F3", m_MaxTime)));
                }
            }
        }
        #endregion

        private void IsAcquisitionEnableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_AcquisitionPanel.Enabled = this.m_IsAcquisitionEnablecheckBox.Checked;
        }


        /// <summary>
        /// Removes the handlers attached in the constructor and in Initialize, so the page and its
        /// component no longer reference this control after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Page.Component.PageValidationEvent -= Component_PageValidationEvent;
                m_ElectronicsPanel.EnabledChanged -= ElectronicsPanel_EnabledChanged;
                m_Page.ShowHelp -= Page_ShowHelp;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Layout: the title row and the time table span both columns of tableLayoutPanel1, with
        /// detector settings on the left and EFC flows on the right. Each property control's
        /// SymbolPath names the symbol it edits, and a range label shares its path with the
        /// matching input.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DetectorSettingsPage));
            this.separatorLine2 = new SeparatorLine();
            this.m_MakeupFlowPropertyStepTextBox = new PropertyStepTextBox();
            this.separatorLine1 = new SeparatorLine();
            this.m_DataCollectionRatePanel = new Panel();
            this.m_DataCollectionRatePropertyRangeLabel = new PropertyRangeLabel();
            this.label2 = new Label();
            this.m_DataCollectionRatePropertyStepComboBox = new PropertyStepComboBox();
            this.m_EFCSettingsSeparatorLine = new SeparatorLine();
            this.m_MakeupPanel = new Panel();
            this.m_MakeupFlowPropertyRangeLabel = new PropertyRangeLabel();
            this.label6 = new Label();
            this.label13 = new Label();
            this.m_FilamentTemperatureLimitPropertyStepComboBox = new PropertyStepComboBox();
            this.panel3 = new Panel();
            this.m_EnableTemperatureControlPropertyStepCheckBox = new PropertyStepCheckBox();
            this.m_ReferenceFlowPropertyStepTextBox = new PropertyStepTextBox();
            this.label11 = new Label();
            this.m_ReferencePanel = new Panel();
            this.m_ReferenceFlowPropertyRangeLabel = new PropertyRangeLabel();
            this.label8 = new Label();
            this.m_HydrogenFlowPropertyStepTextBox = new PropertyStepTextBox();
            this.m_AirFlowPropertyRangeLabel = new PropertyRangeLabel();
            this.m_HydrogenFlowPropertyRangeLabel = new PropertyRangeLabel();
            this.m_AirFlowPropertyStepTextBox = new PropertyStepTextBox();
            this.label7 = new Label();
            this.m_FilamentTemperatureLimitPropertyRangeLabel = new PropertyRangeLabel();
            this.m_ElectronicsPanel = new Panel();
            this.m_ElectronicsPropertyStepCheckBox = new PropertyStepCheckBox();
            this.panel6 = new Panel();
            this.label4 = new Label();
            this.m_TimeConstantPropertyStepComboBox = new PropertyStepComboBox();
            this.m_HydrogenPanel = new Panel();
            this.m_TemperaturePanel = new Panel();
            this.m_TemperaturPropertyStepTextBox = new PropertyStepTextBox();
            this.m_TemperaturePropertyRangeLabel = new PropertyRangeLabel();
            this.label3 = new Label();
            this.m_AirPanel = new Panel();
            this.m_FilamentTemperaturePanel = new Panel();
            this.m_FilamentTemperaturePropertyStepTextBox = new PropertyStepTextBox();
            this.m_FilamentTemperaturePropertyRangeLabel = new PropertyRangeLabel();
            this.label12 = new Label();
            this.m_EFCSettingsFlowLayout = new FlowLayoutPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.m_TimetableTableLayoutPanel = new TableLayoutPanel();
            this.m_TimeGridControl = new TimeGridControl();
            this.flowLayoutPanel3 = new FlowLayoutPanel();
            this.m_AddButton = new Button();
            this.m_InsertButton = new Button();
            this.m_RemoveButton = new Button();
            this.m_SortButton = new Button();
            this.m_TitlePanel = new Panel();
            this.m_EFCTypeLabel = new Label();
            this.label10 = new Label();
            this.m_DetectorTypeLabel = new Label();
            this.label1 = new Label();
            this.m_DetectorSettingsFlowLayout = new FlowLayoutPanel();
            this.m_AcquisitionFlowLayoutPanel = new FlowLayoutPanel();
            this.m_IsAcquisitionEnablecheckBox = new CheckBox();
            this.m_AcquisitionPanel = new Panel();
            this.m_AcquisitionLabel = new Label();
            this.m_AcquisitionOffTextBox = new TextBox();
            this.m_AcquisitionOnTextBox = new TextBox();
            this.label15 = new Label();
            this.label14 = new Label();
            this.m_FilamentTemperatureLimitPanel = new Panel();
            this.m_CarrierGasPanel = new Panel();
            this.m_CarrierGasPropertyStepComboBox = new PropertyStepComboBox();
            this.m_CarrierGasPropertyRangeLabel = new PropertyRangeLabel();
            this.label5 = new Label();
            this.m_DataCollectionRatePanel.SuspendLayout();
            this.m_MakeupPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.m_ReferencePanel.SuspendLayout();
            this.m_ElectronicsPanel.SuspendLayout();
            this.panel6.SuspendLayout();
            this.m_HydrogenPanel.SuspendLayout();
            this.m_TemperaturePanel.SuspendLayout();
            this.m_AirPanel.SuspendLayout();
            this.m_FilamentTemperaturePanel.SuspendLayout();
            this.m_EFCSettingsFlowLayout.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_TimetableTableLayoutPanel.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.m_TitlePanel.SuspendLayout();
            this.m_DetectorSettingsFlowLayout.SuspendLayout();
            this.m_AcquisitionFlowLayoutPanel.SuspendLayout();
            this.m_AcquisitionPanel.SuspendLayout();
            this.m_FilamentTemperatureLimitPanel.SuspendLayout();
            this.m_CarrierGasPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // separatorLine2
            // 
            resources.ApplyResources(this.separatorLine2, "separatorLine2");
            this.separatorLine2.BackColor = Color.Transparent;
            this.separatorLine2.LineColor = Color.LightGray;
            this.separatorLine2.Name = "separatorLine2";
            this.separatorLine2.TabStop = false;
            // 
            // m_MakeupFlowPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_MakeupFlowPropertyStepTextBox, "m_MakeupFlowPropertyStepTextBox");
            this.m_MakeupFlowPropertyStepTextBox.Name = "m_MakeupFlowPropertyStepTextBox";
            this.m_MakeupFlowPropertyStepTextBox.SymbolPath = "MakeupFlow.Nominal";
            // 
            // separatorLine1
            // 
            resources.ApplyResources(this.separatorLine1, "separatorLine1");
            this.separatorLine1.BackColor = Color.Transparent;
            this.separatorLine1.LineColor = Color.LightGray;
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.TabStop = false;
            // 
            // m_DataCollectionRatePanel
            // 
            this.m_DataCollectionRatePanel.Controls.Add(this.m_DataCollectionRatePropertyRangeLabel);
            this.m_DataCollectionRatePanel.Controls.Add(this.label2);
            this.m_DataCollectionRatePanel.Controls.Add(this.m_DataCollectionRatePropertyStepComboBox);
            resources.ApplyResources(this.m_DataCollectionRatePanel, "m_DataCollectionRatePanel");
            this.m_DataCollectionRatePanel.Name = "m_DataCollectionRatePanel";
            // 
            // m_DataCollectionRatePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_DataCollectionRatePropertyRangeLabel, "m_DataCollectionRatePropertyRangeLabel");
            this.m_DataCollectionRatePropertyRangeLabel.Name = "m_DataCollectionRatePropertyRangeLabel";
            this.m_DataCollectionRatePropertyRangeLabel.SymbolPath = "DataCollectionRate";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_DataCollectionRatePropertyStepComboBox
            // 
            this.m_DataCollectionRatePropertyStepComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_DataCollectionRatePropertyStepComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_DataCollectionRatePropertyStepComboBox, "m_DataCollectionRatePropertyStepComboBox");
            this.m_DataCollectionRatePropertyStepComboBox.Name = "m_DataCollectionRatePropertyStepComboBox";
            this.m_DataCollectionRatePropertyStepComboBox.SymbolPath = "DataCollectionRate";
            // 
            // m_EFCSettingsSeparatorLine
            // 
            resources.ApplyResources(this.m_EFCSettingsSeparatorLine, "m_EFCSettingsSeparatorLine");
            this.m_EFCSettingsSeparatorLine.BackColor = Color.Transparent;
            this.m_EFCSettingsSeparatorLine.LineColor = Color.LightGray;
            this.m_EFCSettingsSeparatorLine.Name = "m_EFCSettingsSeparatorLine";
            this.m_EFCSettingsSeparatorLine.TabStop = false;
            // 
            // m_MakeupPanel
            // 
            this.m_MakeupPanel.Controls.Add(this.m_MakeupFlowPropertyStepTextBox);
            this.m_MakeupPanel.Controls.Add(this.m_MakeupFlowPropertyRangeLabel);
            this.m_MakeupPanel.Controls.Add(this.label6);
            resources.ApplyResources(this.m_MakeupPanel, "m_MakeupPanel");
            this.m_MakeupPanel.Name = "m_MakeupPanel";
            // 
            // m_MakeupFlowPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_MakeupFlowPropertyRangeLabel, "m_MakeupFlowPropertyRangeLabel");
            this.m_MakeupFlowPropertyRangeLabel.Name = "m_MakeupFlowPropertyRangeLabel";
            this.m_MakeupFlowPropertyRangeLabel.SymbolPath = "MakeupFlow.Nominal";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // m_FilamentTemperatureLimitPropertyStepComboBox
            // 
            this.m_FilamentTemperatureLimitPropertyStepComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_FilamentTemperatureLimitPropertyStepComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_FilamentTemperatureLimitPropertyStepComboBox, "m_FilamentTemperatureLimitPropertyStepComboBox");
            this.m_FilamentTemperatureLimitPropertyStepComboBox.Name = "m_FilamentTemperatureLimitPropertyStepComboBox";
            this.m_FilamentTemperatureLimitPropertyStepComboBox.SymbolPath = "FilamentTemperatureLimit";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.m_EnableTemperatureControlPropertyStepCheckBox);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // m_EnableTemperatureControlPropertyStepCheckBox
            // 
            resources.ApplyResources(this.m_EnableTemperatureControlPropertyStepCheckBox, "m_EnableTemperatureControlPropertyStepCheckBox");
            this.m_EnableTemperatureControlPropertyStepCheckBox.Name = "m_EnableTemperatureControlPropertyStepCheckBox";
            this.m_EnableTemperatureControlPropertyStepCheckBox.SymbolPath = "TempCtrl";
            this.m_EnableTemperatureControlPropertyStepCheckBox.UseVisualStyleBackColor = true;
            this.m_EnableTemperatureControlPropertyStepCheckBox.CheckedChanged += new EventHandler(this.EnableTemperatureControlPropertyStepCheckBox_CheckedChanged);
            // 
            // m_ReferenceFlowPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_ReferenceFlowPropertyStepTextBox, "m_ReferenceFlowPropertyStepTextBox");
            this.m_ReferenceFlowPropertyStepTextBox.Name = "m_ReferenceFlowPropertyStepTextBox";
            this.m_ReferenceFlowPropertyStepTextBox.SymbolPath = "ReferenceFlow.Nominal";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // m_ReferencePanel
            // 
            this.m_ReferencePanel.Controls.Add(this.m_ReferenceFlowPropertyStepTextBox);
            this.m_ReferencePanel.Controls.Add(this.m_ReferenceFlowPropertyRangeLabel);
            this.m_ReferencePanel.Controls.Add(this.label11);
            resources.ApplyResources(this.m_ReferencePanel, "m_ReferencePanel");
            this.m_ReferencePanel.Name = "m_ReferencePanel";
            // 
            // m_ReferenceFlowPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_ReferenceFlowPropertyRangeLabel, "m_ReferenceFlowPropertyRangeLabel");
            this.m_ReferenceFlowPropertyRangeLabel.Name = "m_ReferenceFlowPropertyRangeLabel";
            this.m_ReferenceFlowPropertyRangeLabel.SymbolPath = "ReferenceFlow.Nominal";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // m_HydrogenFlowPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_HydrogenFlowPropertyStepTextBox, "m_HydrogenFlowPropertyStepTextBox");
            this.m_HydrogenFlowPropertyStepTextBox.Name = "m_HydrogenFlowPropertyStepTextBox";
            this.m_HydrogenFlowPropertyStepTextBox.SymbolPath = "HydrogenFlow.Nominal";
            // 
            // m_AirFlowPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_AirFlowPropertyRangeLabel, "m_AirFlowPropertyRangeLabel");
            this.m_AirFlowPropertyRangeLabel.Name = "m_AirFlowPropertyRangeLabel";
            this.m_AirFlowPropertyRangeLabel.SymbolPath = "AirFlow.Nominal";
            // 
            // m_HydrogenFlowPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_HydrogenFlowPropertyRangeLabel, "m_HydrogenFlowPropertyRangeLabel");
            this.m_HydrogenFlowPropertyRangeLabel.Name = "m_HydrogenFlowPropertyRangeLabel";
            this.m_HydrogenFlowPropertyRangeLabel.SymbolPath = "HydrogenFlow.Nominal";
            // 
            // m_AirFlowPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_AirFlowPropertyStepTextBox, "m_AirFlowPropertyStepTextBox");
            this.m_AirFlowPropertyStepTextBox.Name = "m_AirFlowPropertyStepTextBox";
            this.m_AirFlowPropertyStepTextBox.SymbolPath = "AirFlow.Nominal";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // m_FilamentTemperatureLimitPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_FilamentTemperatureLimitPropertyRangeLabel, "m_FilamentTemperatureLimitPropertyRangeLabel");
            this.m_FilamentTemperatureLimitPropertyRangeLabel.Name = "m_FilamentTemperatureLimitPropertyRangeLabel";
            this.m_FilamentTemperatureLimitPropertyRangeLabel.SymbolPath = "FilamentTemperatureLimit";
            // 
            // m_ElectronicsPanel
            // 
            this.m_ElectronicsPanel.Controls.Add(this.m_ElectronicsPropertyStepCheckBox);
            resources.ApplyResources(this.m_ElectronicsPanel, "m_ElectronicsPanel");
            this.m_ElectronicsPanel.Name = "m_ElectronicsPanel";
            // 
            // m_ElectronicsPropertyStepCheckBox
            // 
            resources.ApplyResources(this.m_ElectronicsPropertyStepCheckBox, "m_ElectronicsPropertyStepCheckBox");
            this.m_ElectronicsPropertyStepCheckBox.Name = "m_ElectronicsPropertyStepCheckBox";
            this.m_ElectronicsPropertyStepCheckBox.SymbolPath = "Electronics";
            this.m_ElectronicsPropertyStepCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label4);
            this.panel6.Controls.Add(this.m_TimeConstantPropertyStepComboBox);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_TimeConstantPropertyStepComboBox
            // 
            this.m_TimeConstantPropertyStepComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_TimeConstantPropertyStepComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_TimeConstantPropertyStepComboBox, "m_TimeConstantPropertyStepComboBox");
            this.m_TimeConstantPropertyStepComboBox.Name = "m_TimeConstantPropertyStepComboBox";
            this.m_TimeConstantPropertyStepComboBox.SymbolPath = "TimeConstant";
            // 
            // m_HydrogenPanel
            // 
            this.m_HydrogenPanel.Controls.Add(this.m_HydrogenFlowPropertyStepTextBox);
            this.m_HydrogenPanel.Controls.Add(this.m_HydrogenFlowPropertyRangeLabel);
            this.m_HydrogenPanel.Controls.Add(this.label7);
            resources.ApplyResources(this.m_HydrogenPanel, "m_HydrogenPanel");
            this.m_HydrogenPanel.Name = "m_HydrogenPanel";
            // 
            // m_TemperaturePanel
            // 
            this.m_TemperaturePanel.Controls.Add(this.m_TemperaturPropertyStepTextBox);
            this.m_TemperaturePanel.Controls.Add(this.m_TemperaturePropertyRangeLabel);
            this.m_TemperaturePanel.Controls.Add(this.label3);
            resources.ApplyResources(this.m_TemperaturePanel, "m_TemperaturePanel");
            this.m_TemperaturePanel.Name = "m_TemperaturePanel";
            // 
            // m_TemperaturPropertyStepTextBox
            // 
            resources.ApplyResources(this.m_TemperaturPropertyStepTextBox, "m_TemperaturPropertyStepTextBox");
            this.m_TemperaturPropertyStepTextBox.Name = "m_TemperaturPropertyStepTextBox";
            this.m_TemperaturPropertyStepTextBox.SymbolPath = "Temperature.Nominal";
            // 
            // m_TemperaturePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_TemperaturePropertyRangeLabel, "m_TemperaturePropertyRangeLabel");
            this.m_TemperaturePropertyRangeLabel.Name = "m_TemperaturePropertyRangeLabel";
            this.m_TemperaturePropertyRangeLabel.SymbolPath = "Temperature.Nominal";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_AirPanel
            // 
            this.m_AirPanel.Controls.Add(this.m_AirFlowPropertyStepTextBox);
            this.m_AirPanel.Controls.Add(this.m_AirFlowPropertyRangeLabel);
            this.m_AirPanel.Controls.Add(this.label8);
            resources.ApplyResources(this.m_AirPanel, "m_AirPanel");
            this.m_AirPanel.Name = "m_AirPanel";
            // 
            // m_FilamentTemperaturePanel
            // 
            this.m_FilamentTemperaturePanel.Controls.Add(this.m_FilamentTemperaturePropertyStepTextBox);
            this.m_FilamentTemperaturePanel.Controls.Add(this.m_FilamentTemperaturePropertyRangeLabel);
            this.m_FilamentTemperaturePanel.Controls.Add(this.label12);
            resources.ApplyResources(this.m_FilamentTemperaturePanel, "m_FilamentTemperaturePanel");
            this.m_FilamentTemperaturePanel.Name = "m_FilamentTemperaturePanel";
            // 
            // m_FilamentTemperaturePropertyStepTextBox
            // 
            resources.ApplyResources(this.m_FilamentTemperaturePropertyStepTextBox, "m_FilamentTemperaturePropertyStepTextBox");
            this.m_FilamentTemperaturePropertyStepTextBox.Name = "m_FilamentTemperaturePropertyStepTextBox";
            this.m_FilamentTemperaturePropertyStepTextBox.SymbolPath = "FilamentTemperature";
            // 
            // m_FilamentTemperaturePropertyRangeLabel
            // 
            resources.ApplyResources(this.m_FilamentTemperaturePropertyRangeLabel, "m_FilamentTemperaturePropertyRangeLabel");
            this.m_FilamentTemperaturePropertyRangeLabel.Name = "m_FilamentTemperaturePropertyRangeLabel";
            this.m_FilamentTemperaturePropertyRangeLabel.SymbolPath = "FilamentTemperature";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // m_EFCSettingsFlowLayout
            // 
            this.m_EFCSettingsFlowLayout.Controls.Add(this.m_EFCSettingsSeparatorLine);
            this.m_EFCSettingsFlowLayout.Controls.Add(this.m_MakeupPanel);
            this.m_EFCSettingsFlowLayout.Controls.Add(this.m_HydrogenPanel);
            this.m_EFCSettingsFlowLayout.Controls.Add(this.m_AirPanel);
            this.m_EFCSettingsFlowLayout.Controls.Add(this.m_ReferencePanel);
            resources.ApplyResources(this.m_EFCSettingsFlowLayout, "m_EFCSettingsFlowLayout");
            this.m_EFCSettingsFlowLayout.Name = "m_EFCSettingsFlowLayout";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = SystemColors.Control;
            this.tableLayoutPanel1.Controls.Add(this.m_TimetableTableLayoutPanel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_TitlePanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_DetectorSettingsFlowLayout, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_EFCSettingsFlowLayout, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_TimetableTableLayoutPanel
            // 
            resources.ApplyResources(this.m_TimetableTableLayoutPanel, "m_TimetableTableLayoutPanel");
            this.tableLayoutPanel1.SetColumnSpan(this.m_TimetableTableLayoutPanel, 2);
            this.m_TimetableTableLayoutPanel.Controls.Add(this.m_TimeGridControl, 0, 0);
            this.m_TimetableTableLayoutPanel.Controls.Add(this.flowLayoutPanel3, 1, 0);
            this.m_TimetableTableLayoutPanel.Name = "m_TimetableTableLayoutPanel";
            // 
            // m_TimeGridControl
            // 
            resources.ApplyResources(this.m_TimeGridControl, "m_TimeGridControl");
            this.m_TimeGridControl.Name = "m_TimeGridControl";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.m_AddButton);
            this.flowLayoutPanel3.Controls.Add(this.m_InsertButton);
            this.flowLayoutPanel3.Controls.Add(this.m_RemoveButton);
            this.flowLayoutPanel3.Controls.Add(this.m_SortButton);
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // m_AddButton
            // 
            resources.ApplyResources(this.m_AddButton, "m_AddButton");
            this.m_AddButton.Name = "m_AddButton";
            this.m_AddButton.UseVisualStyleBackColor = true;
            this.m_AddButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // m_InsertButton
            // 
            resources.ApplyResources(this.m_InsertButton, "m_InsertButton");
            this.m_InsertButton.Name = "m_InsertButton";
            this.m_InsertButton.UseVisualStyleBackColor = true;
            this.m_InsertButton.Click += new EventHandler(this.InsertButton_Click);
            // 
            // m_RemoveButton
            // 
            resources.ApplyResources(this.m_RemoveButton, "m_RemoveButton");
            this.m_RemoveButton.Name = "m_RemoveButton";
            this.m_RemoveButton.UseVisualStyleBackColor = true;
            this.m_RemoveButton.Click += new EventHandler(this.RemoveButton_Click);
            // 
            // m_SortButton
            // 
            resources.ApplyResources(this.m_SortButton, "m_SortButton");
            this.m_SortButton.Name = "m_SortButton";
            this.m_SortButton.UseVisualStyleBackColor = true;
            this.m_SortButton.Click += new EventHandler(this.SortButton_Click);
            // 
            // m_TitlePanel
            // 
            this.m_TitlePanel.BackColor = SystemColors.ControlLight;
            this.tableLayoutPanel1.SetColumnSpan(this.m_TitlePanel, 2);
            this.m_TitlePanel.Controls.Add(this.m_EFCTypeLabel);
            this.m_TitlePanel.Controls.Add(this.label10);
            this.m_TitlePanel.Controls.Add(this.m_DetectorTypeLabel);
            this.m_TitlePanel.Controls.Add(this.label1);
            resources.ApplyResources(this.m_TitlePanel, "m_TitlePanel");
            this.m_TitlePanel.Name = "m_TitlePanel";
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
            // m_DetectorTypeLabel
            // 
            resources.ApplyResources(this.m_DetectorTypeLabel, "m_DetectorTypeLabel");
            this.m_DetectorTypeLabel.Name = "m_DetectorTypeLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_DetectorSettingsFlowLayout
            // 
            resources.ApplyResources(this.m_DetectorSettingsFlowLayout, "m_DetectorSettingsFlowLayout");
            this.m_DetectorSettingsFlowLayout.BackColor = SystemColors.Control;
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.separatorLine1);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.m_AcquisitionFlowLayoutPanel);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.m_DataCollectionRatePanel);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.separatorLine2);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.panel3);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.m_TemperaturePanel);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.m_ElectronicsPanel);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.panel6);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.m_FilamentTemperaturePanel);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.m_FilamentTemperatureLimitPanel);
            this.m_DetectorSettingsFlowLayout.Controls.Add(this.m_CarrierGasPanel);
            this.m_DetectorSettingsFlowLayout.Name = "m_DetectorSettingsFlowLayout";
            // 
            // m_AcquisitionFlowLayoutPanel
            // 
            resources.ApplyResources(this.m_AcquisitionFlowLayoutPanel, "m_AcquisitionFlowLayoutPanel");
            this.m_AcquisitionFlowLayoutPanel.Controls.Add(this.m_IsAcquisitionEnablecheckBox);
            this.m_AcquisitionFlowLayoutPanel.Controls.Add(this.m_AcquisitionPanel);
            this.m_AcquisitionFlowLayoutPanel.Name = "m_AcquisitionFlowLayoutPanel";
            // 
            // m_IsAcquisitionEnablecheckBox
            // 
            resources.ApplyResources(this.m_IsAcquisitionEnablecheckBox, "m_IsAcquisitionEnablecheckBox");
            this.m_IsAcquisitionEnablecheckBox.Name = "m_IsAcquisitionEnablecheckBox";
            this.m_IsAcquisitionEnablecheckBox.UseVisualStyleBackColor = true;
            // 
            // m_AcquisitionPanel
            // 
            this.m_AcquisitionPanel.Controls.Add(this.m_AcquisitionLabel);
            this.m_AcquisitionPanel.Controls.Add(this.m_AcquisitionOffTextBox);
            this.m_AcquisitionPanel.Controls.Add(this.m_AcquisitionOnTextBox);
            this.m_AcquisitionPanel.Controls.Add(this.label15);
            this.m_AcquisitionPanel.Controls.Add(this.label14);
            resources.ApplyResources(this.m_AcquisitionPanel, "m_AcquisitionPanel");
            this.m_AcquisitionPanel.Name = "m_AcquisitionPanel";
            // 
            // m_AcquisitionLabel
            // 
            resources.ApplyResources(this.m_AcquisitionLabel, "m_AcquisitionLabel");
            this.m_AcquisitionLabel.Name = "m_AcquisitionLabel";
            // 
            // m_AcquisitionOffTextBox
            // 
            resources.ApplyResources(this.m_AcquisitionOffTextBox, "m_AcquisitionOffTextBox");
            this.m_AcquisitionOffTextBox.Name = "m_AcquisitionOffTextBox";
            this.m_AcquisitionOffTextBox.TextChanged += new EventHandler(this.AcquisitionOffTime_Changed);
            this.m_AcquisitionOffTextBox.Validated += new EventHandler(this.AcquisitionOffTime_Validated);
            // 
            // m_AcquisitionOnTextBox
            // 
            resources.ApplyResources(this.m_AcquisitionOnTextBox, "m_AcquisitionOnTextBox");
            this.m_AcquisitionOnTextBox.Name = "m_AcquisitionOnTextBox";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // m_FilamentTemperatureLimitPanel
            // 
            this.m_FilamentTemperatureLimitPanel.Controls.Add(this.m_FilamentTemperatureLimitPropertyStepComboBox);
            this.m_FilamentTemperatureLimitPanel.Controls.Add(this.m_FilamentTemperatureLimitPropertyRangeLabel);
            this.m_FilamentTemperatureLimitPanel.Controls.Add(this.label13);
            resources.ApplyResources(this.m_FilamentTemperatureLimitPanel, "m_FilamentTemperatureLimitPanel");
            this.m_FilamentTemperatureLimitPanel.Name = "m_FilamentTemperatureLimitPanel";
            // 
            // m_CarrierGasPanel
            // 
            this.m_CarrierGasPanel.Controls.Add(this.m_CarrierGasPropertyStepComboBox);
            this.m_CarrierGasPanel.Controls.Add(this.m_CarrierGasPropertyRangeLabel);
            this.m_CarrierGasPanel.Controls.Add(this.label5);
            resources.ApplyResources(this.m_CarrierGasPanel, "m_CarrierGasPanel");
            this.m_CarrierGasPanel.Name = "m_CarrierGasPanel";
            // 
            // m_CarrierGasPropertyStepComboBox
            // 
            this.m_CarrierGasPropertyStepComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_CarrierGasPropertyStepComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_CarrierGasPropertyStepComboBox, "m_CarrierGasPropertyStepComboBox");
            this.m_CarrierGasPropertyStepComboBox.Name = "m_CarrierGasPropertyStepComboBox";
            this.m_CarrierGasPropertyStepComboBox.SymbolPath = "CarrierGas";
            // 
            // m_CarrierGasPropertyRangeLabel
            // 
            resources.ApplyResources(this.m_CarrierGasPropertyRangeLabel, "m_CarrierGasPropertyRangeLabel");
            this.m_CarrierGasPropertyRangeLabel.Name = "m_CarrierGasPropertyRangeLabel";
            this.m_CarrierGasPropertyRangeLabel.SymbolPath = "CarrierGas";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // DetectorSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DetectorSettingsPage";
            this.m_DataCollectionRatePanel.ResumeLayout(false);
            this.m_DataCollectionRatePanel.PerformLayout();
            this.m_MakeupPanel.ResumeLayout(false);
            this.m_MakeupPanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.m_ReferencePanel.ResumeLayout(false);
            this.m_ReferencePanel.PerformLayout();
            this.m_ElectronicsPanel.ResumeLayout(false);
            this.m_ElectronicsPanel.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.m_HydrogenPanel.ResumeLayout(false);
            this.m_HydrogenPanel.PerformLayout();
            this.m_TemperaturePanel.ResumeLayout(false);
            this.m_TemperaturePanel.PerformLayout();
            this.m_AirPanel.ResumeLayout(false);
            this.m_AirPanel.PerformLayout();
            this.m_FilamentTemperaturePanel.ResumeLayout(false);
            this.m_FilamentTemperaturePanel.PerformLayout();
            this.m_EFCSettingsFlowLayout.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_TimetableTableLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.m_TitlePanel.ResumeLayout(false);
            this.m_TitlePanel.PerformLayout();
            this.m_DetectorSettingsFlowLayout.ResumeLayout(false);
            this.m_DetectorSettingsFlowLayout.PerformLayout();
            this.m_AcquisitionFlowLayoutPanel.ResumeLayout(false);
            this.m_AcquisitionFlowLayoutPanel.PerformLayout();
            this.m_AcquisitionPanel.ResumeLayout(false);
            this.m_AcquisitionPanel.PerformLayout();
            this.m_FilamentTemperatureLimitPanel.ResumeLayout(false);
            this.m_FilamentTemperatureLimitPanel.PerformLayout();
            this.m_CarrierGasPanel.ResumeLayout(false);
            this.m_CarrierGasPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
