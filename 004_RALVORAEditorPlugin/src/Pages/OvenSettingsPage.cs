/*
 * Oven settings page. Initialize shows the coolant enable and start panels only when the
 * component's symbol has a CoolantEnable child. It sets up the ramp grid with a single temperature
 * ramp description, hooks the page's help request, then syncs the coolant panels with the check
 * box. Toggling that box enables or disables both the start and timeout panels, and passes the
 * checked state with their text boxes to EditorPluginHelper.UpdateEditorScript.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.Grid.GcRampGrid;
using RALVORA.Common;

namespace RALVORA.EditorPlugin.Pages
{
    public partial class OvenSettingsPage : UserControl, IInitPage
    {
        private IPage m_Page;

        public OvenSettingsPage()
        {
            InitializeComponent();
        }

        public void Initialize(IPage page, IEditMethod editMethod)
        {
            m_Page = page;
            // A null child means the instrument has no coolant; the timeout panel is not hidden in
            // that case.
            bool coolantAvailable = page.Component.Symbol.Child("CoolantEnable") != null;
            m_EnableCoolantPanel.Visible = coolantAvailable;
            // m_StartCoolantAtPanel and m_EnableCoolantPanel should always show/hide together.
            m_StartCoolantAtPanel.Visible = coolantAvailable;

            //// Init OvenRamp Grid
            var ovenRampDescription = GcRampDescription.CreateDefaultTemperatureRampDescription(page.Component.Symbol);
            ovenRampDescription.DefaultWizardRampType = RampTypes.TemperatureRamp;
            // The grid gets a list holding only the temperature ramp description.
            m_OvenGcRampComponent.Initialize(page.Component, new List<GcRampDescription>{ovenRampDescription});
            m_Page.ShowHelp += Page_ShowHelp;
            // Called directly because CheckedChanged does not fire for the initial state.
            CoolantEnablePropertyStepCheckBox_CheckedChanged(this, new EventArgs());
        }

        private void Page_ShowHelp(object sender, HandledEventArgs e)	
        {
            HelpLauncher.ShowHelp(this, HelpLauncher.OvenMethodPageHelp);
        }

        private void CoolantEnablePropertyStepCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_StartCoolantAtPanel.Enabled = m_CoolantEnablePropertyStepCheckBox.Checked;
            m_CoolantTimeoutPanel.Enabled = m_CoolantEnablePropertyStepCheckBox.Checked;
            EditorPluginHelper.UpdateEditorScript(m_StartCoolantAtPropertyStepTextBox, m_CoolantEnablePropertyStepCheckBox.Checked);
            EditorPluginHelper.UpdateEditorScript(m_CoolantTimeoutPropertyStepTextBox, m_CoolantEnablePropertyStepCheckBox.Checked);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Null when Initialize never ran.
                if (m_Page != null)
                {
                    m_Page.ShowHelp -= Page_ShowHelp;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
