namespace RALVORA.EditorPlugin.Pages {
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;

  using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
  using Dionex.Chromeleon.DDK.V2.Symbols.Client;

  using RALVORA.Common;

  /// <summary>Instrument component page for column settings.</summary>
  public partial class ColumnSettingsPage: UserControl, IInitPage {
    #region Private Member Variables
    IPage m_Page;
    IEditMethod m_EditMethod;
    #endregion

    #region Public Methods
    /// <summary>Default constructor.</summary>
    public ColumnSettingsPage() {
      InitializeComponent();
    }

    /// <summary>Initializes the page (IInitPage).</summary>
    public void Initialize(IPage page, IEditMethod editMethod) {
      m_Page = page;
      m_EditMethod = editMethod;

      m_Page.ShowHelp += Page_ShowHelp;
      m_Page.Component.PageEnterEvent += Component_PageEnterEvent;

      m_ValidateColumnConfigurationCheckBox.Checked = true;
      // The handler is called directly so the panels and the script follow the box even if Checked
      // was already true.
      ValidateColumnConfigurationCheckBox_CheckedChanged(this, new EventArgs());
    }
    #endregion
    #region Private Methods
    /// <summary>Shows the help topic of this page.</summary>
    private void Page_ShowHelp(object sender, HandledEventArgs e) {
      HelpLauncher.ShowHelp(this, HelpLauncher.ColumnMethodPageHelp);
    }

    /// <summary>This method handles the page enter event. If at least one of the column properties exists in the edit method, the validation is turned on, otherwise it is turned off.</summary>
    private void Component_PageEnterEvent(object sender, PageEnterArgs e) {
      // These child names match the SymbolPath values given to the text boxes and range labels, so
      // renaming one side means renaming both.
      ISymbol lengthSymbol = m_Page.Component.Symbol.Child("Length");
      ISymbol diameterSymbol = m_Page.Component.Symbol.Child("InsideDiameter");
      // Validation is on when either Length or InsideDiameter has a step at the Equilibration
      // stage of the method, and off only when both are absent.
      bool enableCheckBox = EditorPluginHelper.GetSymbolStepAtStage(lengthSymbol, SeparationMethodStage.Equilibration, m_EditMethod) != null || EditorPluginHelper.GetSymbolStepAtStage(diameterSymbol, SeparationMethodStage.Equilibration, m_EditMethod) != null;

      // CheckedChanged fires only when the value actually changes, so the handler is called
      // explicitly below to keep the panels and the script in step with an unchanged value.
      m_ValidateColumnConfigurationCheckBox.Checked = enableCheckBox;
      ValidateColumnConfigurationCheckBox_CheckedChanged(this, new EventArgs());
    }

    /// <summary>This method enables or disables the length and inside diameter configuration controls.</summary>
    private void ValidateColumnConfigurationCheckBox_CheckedChanged(object sender, EventArgs e) {
      bool enable = m_ValidateColumnConfigurationCheckBox.Checked;

      // enable or disable the controls
      m_LengthPanel.Enabled = enable;
      m_InsideDiameterPanel.Enabled = enable;

      // Both boxes get the same flag, so the two values always enter or leave the script together.
      EditorPluginHelper.UpdateEditorScript(m_LengthPropertyStepTextBox, enable);
      EditorPluginHelper.UpdateEditorScript(m_InsideDiameterPropertyStepTextBox, enable);
    }
    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        // Handlers are removed here so the page and component no longer reference this control
        // once it is disposed.
        m_Page.Component.PageEnterEvent -= Component_PageEnterEvent;
        m_Page.ShowHelp -= Page_ShowHelp;

        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
