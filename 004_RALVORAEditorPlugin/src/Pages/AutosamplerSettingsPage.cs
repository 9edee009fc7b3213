/*
 * Shows an autosampler settings page in the instrument method editor and shows, hides, enables or
 * disables groups of controls according to the selected injection mode and the internal-standard
 * check box. The constructor builds the controls and titles the page with the sampler type's
 * display name. Initialize then stores the page and subscribes to its help and page-enter events,
 * and Dispose detaches them. Every visibility or enabled change is pushed down the control tree so
 * that editor-bound controls also update their steps in the method script.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using RALVORA.Common;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using MELVIDOR.GC.TypeExtension;

namespace RALVORA.EditorPlugin.Pages
{
    // ReSharper disable once UnusedMember.Global -- Run-Time instantiation
    public partial class AutosamplerSettingsPage : UserControl, IInitPage
    {
        /// <summary>
        /// Stored by Initialize and used by Dispose to detach the same handlers, so Initialize must
        /// run before the control is disposed.
        /// </summary>
        private IPage m_Page;

        #region Construction

        public AutosamplerSettingsPage(AutosamplerType type)
        {
            InitializeComponent();
            m_SamplerTypeLabel.Text = type.GetDisplayName(EnumResources.ResourceManager);
        }

        #endregion

        #region Page Initialization

        public void Initialize(IPage page, IEditMethod editMethod)
        {
            m_Page = page;
            m_Page.ShowHelp += Page_ShowHelp;
            page.Component.PageEnterEvent += Component_PageEnterEvent;
        }

        #endregion

        #region Event Handling

        void Page_ShowHelp(object sender, HandledEventArgs e)
        {
            HelpLauncher.ShowHelp(this, HelpLauncher.AutosamplerMethodPageHelp);
        }

        void Component_PageEnterEvent(object sender, PageEnterArgs e)
        {
            // Re-applies the internal-standard rule on page entry, so the settings panel and its
            // script steps match the current mode and check box.
            EnableInternalStandardPropertyStepCheckBox_CheckedChanged(this, new EventArgs());
        }

        private void EnableDisableControlsAndUpdateScript(bool enabled, params Control[] controls)
        {
            foreach (var control in controls)
            {
                control.Enabled = enabled;
                SetEnabledOfControlStepsInScriptRecursively(enabled, control);
            }
        }

        private void ShowHideControlsAndUpdateScript(bool visible, params Control[] controls)
        {
            foreach (var control in controls)
            {
                control.Visible = visible;
                SetEnabledOfControlStepsInScriptRecursively(visible, control);
            }
        }

        /// <summary>
        /// Updates the control itself if it is an editor component, then walks its children. A
        /// child that is an editor component is updated and not descended into, while any other
        /// child, such as a plain panel, is searched recursively.
        /// </summary>
        private void SetEnabledOfControlStepsInScriptRecursively(bool enabled, Control control)
        {
            var supportEditorComponent = control as ISupportEditorComponent;
            if (supportEditorComponent != null)
            {
                EditorPluginHelper.UpdateEditorScript(supportEditorComponent, enabled);
            }

            foreach (Control subControl in control.Controls)
            {
                supportEditorComponent = subControl as ISupportEditorComponent;
                if (supportEditorComponent != null)
                {
                    EditorPluginHelper.UpdateEditorScript(supportEditorComponent, enabled);
                }
                else
                {
                    SetEnabledOfControlStepsInScriptRecursively(enabled, subControl);
                }
            }
        }

        private void EnableInternalStandardPropertyStepCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Casts the selected index straight to InjectionMode, so the combo box items must stay
            // in the enum's order.
            var injectionMode = ((InjectionMode)m_InjectionModePropertyComboBox.SelectedIndex);
            var visible = injectionMode == InjectionMode.DirectInjectionIntStd
                || injectionMode == InjectionMode.SingleDrawIntStd
                || injectionMode == InjectionMode.SandwichIntStd;
            // For example, SandwichIntStd with the box unchecked gives false, and a
            // non-internal-standard mode gives false whatever the box says.
            var isInternalStandardEnabled = visible && m_EnableInternalStandardPropertyStepCheckBox.Checked;
            EnableDisableControlsAndUpdateScript(isInternalStandardEnabled, m_InternalStandardSettingsPanel);
        }

        private void InjectionModePropertyComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            var mode = (InjectionMode)m_InjectionModePropertyComboBox.SelectedIndex;
            // Single-draw and sandwich internal-standard modes show only the internal-standard
            // group, direct internal-standard shows both groups, and all other modes hide both.
            switch (mode)
            {
                case InjectionMode.SingleDrawIntStd:
                case InjectionMode.SandwichIntStd:
                    ShowHideControlsAndUpdateScript(true, m_InternalStandardSettingsFlowLayoutPanel);
                    ShowHideControlsAndUpdateScript(false, m_UserDefinedSettingsFlowLayoutPanel);
                    // Showing the group marks all of its script steps enabled, including the
                    // settings panel, so the check-box rule has to run afterwards to disable them
                    // again when the box is unchecked.
                    EnableInternalStandardPropertyStepCheckBox_CheckedChanged(this, new EventArgs());
                    break;

                case InjectionMode.DirectInjectionIntStd:
                    ShowHideControlsAndUpdateScript(true, m_InternalStandardSettingsFlowLayoutPanel);
                    ShowHideControlsAndUpdateScript(true, m_UserDefinedSettingsFlowLayoutPanel);
                    EnableInternalStandardPropertyStepCheckBox_CheckedChanged(this, new EventArgs());
                    break;

                default:
                    // Hiding also disables the hidden groups' script steps, so the check-box rule
                    // is not needed here.
                    ShowHideControlsAndUpdateScript(false, m_InternalStandardSettingsFlowLayoutPanel);
                    ShowHideControlsAndUpdateScript(false, m_UserDefinedSettingsFlowLayoutPanel);
                    break;
            }
        }

        #endregion

        #region Resource Management

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the page so that it no longer raises events into this control
                // after disposal.
                m_Page.Component.PageEnterEvent -= Component_PageEnterEvent;
                m_Page.ShowHelp -= Page_ShowHelp;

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
