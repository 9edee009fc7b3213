using RALVORA.Common.i18n;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.Schema.ConfigurationParameters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RALVORA.ConfigUI.ViewComponents
{
    internal partial class DiagnosticChannelsView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticChannelsView));
            this.m_DiagnosticChannelsDataGridView = new System.Windows.Forms.DataGridView();
            this.m_EnabledColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.m_TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_DiagnosticChannelsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_DiagnosticChannelsDataGridView
            // 
            this.m_DiagnosticChannelsDataGridView.AllowUserToAddRows = false;
            this.m_DiagnosticChannelsDataGridView.AllowUserToDeleteRows = false;
            this.m_DiagnosticChannelsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_DiagnosticChannelsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_EnabledColumn,
            this.m_TypeColumn,
            this.m_NameColumn});
            resources.ApplyResources(this.m_DiagnosticChannelsDataGridView, "m_DiagnosticChannelsDataGridView");
            this.m_DiagnosticChannelsDataGridView.Name = "m_DiagnosticChannelsDataGridView";
            this.m_DiagnosticChannelsDataGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.DiagnosticChannelsDataGridView_CellValidated);
            // 
            // m_EnabledColumn
            // 
            this.m_EnabledColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.m_EnabledColumn, "m_EnabledColumn");
            this.m_EnabledColumn.Name = "m_EnabledColumn";
            this.m_EnabledColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // m_TypeColumn
            // 
            this.m_TypeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.m_TypeColumn, "m_TypeColumn");
            this.m_TypeColumn.Name = "m_TypeColumn";
            this.m_TypeColumn.ReadOnly = true;
            this.m_TypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // m_NameColumn
            // 
            resources.ApplyResources(this.m_NameColumn, "m_NameColumn");
            this.m_NameColumn.Name = "m_NameColumn";
            this.m_NameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DiagnosticChannelsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_DiagnosticChannelsDataGridView);
            this.Name = "DiagnosticChannelsView";
            ((System.ComponentModel.ISupportInitialize)(this.m_DiagnosticChannelsDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView m_DiagnosticChannelsDataGridView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn m_EnabledColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_TypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_NameColumn;
    }
}
