/*
 * Shows the autosampler type and an editable name, and joins the form-wide name checks through
 * BaseView. The type decides whether the view is enabled. A disabled view neither offers its name
 * for uniqueness checks nor reports a name error. The name is checked when its text box validates
 * and is copied back by UpdateAutosamplerParameter.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;

namespace RALVORA.ConfigUI.ViewComponents
{
	internal class AutosamplerView : BaseView
	{
		#region Fields

		private IContainer components;
		private Label m_AutoSamplerTypeLabel;
		private Label label1;
		private TextBox m_AutosamplerNameTextBox;
		private Label label;

		#endregion

		#region Constructors

		public AutosamplerView()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Methods

	    /// <summary>
	    /// Returning no name when disabled keeps an unused autosampler's name from clashing with
	    /// other modules.
	    /// </summary>
	    public override IEnumerable<string> ModuleNames
	    {
	        get
	        {
                if (Enabled)
                {
			        return new List<string> { m_AutosamplerNameTextBox.Text };
                }
                else
                {
                    return new List<string>();
                }
	        }
	    }

        /// <summary>
        /// Always returns one entry for the text box, empty when disabled, so the form clears any
        /// icon left from an earlier check.
        /// </summary>
        public override Dictionary<Control, string> ValidateModule()
        {
            var errorStrings = new Dictionary<Control, string>();

            var nameValidationError = string.Empty;

            if (Enabled)
            {
                nameValidationError = OnModuleNameValidationRequest(m_AutosamplerNameTextBox.Text);
            }

            errorStrings.Add(m_AutosamplerNameTextBox, nameValidationError);

            return errorStrings;
        }

        public void UpdateAutosamplerView(ConfigurationDriverAutosampler autosampler)
        {
            m_AutosamplerNameTextBox.Text = autosampler.Name;
            m_AutoSamplerTypeLabel.Text = autosampler.AutosamplerType.GetDisplayName(EnumResources.ResourceManager);
            // The name is editable for every autosampler type except None.
            Enabled = autosampler.AutosamplerType != AutosamplerType.None;
        }

        public void UpdateAutosamplerParameter(ConfigurationDriverAutosampler autosampler)
        {
            // The name is copied even when the view is disabled.
            autosampler.Name = m_AutosamplerNameTextBox.Text;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The local result is discarded. The refresh request makes the form revalidate every view,
        /// which also updates duplicate errors shown on other tabs.
        /// </summary>
        private void AutosamplerNameTextBox_Validating(object sender, CancelEventArgs e)
		{
            ValidateModule();
            OnRefreshModulesErrorRequest();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutosamplerView));
            this.m_AutoSamplerTypeLabel = new Label();
            this.label1 = new Label();
            this.m_AutosamplerNameTextBox = new TextBox();
            this.label = new Label();
            this.SuspendLayout();
            resources.ApplyResources(this.m_AutoSamplerTypeLabel, "m_AutoSamplerTypeLabel");
            this.m_AutoSamplerTypeLabel.Name = "m_AutoSamplerTypeLabel";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.m_AutosamplerNameTextBox, "m_AutosamplerNameTextBox");
            this.m_AutosamplerNameTextBox.Name = "m_AutosamplerNameTextBox";
            this.m_AutosamplerNameTextBox.Validating += new CancelEventHandler(this.AutosamplerNameTextBox_Validating);
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_AutoSamplerTypeLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_AutosamplerNameTextBox);
            this.Controls.Add(this.label);
            this.Name = "AutosamplerView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	    #endregion
    }
}
