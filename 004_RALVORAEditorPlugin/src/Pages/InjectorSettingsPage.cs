/*
 * Injector settings page. The constructor builds the layout and shows the injector type's
 * localized display name. Initialize must run next: it stores the page, hooks its help request and
 * syncs the temperature panel with the enable check box. The check box handler enables the
 * temperature panel only while checked and passes that state, with the temperature text box, to
 * EditorPluginHelper.UpdateEditorScript.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common;
using RALVORA.Common.Schema.ConfigurationParameters;

namespace RALVORA.EditorPlugin.Pages
{
    public partial class InjectorSettingsPage : UserControl, IInitPage
    {
        private IPage m_Page;

        public InjectorSettingsPage(InjectorType injectorType)
        {
            InitializeComponent();

            m_InjectorTypeLabel.Text = injectorType.GetDisplayName(Common.i18n.EnumResources.ResourceManager);
        }

        public void Initialize(IPage page, IEditMethod editMethod)
        {
            m_Page = page;
            m_Page.ShowHelp += Page_ShowHelp;
            // CheckedChanged fires only on a change, so the handler is called once by hand to make
            // the panel match the loaded check state.
            EnableTemperaturePropertyStepCheckBox_CheckedChanged(this, new EventArgs());
        }

        private void Page_ShowHelp(object sender, HandledEventArgs e)	
        {
            HelpLauncher.ShowHelp(this, HelpLauncher.InjectorMethodPageHelp);
        }

        private void EnableTemperaturePropertyStepCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_TemperaturePanel.Enabled = m_EnableTemperaturePropertyStepCheckBox.Checked;
            EditorPluginHelper.UpdateEditorScript(m_TemperaturePropertyStepTextBox, m_EnableTemperaturePropertyStepCheckBox.Checked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // m_Page stays null if Initialize was never called, so there is nothing to unhook.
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
