/*
 * Hosts the tabbed dialog that edits a driver configuration, with one view control per tab.
 * UpdateView copies the configuration sections into those views, and UpdateParameters copies the
 * edited values back. Views are found by walking the control tree. Each view is wired to ask this
 * form to validate module names, because only the form can see the names on every tab when it
 * checks uniqueness. Results from every view are shown through one ErrorProvider, and
 * CheckViewFields turns a failed pass into a message box. OK only raises OkButtonClicked, while
 * Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MELVIDOR.GC.UI;
using RALVORA.Common;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.ConfigUI.ViewComponents;
using RALVORA.ConfigUI.Events;

namespace RALVORA.ConfigUI
{
    public class MelvidorGCConfigView : Form
    {
        #region Fields

        /// <summary>
        /// Read by UpdateView and written by UpdateParameters; it is set once, in the constructor.
        /// </summary>
        private Configuration m_Configuration;

        #endregion

        #region Constructors

        public MelvidorGCConfigView(Configuration configuration)
        {
            m_Configuration = configuration;

            // This must run before the view search below, because the tabs and views are created
            // here.
            InitializeComponent();

            IEnumerable<IView> allViews = GetAllViews(this);

            // Views raise these events to get a name checked or to have all error icons redone,
            // and the form answers them against every view.
            foreach (IView view in allViews)
            {
                view.ModuleNameValidationRequested += View_ModuleNameValidationRequested;
                view.RefreshErrorModulesRequested += View_RefreshErrorModulesRequested;
            }

            // Only the general view reports simulation changes.
            m_GeneralView.SimulationChanged += GeneralView_SimulationChanged;
        }

        #endregion

        #region Public Methods

        public void UpdateView()
        {
            m_GeneralView.UpdateGeneralView(m_Configuration.Driver.General);
            m_AutosamplerView.UpdateAutosamplerView(m_Configuration.Driver.Autosampler);
            m_InjectorView.UpdateInjectorView(m_Configuration.Driver.Injector);
            m_ColumnOvenView.UpdateColumnOvenView(m_Configuration.Driver.ColumnOven);
            m_DetectorView.UpdateDetectorView(m_Configuration.Driver.Detector);
            m_MiscellaneousView.UpdateMiscellaneousView(m_Configuration.Driver.Miscellaneous);
            m_DiagnosticChannelsView.UpdateDiagnosticChannelsView(m_Configuration.Driver.DiagnosticChannels);
        }

        /// <summary>
        /// Reverse of UpdateView; the views are not validated here, so any pending errors are
        /// written back as entered.
        /// </summary>
        public void UpdateParameters()
        {
            m_GeneralView.UpdateGeneralParameter(m_Configuration.Driver.General);
            m_AutosamplerView.UpdateAutosamplerParameter(m_Configuration.Driver.Autosampler);
            m_InjectorView.UpdateInjectorParameter(m_Configuration.Driver.Injector);
            m_ColumnOvenView.UpdateColumnOvenParameter(m_Configuration.Driver.ColumnOven);
            m_DetectorView.UpdateDetectorParameter(m_Configuration.Driver.Detector);
            m_DiagnosticChannelsView.UpdateDiagnosticChannelsParameters(m_Configuration.Driver.DiagnosticChannels);
        }

        /// <summary>
        /// Runs a full validation pass only to set or clear the error icons; the text and the
        /// result are discarded.
        /// </summary>
        public void RefreshModulesErrorState()
        {
            string errorText;
            ValidateConfiguration(out errorText);
        }

        /// <summary>
        /// Returns an empty string for a valid name, or one error text. The checks run in order and
        /// each failure overwrites the previous one, so a duplicate outranks an empty name, which
        /// outranks bad characters. Example: "" fails the pattern, which needs at least one
        /// character, then fails IsNullOrEmpty, giving the required-name message.
        /// </summary>
        public string ValidateModuleName(string moduleName)
        {
            var error = string.Empty;
            // \w already covers digits and underscore, so spaces and punctuation fail.
            var rx = new Regex(@"^[\d\w]+$");

            if ( !rx.Match(moduleName).Success )
            {
                error = i18n.ModuleNameIsInvalid;
            }

            if (String.IsNullOrEmpty(moduleName))
            {
                error = i18n.ModuleNameIsRequired;
            }

            // The name under test normally appears in its own view's list, so it matches itself
            // once.
            if (!CheckModuleNameIsUnique(moduleName))
            {
                error = i18n.ModuleNamesMustBeUnique;
            }

            return error;
        }

        /// <summary>
        /// On failure only the last error found is shown, not all of them.
        /// </summary>
        public bool CheckViewFields()
        {
            bool isValid = false;
            string stringErrorDescription;

            if (ValidateConfiguration(out stringErrorDescription))
            {
				isValid = true;
			}
            else
            {
                RightToLeftAwareMessageBox.Show(this, stringErrorDescription, i18n.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
                isValid = false;
            }

            return isValid;
        }

        #endregion

        #region Events

        /// <summary>
        /// The form neither validates nor closes here; both are left to the subscriber.
        /// </summary>
        public event EventHandler<EventArgs> OkButtonClicked;
        /// <summary>
        /// Subscriptions are forwarded to the general view's event; this form never raises it.
        /// </summary>
        public event EventHandler<GetConfigurationEventArgs> GetConfigurationClicked
        {
            add { m_GeneralView.GetConfigurationClicked += value; }
            remove { m_GeneralView.GetConfigurationClicked -= value; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Depth-first search in which a control that is a view is collected and not searched
        /// further, and any other control is searched inside. That is how it reaches the views
        /// inside the tab pages. A new list is built on every call.
        /// </summary>
        private static IEnumerable<IView> GetAllViews(Control rootControl)
        {
            var controlSiblingList = new List<IView>();

            foreach (Control control in rootControl.Controls)
            {
                var view = control as IView;

                if (view != null)
                {
                    controlSiblingList.Add(view);
                }
                else
                {
                    controlSiblingList.AddRange(GetAllViews(control));
                }
            }

            return controlSiblingList;
        }

        /// <summary>
        /// Every entry is applied to the error provider, so empty ones clear old icons. The result
        /// is false if any entry had text, and errorText keeps only the last such text in view and
        /// entry order.
        /// </summary>
        private bool ValidateConfiguration(out string errorText)
        {
            bool isValid = true;
            errorText = String.Empty;

            var allViews = GetAllViews(this);
            foreach (IView view in allViews)
            {
                Dictionary<Control, string> validationResults = view.ValidateModule();

                foreach ( KeyValuePair<Control, string> validationResult in validationResults )
                {
                    m_ErrorProvider.SetError(validationResult.Key, validationResult.Value);

                    if (!String.IsNullOrEmpty(validationResult.Value))
                    {
                        errorText = validationResult.Value;
                        isValid = false;
                    }
                }
            }

            return isValid;
        }

		/// <summary>
		/// Counts case-insensitive matches across all views and fails as soon as there are two, one
		/// being the name's own entry. Example: checking Inj1 while views list Inj1 and INJ1 gives
		/// a count of 2, so the result is false.
		/// </summary>
		private bool CheckModuleNameIsUnique(string currentModuleName)
		{
			var allHardwareModuleViews = GetAllViews(this);
			var numberFound = 0;

			foreach (IView view in allHardwareModuleViews)
			{
				var names = view.ModuleNames;

				foreach (string name in names)
				{
					if ( String.Compare(currentModuleName, name, StringComparison.OrdinalIgnoreCase) == 0 )
					{
						numberFound++;
					}

					if (numberFound > 1)
					{
						return false;
					}
				}
			}
			return true;
		}

        #endregion

        #region Events

        /// <summary>
        /// A name change in one view can add or remove a duplicate error in another, so all icons
        /// are redone.
        /// </summary>
        private void View_RefreshErrorModulesRequested(object sender, EventArgs e)
        {
            RefreshModulesErrorState();
        }

        private void View_ModuleNameValidationRequested(object sender, ModuleNameValidationRequestEventArgs e)
        {
            e.ValidationResult = ValidateModuleName(e.ModuleName);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if ( OkButtonClicked != null )
            {
                OkButtonClicked(this, new EventArgs());
            }
        }

		private void CancelButton_Click(object sender, EventArgs e)
		{
            // This is set before Close so that ShowDialog returns Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ConfigTabControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DisplayHelp();
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        /// <summary>
        /// Builds the tab-to-topic map on each call; a tab missing from the map opens no help.
        /// </summary>
        private void DisplayHelp()
        {
            var tabHelpIds = new Dictionary<TabPage, string>
                {
                      { m_GeneralTab, HelpLauncher.GeneralPageHelp  }
                    , { m_AutosamplerTab, HelpLauncher.AutosamplerPageHelp }
                    , { m_InjectorTab, HelpLauncher.InjectorsPageHelp }
                    , { m_ColumnOvenTab, HelpLauncher.ColumnsPageHelp }
                    , { m_DetectorTab, HelpLauncher.DetectorsPageHelp }
                    , { m_MiscellaneousTab,  HelpLauncher.MiscellaneousPageHelp }
                    , { m_ChannelsTab, HelpLauncher.DiagnosticChannelsPageHelp }
                };

            if (tabHelpIds.ContainsKey(m_ConfigTabControl.SelectedTab))
            {
                HelpLauncher.ShowHelp(this, tabHelpIds[m_ConfigTabControl.SelectedTab]);
            }
        }

        /// <summary>
        /// The autosampler, miscellaneous and channel views are not told of the change.
        /// </summary>
        private void GeneralView_SimulationChanged(object sender, SimulationChangedEventArgs e)
        {
            m_InjectorView.SetSimulation(e.Simulation);
            m_ColumnOvenView.SetSimulation(e.Simulation);
            m_DetectorView.SetSimulation(e.Simulation);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Detaches the simulation handler from the general view before the components are
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_GeneralView.SimulationChanged -= GeneralView_SimulationChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelvidorGCConfigView));
            this.m_ConfigTabControl = new System.Windows.Forms.TabControl();
            this.m_GeneralTab = new System.Windows.Forms.TabPage();
            this.m_AutosamplerTab = new System.Windows.Forms.TabPage();
            this.m_InjectorTab = new System.Windows.Forms.TabPage();
            this.m_ColumnOvenTab = new System.Windows.Forms.TabPage();
            this.m_DetectorTab = new System.Windows.Forms.TabPage();
            this.m_MiscellaneousTab = new System.Windows.Forms.TabPage();
            this.m_ChannelsTab = new System.Windows.Forms.TabPage();
            this.m_ButtonflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_HelpButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_GeneralView = new RALVORA.ConfigUI.ViewComponents.GeneralView();
            this.m_AutosamplerView = new RALVORA.ConfigUI.ViewComponents.AutosamplerView();
            this.m_InjectorView = new RALVORA.ConfigUI.ViewComponents.InjectorView();
            this.m_ColumnOvenView = new RALVORA.ConfigUI.ViewComponents.ColumnOvenView();
            this.m_DetectorView = new RALVORA.ConfigUI.ViewComponents.DetectorView();
            this.m_MiscellaneousView = new RALVORA.ConfigUI.ViewComponents.MiscellaneousView();
            this.m_DiagnosticChannelsView = new RALVORA.ConfigUI.ViewComponents.DiagnosticChannelsView();
            this.m_ConfigTabControl.SuspendLayout();
            this.m_GeneralTab.SuspendLayout();
            this.m_AutosamplerTab.SuspendLayout();
            this.m_InjectorTab.SuspendLayout();
            this.m_ColumnOvenTab.SuspendLayout();
            this.m_DetectorTab.SuspendLayout();
            this.m_MiscellaneousTab.SuspendLayout();
            this.m_ChannelsTab.SuspendLayout();
            this.m_ButtonflowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ConfigTabControl
            // 
            this.m_ConfigTabControl.Controls.Add(this.m_GeneralTab);
            this.m_ConfigTabControl.Controls.Add(this.m_AutosamplerTab);
            this.m_ConfigTabControl.Controls.Add(this.m_InjectorTab);
            this.m_ConfigTabControl.Controls.Add(this.m_ColumnOvenTab);
            this.m_ConfigTabControl.Controls.Add(this.m_DetectorTab);
            this.m_ConfigTabControl.Controls.Add(this.m_MiscellaneousTab);
            this.m_ConfigTabControl.Controls.Add(this.m_ChannelsTab);
            resources.ApplyResources(this.m_ConfigTabControl, "m_ConfigTabControl");
            this.m_ConfigTabControl.Name = "m_ConfigTabControl";
            this.m_ConfigTabControl.SelectedIndex = 0;
            this.m_ConfigTabControl.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ConfigTabControl_HelpRequested);
            // 
            // m_GeneralTab
            // 
            this.m_GeneralTab.Controls.Add(this.m_GeneralView);
            resources.ApplyResources(this.m_GeneralTab, "m_GeneralTab");
            this.m_GeneralTab.Name = "m_GeneralTab";
            this.m_GeneralTab.UseVisualStyleBackColor = true;
            // 
            // m_AutosamplerTab
            // 
            this.m_AutosamplerTab.Controls.Add(this.m_AutosamplerView);
            resources.ApplyResources(this.m_AutosamplerTab, "m_AutosamplerTab");
            this.m_AutosamplerTab.Name = "m_AutosamplerTab";
            this.m_AutosamplerTab.UseVisualStyleBackColor = true;
            // 
            // m_InjectorTab
            // 
            this.m_InjectorTab.Controls.Add(this.m_InjectorView);
            resources.ApplyResources(this.m_InjectorTab, "m_InjectorTab");
            this.m_InjectorTab.Name = "m_InjectorTab";
            this.m_InjectorTab.UseVisualStyleBackColor = true;
            // 
            // m_ColumnOvenTab
            // 
            this.m_ColumnOvenTab.Controls.Add(this.m_ColumnOvenView);
            resources.ApplyResources(this.m_ColumnOvenTab, "m_ColumnOvenTab");
            this.m_ColumnOvenTab.Name = "m_ColumnOvenTab";
            this.m_ColumnOvenTab.UseVisualStyleBackColor = true;
            // 
            // m_DetectorTab
            // 
            this.m_DetectorTab.Controls.Add(this.m_DetectorView);
            resources.ApplyResources(this.m_DetectorTab, "m_DetectorTab");
            this.m_DetectorTab.Name = "m_DetectorTab";
            this.m_DetectorTab.UseVisualStyleBackColor = true;
            // 
            // m_MiscellaneousTab
            // 
            this.m_MiscellaneousTab.Controls.Add(this.m_MiscellaneousView);
            resources.ApplyResources(this.m_MiscellaneousTab, "m_MiscellaneousTab");
            this.m_MiscellaneousTab.Name = "m_MiscellaneousTab";
            this.m_MiscellaneousTab.UseVisualStyleBackColor = true;
            // 
            // m_ChannelsTab
            // 
            this.m_ChannelsTab.Controls.Add(this.m_DiagnosticChannelsView);
            resources.ApplyResources(this.m_ChannelsTab, "m_ChannelsTab");
            this.m_ChannelsTab.Name = "m_ChannelsTab";
            this.m_ChannelsTab.UseVisualStyleBackColor = true;
            // 
            // m_ButtonflowLayoutPanel
            // 
            this.m_ButtonflowLayoutPanel.Controls.Add(this.m_HelpButton);
            this.m_ButtonflowLayoutPanel.Controls.Add(this.m_CancelButton);
            this.m_ButtonflowLayoutPanel.Controls.Add(this.m_OkButton);
            resources.ApplyResources(this.m_ButtonflowLayoutPanel, "m_ButtonflowLayoutPanel");
            this.m_ButtonflowLayoutPanel.Name = "m_ButtonflowLayoutPanel";
            // 
            // m_HelpButton
            // 
            resources.ApplyResources(this.m_HelpButton, "m_HelpButton");
            this.m_HelpButton.Name = "m_HelpButton";
            this.m_HelpButton.UseVisualStyleBackColor = true;
            this.m_HelpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // m_CancelButton
            // 
            resources.ApplyResources(this.m_CancelButton, "m_CancelButton");
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // m_OkButton
            // 
            resources.ApplyResources(this.m_OkButton, "m_OkButton");
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.UseVisualStyleBackColor = true;
            this.m_OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // m_ErrorProvider
            // 
            this.m_ErrorProvider.ContainerControl = this;
            // 
            // m_GeneralView
            // 
            resources.ApplyResources(this.m_GeneralView, "m_GeneralView");
            this.m_GeneralView.Name = "m_GeneralView";
            // 
            // m_AutosamplerView
            // 
            resources.ApplyResources(this.m_AutosamplerView, "m_AutosamplerView");
            this.m_AutosamplerView.Name = "m_AutosamplerView";
            // 
            // m_InjectorView
            // 
            resources.ApplyResources(this.m_InjectorView, "m_InjectorView");
            this.m_InjectorView.Name = "m_InjectorView";
            // 
            // m_ColumnOvenView
            // 
            resources.ApplyResources(this.m_ColumnOvenView, "m_ColumnOvenView");
            this.m_ColumnOvenView.Name = "m_ColumnOvenView";
            // 
            // m_DetectorView
            // 
            resources.ApplyResources(this.m_DetectorView, "m_DetectorView");
            this.m_DetectorView.Name = "m_DetectorView";
            // 
            // m_MiscellaneousView
            // 
            resources.ApplyResources(this.m_MiscellaneousView, "m_MiscellaneousView");
            this.m_MiscellaneousView.Name = "m_MiscellaneousView";
            // 
            // m_DiagnosticChannelsView
            // 
            resources.ApplyResources(this.m_DiagnosticChannelsView, "m_DiagnosticChannelsView");
            this.m_DiagnosticChannelsView.Name = "m_DiagnosticChannelsView";
            // 
            // MelvidorGCConfigView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ButtonflowLayoutPanel);
            this.Controls.Add(this.m_ConfigTabControl);
            this.Name = "MelvidorGCConfigView";
            this.m_ConfigTabControl.ResumeLayout(false);
            this.m_GeneralTab.ResumeLayout(false);
            this.m_AutosamplerTab.ResumeLayout(false);
            this.m_InjectorTab.ResumeLayout(false);
            this.m_ColumnOvenTab.ResumeLayout(false);
            this.m_DetectorTab.ResumeLayout(false);
            this.m_MiscellaneousTab.ResumeLayout(false);
            this.m_ChannelsTab.ResumeLayout(false);
            this.m_ButtonflowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
		private TabControl m_ConfigTabControl;
		private TabPage m_GeneralTab;
		private TabPage m_AutosamplerTab;
		private FlowLayoutPanel m_ButtonflowLayoutPanel;
		private Button m_HelpButton;
		private Button m_CancelButton;
		private Button m_OkButton;
        private TabPage m_InjectorTab;
        private TabPage m_ColumnOvenTab;
        private TabPage m_DetectorTab;
        private TabPage m_MiscellaneousTab;
        private GeneralView m_GeneralView;
        private ErrorProvider m_ErrorProvider;
        private AutosamplerView m_AutosamplerView;
        private InjectorView m_InjectorView;
        private ColumnOvenView m_ColumnOvenView;
        private DetectorView m_DetectorView;
        private MiscellaneousView m_MiscellaneousView;
        private TabPage m_ChannelsTab;
        private DiagnosticChannelsView m_DiagnosticChannelsView;
        #endregion
    }
}
