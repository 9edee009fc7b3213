/*
 * Modal dialog for editing a signal's unit text, a scale factor and an integer offset. The
 * constructor fills the controls through private setters, and the public getters read the controls
 * back once the dialog closes. Each change or validation of the factor checks whether its text has
 * more than three fractional digits and shows a warning through the error provider. OK asks for
 * confirmation when that warning is showing, then rounds the factor to three places before closing
 * with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using MELVIDOR.GC.UI;
using RALVORA.Common.i18n;
using RALVORA.ConfigUI.Events;

using Convert = System.Convert;

namespace RALVORA.ConfigUI.ViewComponents
{
  #region SignalSettingsView

  public class SignalSettingsView : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button m_CancelButton;
    private System.Windows.Forms.TextBox m_UnitTextBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label m_TCDNickelFilamentsLabel;
    private System.Windows.Forms.Label label90;
    private System.Windows.Forms.NumericUpDown m_OffsetNumericUpDown;
    private System.Windows.Forms.NumericUpDown m_FactorNumericUpDown;
    private System.Windows.Forms.ErrorProvider m_ErrorProvider;
    private System.Windows.Forms.Button m_OkButton;

    public SignalSettingsView(string unit, double factor, int offset)
    {
      InitializeComponent();
      // The limits are set before the values so that assigning Factor and Offset is checked
      // against these ranges; a factor outside ±99.999 or an offset outside ±99999999 makes the
      // NumericUpDown setter throw.
      m_FactorNumericUpDown.Minimum = -99.999M;
      m_FactorNumericUpDown.Maximum = 99.999M;
      m_OffsetNumericUpDown.Minimum = -99999999M;
      m_OffsetNumericUpDown.Maximum = 99999999M;
      this.Unit = unit;
      this.Factor = factor;
      this.Offset = offset;
      m_ErrorProvider.Icon = Resource.warning;
    }

    #region Properties
    public int Offset
    {
      // Convert.ToInt32 on a decimal rounds half to even rather than truncating, and the ±99999999
      // range always fits in an int.
      get { return Convert.ToInt32(m_OffsetNumericUpDown.Value); }
      private set { m_OffsetNumericUpDown.Value = Convert.ToDecimal(value); }
    }

    public double Factor
    {
      get { return Convert.ToDouble(m_FactorNumericUpDown.Value); }
      private set { m_FactorNumericUpDown.Value = Convert.ToDecimal(value); }
    }

    public string Unit
    {
      get { return m_UnitTextBox.Text; }
      private set { m_UnitTextBox.Text = value; }
    }

    #endregion

    #region Methods

    private void ValidateFactor()
    {
      // Formats with the current culture, so the separator may be '.' or ','. For example, 1.23456
      // gives fraction "23456", which is five digits and so sets the error; 1.5 passes.
      string factorText = string.Format(CultureInfo.CurrentCulture, "{0}", (decimal)Factor);
      string[] factorParts = factorText.Split('.', ',');
      if ((factorParts.Count() > 1 && factorParts.Last().Length > 3))
      {
        m_ErrorProvider.SetError(m_FactorNumericUpDown, i18n.NumberOfDigitsExceedLimit);       
      }
      else
      {
        // Clear removes every error on this provider, and the factor is the only control it marks.
        m_ErrorProvider.Clear();
      }
    }

    #endregion

    #region Event Handling

    private void FactorNumericUpDown_Validating(object sender, CancelEventArgs e)
    {
      ValidateFactor();
    }

    private void FactorNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      ValidateFactor();
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
      // A pending digit warning needs confirmation: OK rounds and closes, while Cancel keeps the
      // dialog open for editing.
      if (!string.IsNullOrEmpty(m_ErrorProvider.GetError(m_FactorNumericUpDown)))
      {
        var answer = RightToLeftAwareMessageBox.Show(this, i18n.NumberOfDigitsExceedLimit, i18n.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0);
        if (answer == DialogResult.OK)
        {
          CloseAndRoundFactor();
        }
      }
      else
      {
        CloseAndRoundFactor();
      }
    }

    private void CloseAndRoundFactor()
    {
      //we want to store the userinput to our 3 digit precision
      Factor = Math.Round(Factor, 3);

      DialogResult = System.Windows.Forms.DialogResult.OK;
      Close();
    }

    #endregion

    #region Designer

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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalSettingsView));
      this.m_CancelButton = new System.Windows.Forms.Button();
      this.m_UnitTextBox = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.m_TCDNickelFilamentsLabel = new System.Windows.Forms.Label();
      this.label90 = new System.Windows.Forms.Label();
      this.m_OffsetNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.m_FactorNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.m_ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.m_OkButton = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.m_OffsetNumericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_FactorNumericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // m_CancelButton
      // 
      this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.m_CancelButton, "m_CancelButton");
      this.m_CancelButton.Name = "m_CancelButton";
      this.m_CancelButton.UseVisualStyleBackColor = true;
      // 
      // m_UnitTextBox
      // 
      resources.ApplyResources(this.m_UnitTextBox, "m_UnitTextBox");
      this.m_UnitTextBox.Name = "m_UnitTextBox";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // m_TCDNickelFilamentsLabel
      // 
      resources.ApplyResources(this.m_TCDNickelFilamentsLabel, "m_TCDNickelFilamentsLabel");
      this.m_TCDNickelFilamentsLabel.Name = "m_TCDNickelFilamentsLabel";
      // 
      // label90
      // 
      resources.ApplyResources(this.label90, "label90");
      this.label90.Name = "label90";
      // 
      // m_OffsetNumericUpDown
      // 
      resources.ApplyResources(this.m_OffsetNumericUpDown, "m_OffsetNumericUpDown");
      this.m_OffsetNumericUpDown.Name = "m_OffsetNumericUpDown";
      // 
      // m_FactorNumericUpDown
      // 
      this.m_FactorNumericUpDown.DecimalPlaces = 3;
      resources.ApplyResources(this.m_FactorNumericUpDown, "m_FactorNumericUpDown");
      this.m_FactorNumericUpDown.Name = "m_FactorNumericUpDown";
      this.m_FactorNumericUpDown.ValueChanged += new System.EventHandler(this.FactorNumericUpDown_ValueChanged);
      this.m_FactorNumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.FactorNumericUpDown_Validating);
      // 
      // m_ErrorProvider
      // 
      this.m_ErrorProvider.ContainerControl = this;
      // 
      // m_OkButton
      // 
      resources.ApplyResources(this.m_OkButton, "m_OkButton");
      this.m_OkButton.Name = "m_OkButton";
      this.m_OkButton.UseVisualStyleBackColor = true;
      this.m_OkButton.Click += new System.EventHandler(this.OkButton_Click);
      // 
      // SignalSettingsView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_OkButton);
      this.Controls.Add(this.m_CancelButton);
      this.Controls.Add(this.m_UnitTextBox);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.m_TCDNickelFilamentsLabel);
      this.Controls.Add(this.label90);
      this.Controls.Add(this.m_OffsetNumericUpDown);
      this.Controls.Add(this.m_FactorNumericUpDown);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SignalSettingsView";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      ((System.ComponentModel.ISupportInitialize)(this.m_OffsetNumericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_FactorNumericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }

  #endregion

}
