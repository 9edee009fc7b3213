/*
 * Lists diagnostic channels in a grid, one row per channel, with an enabled check box, a read-only
 * type and an editable name. UpdateDiagnosticChannelsView rebuilds the rows from an array.
 * UpdateDiagnosticChannelsParameters copies the enabled flags and names back into an array by row
 * index, so both calls need the same array in the same order. ValidateModule checks every row's
 * name and marks failing cells, and CellValidated reruns it and calls
 * OnRefreshModulesErrorRequest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RALVORA.Common.i18n;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.Schema.ConfigurationParameters;

namespace RALVORA.ConfigUI.ViewComponents
{
    internal partial class DiagnosticChannelsView : BaseView
    {
        public DiagnosticChannelsView()
        {
            InitializeComponent();
        }

        public void UpdateDiagnosticChannelsView(DiagnosticChannel[] diagnosticChannels)
        {
            // Rows are cleared first, so a null array leaves an empty grid rather than stale rows.
            m_DiagnosticChannelsDataGridView.Rows.Clear();
            if (diagnosticChannels != null)
            {
                foreach (DiagnosticChannel channel in diagnosticChannels)
                {
                    // Values follow the designer's column order: enabled, type, name.
                    m_DiagnosticChannelsDataGridView.Rows.Add(channel.Enabled, channel.Type.GetDisplayName(EnumResources.ResourceManager), channel.Name);
                }
            }
        }

        public void UpdateDiagnosticChannelsParameters(DiagnosticChannel[] diagnosticChannels)
        {
            if (diagnosticChannels != null)
            {
                // Row i maps to channel i. Array entries past the last row are left unchanged, and
                // extra rows are ignored.
                for (Int32 i = 0; i < diagnosticChannels.Length; i++)
                {
                    if (i < m_DiagnosticChannelsDataGridView.RowCount)
                    {
                        // These indices are looked up from the column objects rather than fixed,
                        // unlike the literal 2 used in ModuleNames and ValidateModule.
                        Int32 enabledColumnIndex = m_DiagnosticChannelsDataGridView.Columns.IndexOf(m_EnabledColumn);
                        Int32 nameColumnIndex = m_DiagnosticChannelsDataGridView.Columns.IndexOf(m_NameColumn);

                        // The cast holds for rows filled by Rows.Add above, which stored
                        // channel.Enabled as a Boolean.
                        diagnosticChannels[i].Enabled = (Boolean)m_DiagnosticChannelsDataGridView.Rows[i].Cells[enabledColumnIndex].Value;
                        diagnosticChannels[i].Name = m_DiagnosticChannelsDataGridView.Rows[i].Cells[nameColumnIndex].Value.ToString();
                    }
                }
            }
        }

        public override IEnumerable<String> ModuleNames
        {
            get
            {
                if (this.Enabled)
                {
                    var outputList = new List<string>();
                    for (Int32 i = 0; i < m_DiagnosticChannelsDataGridView.RowCount; i++)
                    {
                        // Column 2 is m_NameColumn because of the designer's AddRange order, and
                        // FormattedValue gives the displayed text. Changing that order changes
                        // which column is read here and in ValidateModule.
                        outputList.Add(m_DiagnosticChannelsDataGridView[2, i].FormattedValue.ToString());
                    }

                    return outputList;
                }
                else
                {
                    return new List<string>();
                }
            }
        }

        public override Dictionary<Control, string> ValidateModule()
        {

            Dictionary<Control, string> outputDictionary = new Dictionary<Control, string>();

            string nameValidationError = string.Empty;

            if (this.Enabled)
            {
                for (Int32 i = 0; i < m_DiagnosticChannelsDataGridView.RowCount; i++)
                {
                    var error = OnModuleNameValidationRequest(m_DiagnosticChannelsDataGridView[2, i].FormattedValue.ToString());
                    // Each name cell's ErrorText is reset on every pass, so a corrected name loses
                    // its old error mark.
                    m_DiagnosticChannelsDataGridView[2, i].ErrorText = error;
                    // Only the last failing row's message is kept: with errors in rows 0 and 2,
                    // the grid's entry carries row 2's text.
                    if (!string.IsNullOrEmpty(error))
                    {
                        nameValidationError = error;
                    }
                }
            }
            // The whole grid is a single key, with an empty string when all names pass or the view
            // is disabled.
            outputDictionary.Add(m_DiagnosticChannelsDataGridView, nameValidationError);

            return outputDictionary;
        }

        private void DiagnosticChannelsDataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // The call matters for its side effect of updating each name cell's ErrorText; the
            // returned dictionary is discarded.
            ValidateModule();
            OnRefreshModulesErrorRequest();
        }
    }
}
