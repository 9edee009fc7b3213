/*
 * Builds an instrument-method editor page for an injector's EFC settings and shows one of two
 * layouts depending on the EFC type given to the constructor. Initialize must run after
 * construction: it reads the type flags to set up either the split-ratio grid (Type21/25) or the
 * total-flow grid and pressure ramp (Type24). It also subscribes to the page's help, enter and
 * leave events, and Dispose unsubscribes them. The control-mode combo box and the pulse checkbox
 * drive which panels are enabled. The mode step always runs before the pulse step, because the
 * pulse step reads the pulse panel's Enabled value that the mode step sets. The grid buttons call
 * the matching TimeGridControl operations, and selection changes in a grid switch its Insert and
 * Remove buttons on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.Grid.GcRampGrid;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.GcComponents;
using Dionex.Chromeleon.DDK.V2.Symbols;
using Dionex.Chromeleon.DDK.V2.Symbols.Client;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.EditorPlugin.Components.Helpers;

namespace RALVORA.EditorPlugin.Pages
{
    public partial class InjectorEFCSettingsPage : UserControl, IInitPage, IGcPage
    {
        /// <summary>
        /// Device this page edits; DeviceName, GcSide and Device all read from it.
        /// </summary>
        private IDevice m_InjectorDevice;

        /// <summary>
        /// Set only by Initialize and null until then, which ShowPageInWizard and Dispose check
        /// before using it.
        /// </summary>
        private IPage m_Page;
        /// <summary>
        /// Taken from page.Component in Initialize; PageEnabled writes to it without a null check,
        /// so PageEnabled needs Initialize to have run first.
        /// </summary>
        private IEditorComponent m_EditorComponent;

        /// <summary>
        /// Fixed in the constructor; it gates both the split grid setup and the visibility of the
        /// Type21/25 layout.
        /// </summary>
        private bool m_IsEFC21Or25;
        /// <summary>
        /// Fixed in the constructor; it gates the total-flow grid, the pressure ramp and the Type24
        /// layout.
        /// </summary>
        private bool m_IsEFC24;

        #region [GcPage]

        /// <summary>
        /// The EFC type decides which layout panel is visible. Type21 and Type25 share split, mode
        /// and pulse fields; Type24 uses a total-flow table and a pressure ramp. Any other type
        /// shows neither panel, only the type label.
        /// </summary>
        public InjectorEFCSettingsPage(InjectorEFCType typeEFC, IDevice injectorDevice)
            : base()
        {
            m_InjectorDevice = injectorDevice;

            InitializeComponent();

            // The label text is the type's display name, looked up through the enum resource
            // manager.
            m_EFCTypeLabel.Text = typeEFC.GetDisplayName(RALVORA.Common.i18n.EnumResources.ResourceManager);
            m_IsEFC21Or25 = typeEFC == InjectorEFCType.Type21 || typeEFC == InjectorEFCType.Type25;
            m_IsEFC24 = typeEFC == InjectorEFCType.Type24;

            m_EFC21_25FlowLayoutPanel.Visible = m_IsEFC21Or25;
            m_EFC24FlowLayoutPanel.Visible = m_IsEFC24;

            // For Type24 this text box sits in the hidden Type21/25 panel, and clearing its
            // SymbolPath leaves Pressure.Nominal to be edited only through the ramp component set
            // up in InitializePressureRampProgram.
            if (m_IsEFC24)
            {
                // WorkAround Issue...
                m_PressurePropertyStepTextBox.SymbolPath = String.Empty;
            }
        }

        #region [IInitPage]

        /// <summary>
        /// Each setup call returns without doing anything when the type flags do not cover it, so
        /// for types other than 21, 24 and 25 only the event subscriptions take effect.
        /// </summary>
        public void Initialize(IPage page, IEditMethod editMethod)
        {
            m_Page = page;
            m_EditorComponent = page.Component;

            InitializeSplitTimeProgram();

            InitializeTotalFlowTimeProgram();

            InitializePressureRampProgram();

            // These subscriptions are removed in Dispose; calling Initialize twice would subscribe
            // each handler twice.
            m_Page.ShowHelp += new EventHandler<HandledEventArgs>(Page_ShowHelp);
            m_Page.Component.PageEnterEvent += new EventHandler<PageEnterArgs>(PageEnterEvent);
            m_Page.Component.PageLeaveEvent += new EventHandler<PageLeaveArgs>(PageLeaveEvent);
        }

        #endregion
        
        #region [IGcPage]

        public string DeviceName
        {
            // For a device named "Inj1" this returns "Inj1 EFC".
            get { return m_InjectorDevice.Name + " EFC"; }
        }

        public int? GcSide
        {
            get
            {
                // The nullable value comes straight from the helper for the injector device.
                return GcPageHelper.GetGcSideAttributeValue(m_InjectorDevice);
            }
        }

        // Page specific
        public bool ShowPageInWizard
        {
            // Write-only property. It always sets PageEnabled, and it touches the page's own
            // Enabled and Visible only once Initialize has stored m_Page.
            set
            {
                PageEnabled = value;

                if (m_Page != null)
                {
                    m_Page.Enabled = value;
                    m_Page.Visible = value;
                }
            }
        }

        public bool PageEnabled
        {
            set
            {
                m_EditorComponent.Enabled = value;
            }
        }

        public IDevice Device
        {
            get
            {
                return m_InjectorDevice;
            }
        }

        #endregion

        #region [Event Handlers]

        private void Page_ShowHelp(object sender, HandledEventArgs e)
        {
            HelpLauncher.ShowHelp(this, HelpLauncher.InjectorEFCMethodPageHelp);
        }

        /// <summary>
        /// Entering and leaving the page both recompute the enabled states from the current combo
        /// box and checkbox values, so the panels always match those values.
        /// </summary>
        private void PageEnterEvent(object sender, PageEnterArgs e)
        {
            UpdateControlModeState();
            UpdatePressurePulseState();
        }

        private void PageLeaveEvent(object sender, PageLeaveArgs e)
        {
            UpdateControlModeState();
            UpdatePressurePulseState();
        }

        #endregion

        #region [InitializeTimeProgram]

        /// <summary>
        /// Two columns without a unit, bound to the SplitEnable and SplitRatio symbols; the
        /// selection handler keeps the Insert and Remove buttons in step with the grid.
        /// </summary>
        private void InitializeSplitTimeProgram()
        {
            if (m_IsEFC21Or25)
            {
                IList<TimeGridColumnInfo> splitTimeGridColumnInfos = new List<TimeGridColumnInfo>() 
                {
                    EditorPluginHelper.GeneratePropertyTimeColumnInfo(m_Page, String.Empty, RALVORA.Common.i18n.i18n.SplitState, new String[]{"SplitEnable"}),
                    EditorPluginHelper.GeneratePropertyTimeColumnInfo(m_Page, String.Empty, RALVORA.Common.i18n.i18n.SplitRatio, new String[]{ "SplitRatio" }),
                };

                m_SplitRatioTimeGridControl.Init(m_Page.Component, splitTimeGridColumnInfos);
                m_SplitRatioTimeGridControl.SelectionChanged += new EventHandler(SplitTimeGridControl_SelectionChanged);
            }
        }

        private void InitializeTotalFlowTimeProgram()
        {
            if (m_IsEFC24)
            {
                // One column, bound to TotalFlow.Nominal and labelled in millilitres per minute.
                IList<TimeGridColumnInfo> totalFlowTimeGridColumnInfos = new List<TimeGridColumnInfo>() 
                {
                    EditorPluginHelper.GeneratePropertyTimeColumnInfo(m_Page, RALVORA.Common.i18n.i18n.MilliliterPerMinutesUnit, RALVORA.Common.i18n.i18n.TotalFlow, new String[]{ "TotalFlow", "Nominal" }),
                };

                m_TotalFlowTimeGridControl.Init(m_Page.Component, totalFlowTimeGridColumnInfos);
                m_TotalFlowTimeGridControl.SelectionChanged += new EventHandler(TotalFlowTimeGridControl_SelectionChanged);
            }
        }

        private void InitializePressureRampProgram()
        {
            if (m_IsEFC24)
            {
                // The ramp is described on the Pressure symbol, with Pressure.Nominal as its
                // numeric property; the as-cast yields null if that child is not an
                // INumericProperty.
                GcRampDescription GCdescription = new GcRampDescription(
                    m_Page.Component.Symbol.Child("Pressure"),
                    null,
                    m_Page.Component.Symbol.Child(SymbolHelper.Path("Pressure", "Nominal")) as INumericProperty);

                // Only ramped and constant pressure are offered, and constant is preselected for
                // the wizard.
                GCdescription.AddSupportedRampMode(RampTypes.Ramp, RALVORA.Common.i18n.i18n.RampedPressure);
                GCdescription.AddSupportedRampMode(RampTypes.Constant, RALVORA.Common.i18n.i18n.ConstantPressure);

                GCdescription.DefaultWizardRampType = RampTypes.Constant;

                m_OvenGcRampComponent.Initialize(m_Page.Component, new List<GcRampDescription>() { GCdescription });
            }
        }

        #endregion

        private void TotalFlowTimeGridControl_SelectionChanged(object sender, EventArgs e)
        {
            // Each button is enabled only when the grid allows that action for the current
            // selection.
            m_TotalFlowInsertButton.Enabled = m_TotalFlowTimeGridControl.CanInsertRowAtSelection;
            m_TotalFlowRemoveButton.Enabled = m_TotalFlowTimeGridControl.CanRemoveSelectedRows;
        }

        private void SplitTimeGridControl_SelectionChanged(object sender, EventArgs e)
        {
            m_SplitTableInsertButton.Enabled = m_SplitRatioTimeGridControl.CanInsertRowAtSelection;
            m_SplitTableRemoveButton.Enabled = m_SplitRatioTimeGridControl.CanRemoveSelectedRows;
        }

        private void SplitTimeGridControl_AddButton_Click(object sender, EventArgs e)
        {
            m_SplitRatioTimeGridControl.AddRow();
        }

        /// <summary>
        /// When no row can be inserted at the selection, the button appends a row instead, so a
        /// click always adds a row.
        /// </summary>
        private void SplitTimeGridControl_InsertButton_Click(object sender, EventArgs e)
        {
            if (m_SplitRatioTimeGridControl.CanInsertRowAtSelection)
            {
                m_SplitRatioTimeGridControl.InsertRowAtSelection();
            }
            else
            {
                m_SplitRatioTimeGridControl.AddRow();
            }
        }

        private void SplitTimeGridControl_RemoveButton_Click(object sender, EventArgs e)
        {
            // When the selection cannot be removed, the click does nothing.
            if (m_SplitRatioTimeGridControl.CanRemoveSelectedRows)
            {
                m_SplitRatioTimeGridControl.RemoveSelectedRows();
            }
        }

        private void SplitTimeGridControl_SortButton_Click(object sender, EventArgs e)
        {
            m_SplitRatioTimeGridControl.Sort();
        }

        private void EnablePressurePulsePropertyStepCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePressurePulseState();
        }

        private void UpdateControlModeState()
        {
            // Only index 1 enables the column-flow and pulse-enable panels and disables pressure.
            // Any other index, including -1 when nothing is selected, does the reverse; for
            // example, index 0 enables pressure and disables column flow and pulse-enable.
            Boolean Enable = m_ControlModePropertyStepComboBox.SelectedIndex == 1;

            m_ColumnFlowPanel.Enabled = Enable;
            m_EnablePressurePulsePanel.Enabled = Enable;
            m_PressurePanel.Enabled = !Enable;

            // Each control's editor script gets the same flag as its panel, so the script state
            // follows the enabled state.
            EditorPluginHelper.UpdateEditorScript(m_ColumnFlowPropertyStepTextBox, Enable);
            EditorPluginHelper.UpdateEditorScript(m_EnablePressurePulsePropertyStepCheckBox, Enable);

            EditorPluginHelper.UpdateEditorScript(m_PressurePropertyStepTextBox, !Enable);
        }

        private void UpdatePressurePulseState()
        {
            // Both conditions are needed. With mode index 0 the pulse-enable panel is disabled, so
            // even a checked box leaves pulse duration and pulse pressure disabled.
            Boolean Enable = m_EnablePressurePulsePropertyStepCheckBox.Checked && m_EnablePressurePulsePanel.Enabled;

            m_PulseDurationPanel.Enabled = Enable;
            m_PulsePressurePanel.Enabled = Enable;

            EditorPluginHelper.UpdateEditorScript(m_PulseDurationPropertyStepTextBox, Enable);
            EditorPluginHelper.UpdateEditorScript(m_PulsePressurePropertyStepTextBox, Enable);
        }

        private void ControlModePropertyStepComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode state has to be updated first, because UpdatePressurePulseState reads the
            // pulse-enable panel's Enabled value.
            UpdateControlModeState();
            UpdatePressurePulseState();
        }

        private void TotalFlowAddButton_Click(object sender, EventArgs e)
        {
            m_TotalFlowTimeGridControl.AddRow();
        }

        private void TotalFlowInsertButton_Click(object sender, EventArgs e)
        {
            if (m_TotalFlowTimeGridControl.CanInsertRowAtSelection)
            {
                m_TotalFlowTimeGridControl.InsertRowAtSelection();
            }
            else
            {
                m_TotalFlowTimeGridControl.AddRow();
            }
        }

        private void TotalFlowRemoveButton_Click(object sender, EventArgs e)
        {
            if (m_TotalFlowTimeGridControl.CanRemoveSelectedRows)
            {
                m_TotalFlowTimeGridControl.RemoveSelectedRows();
            }
        }

        private void TotalFlowSortButton_Click(object sender, EventArgs e)
        {
            m_TotalFlowTimeGridControl.Sort();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Skipped when Initialize never ran, since nothing was subscribed. The new
                // delegate instances still remove the earlier ones, because delegates for the same
                // method and target compare equal.
                if (m_Page != null)
                {
                    m_Page.Component.PageEnterEvent -= new EventHandler<PageEnterArgs>(PageEnterEvent);
                    m_Page.Component.PageLeaveEvent -= new EventHandler<PageLeaveArgs>(PageLeaveEvent);
                    m_Page.ShowHelp -= new EventHandler<HandledEventArgs>(Page_ShowHelp);
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
