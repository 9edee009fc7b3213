/*
 * Shows, through UpdateMiscellaneousView, whether external events are present, and enables the
 * view only when the miscellaneous section is marked as configured.
 */
using System.Windows.Forms;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;

// ReSharper disable LocalizableElement
namespace RALVORA.ConfigUI.ViewComponents
{
    internal partial class MiscellaneousView : BaseView
    {
        public MiscellaneousView()
        {
            InitializeComponent();
        }

        public void UpdateMiscellaneousView(ConfigurationDriverMiscellaneous miscellaneous)
        {
            Enabled = miscellaneous.Configured;
            m_MiscellaneousExternalEventsLabel.Text = miscellaneous.ExternalEvents.ToPresentNotPresent();
        }
    }
}
// ReSharper restore LocalizableElement
