namespace RALVORA.EditorPlugin.Pages
{
    partial class ExternalEventsSettingsPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalEventsSettingsPage));
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_TimeGridControl = new Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.TimeGridControl();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_AddButton = new System.Windows.Forms.Button();
            this.m_InsertButton = new System.Windows.Forms.Button();
            this.m_RemoveButton = new System.Windows.Forms.Button();
            this.m_SortButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.m_TimeGridControl, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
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
            this.m_AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // m_InsertButton
            // 
            resources.ApplyResources(this.m_InsertButton, "m_InsertButton");
            this.m_InsertButton.Name = "m_InsertButton";
            this.m_InsertButton.UseVisualStyleBackColor = true;
            this.m_InsertButton.Click += new System.EventHandler(this.InsertButton_Click);
            // 
            // m_RemoveButton
            // 
            resources.ApplyResources(this.m_RemoveButton, "m_RemoveButton");
            this.m_RemoveButton.Name = "m_RemoveButton";
            this.m_RemoveButton.UseVisualStyleBackColor = true;
            this.m_RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // m_SortButton
            // 
            resources.ApplyResources(this.m_SortButton, "m_SortButton");
            this.m_SortButton.Name = "m_SortButton";
            this.m_SortButton.UseVisualStyleBackColor = true;
            this.m_SortButton.Click += new System.EventHandler(this.SortButton_Click);
            // 
            // ExternalEventsSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "ExternalEventsSettingsPage";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components.TimeGridControl m_TimeGridControl;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button m_AddButton;
        private System.Windows.Forms.Button m_InsertButton;
        private System.Windows.Forms.Button m_RemoveButton;
        private System.Windows.Forms.Button m_SortButton;
    }
}
