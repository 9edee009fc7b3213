namespace RALVORA.ConfigUI.ViewComponents
{
    partial class MiscellaneousView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiscellaneousView));
            this.m_MiscellaneousExternalEventsLabel = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_MiscellaneousExternalEventsLabel
            // 
            resources.ApplyResources(this.m_MiscellaneousExternalEventsLabel, "m_MiscellaneousExternalEventsLabel");
            this.m_MiscellaneousExternalEventsLabel.Name = "m_MiscellaneousExternalEventsLabel";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // MiscellaneousView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_MiscellaneousExternalEventsLabel);
            this.Controls.Add(this.label30);
            this.Name = "MiscellaneousView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_MiscellaneousExternalEventsLabel;
        private System.Windows.Forms.Label label30;
    }
}
