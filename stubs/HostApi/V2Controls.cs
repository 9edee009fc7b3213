// Stand-in for the host's method editor controls (Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components): the WinForms controls bound by SymbolPath, the time table grid, the data acquisition and injector components.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components;
using Dionex.Chromeleon.DDK.V2.SharedComponents.AdvancedControls;
using Dionex.Chromeleon.DDK.V2.Symbols.Client;
using HostApi;

namespace Dionex.Chromeleon.DDK.V2.SharedComponents.AdvancedControls
{
    public static partial class AdvancedControlsHelper
    {
        /// <summary>
        /// A number as the user reads it: the format in the current culture, e.g. ("F3", 999.99)
        /// gives "999.990".
        /// </summary>
        public static string ConvertToString(string format, double value)
        {
            return value.ToString(format, CultureInfo.CurrentCulture);
        }
    }
}

namespace Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components
{
    /// <summary>
    /// Edits the initial value of the property at SymbolPath (a step of the Equilibration stage);
    /// empty text leaves it out of the method.
    /// </summary>
    public partial class PropertyStepTextBox : TextBox, ISupportEditorComponent, IEditControl
    {
        private readonly PropertyStepBinding m_Binding = new PropertyStepBinding();
        private readonly ErrorProvider m_ErrorProvider = new ErrorProvider();

        public string SymbolPath { get; set; }

        public IEditorComponent EditorComponent
        {
            get { return m_Binding.Component; }
        }

        void IEditControl.Bind(EditComponent pageComponent)
        {
            Enabled = m_Binding.Bind(pageComponent, SymbolPath) && Enabled;
        }

        void IEditControl.Load()
        {
            Text = m_Binding.Value ?? string.Empty;
        }

        /// <summary>
        /// Writes the whole text as the step's value when the field is left; a value the property
        /// refuses is shown as an error, is not written and keeps the focus in the field.
        /// </summary>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            if (m_Binding.Component != null)
            {
                string error = m_Binding.Write(Text.Trim());
                m_ErrorProvider.SetError(this, error);
                e.Cancel = error.Length > 0;
            }
            base.OnValidating(e);
        }
    }

    /// <summary>
    /// Chooses the initial value of the property at SymbolPath among its named (or legal) values,
    /// in the order the property gives them.
    /// </summary>
    public partial class PropertyStepComboBox : ComboBox, ISupportEditorComponent, IEditControl
    {
        private readonly PropertyStepBinding m_Binding = new PropertyStepBinding();
        private bool m_Loading;

        public string SymbolPath { get; set; }

        public IEditorComponent EditorComponent
        {
            get { return m_Binding.Component; }
        }

        void IEditControl.Bind(EditComponent pageComponent)
        {
            Enabled = m_Binding.Bind(pageComponent, SymbolPath) && Enabled;
            if (m_Binding.Component != null)
            {
                Items.Clear();
                Items.AddRange(m_Binding.ValueNames.ToArray());
            }
        }

        void IEditControl.Load()
        {
            string value = m_Binding.Value;
            m_Loading = true;
            SelectedIndex = value == null ? -1 : Items.Cast<string>().ToList().FindIndex(x => string.Equals(x, value, StringComparison.OrdinalIgnoreCase));
            m_Loading = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!m_Loading && m_Binding.Component != null && SelectedIndex >= 0)
            {
                m_Binding.Write((string)SelectedItem);
            }
            base.OnSelectedIndexChanged(e);
        }
    }

    /// <summary>
    /// Switches the initial value of the Off/On property at SymbolPath.
    /// </summary>
    public partial class PropertyStepCheckBox : CheckBox, ISupportEditorComponent, IEditControl
    {
        private readonly PropertyStepBinding m_Binding = new PropertyStepBinding();
        private bool m_Loading;

        public string SymbolPath { get; set; }

        public IEditorComponent EditorComponent
        {
            get { return m_Binding.Component; }
        }

        void IEditControl.Bind(EditComponent pageComponent)
        {
            Enabled = m_Binding.Bind(pageComponent, SymbolPath) && Enabled;
        }

        void IEditControl.Load()
        {
            string value = m_Binding.Value;
            m_Loading = true;
            Checked = value != null && m_Binding.IntType.Parse(value) == 1;
            m_Loading = false;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (!m_Loading && m_Binding.Component != null)
            {
                m_Binding.Write(m_Binding.IntType.Format(Checked ? 1 : 0));
            }
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>
    /// Shows the range of the property at SymbolPath, e.g. "[0...450 °C]"; nothing for a property
    /// with named values only.
    /// </summary>
    public partial class PropertyRangeLabel : Label, IEditControl
    {
        public string SymbolPath { get; set; }

        void IEditControl.Bind(EditComponent pageComponent)
        {
            var property = string.IsNullOrEmpty(SymbolPath) ? null : pageComponent.Symbol.Child(SymbolPath) as V2Property;
            var intType = property != null && property.HostProperty is HostIntProperty ? (HostTypeInt)((HostIntProperty)property.HostProperty).DataType : null;
            var doubleType = property != null && property.HostProperty is HostDoubleProperty ? (HostTypeDouble)((HostDoubleProperty)property.HostProperty).DataType : null;
            if (intType != null && !intType.NamedValuesOnly && intType.LegalValues == null)
            {
                Text = string.Format(CultureInfo.CurrentCulture, "[{0}...{1} {2}]", intType.Minimum, intType.Maximum, intType.Unit).Replace(" ]", "]");
            }
            else if (doubleType != null && !doubleType.NamedValuesOnly && doubleType.LegalValues == null)
            {
                string format = "F" + doubleType.Digits.ToString(CultureInfo.InvariantCulture);
                Text = string.Format(CultureInfo.CurrentCulture, "[{0}...{1} {2}]", AdvancedControlsHelper.ConvertToString(format, doubleType.Minimum), AdvancedControlsHelper.ConvertToString(format, doubleType.Maximum), doubleType.Unit).Replace(" ]", "]");
            }
            else
            {
                Text = string.Empty;
            }
        }

        void IEditControl.Load()
        {
        }
    }

    /// <summary>
    /// A line across the control, after its text if it has one.
    /// </summary>
    public partial class SeparatorLine : Control
    {
        public SeparatorLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            LineColor = SystemColors.ControlDark;
        }

        public Color LineColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 0;
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, (Height - Font.Height) / 2), ForeColor);
                x = TextRenderer.MeasureText(e.Graphics, Text, Font).Width + 2;
            }
            using (var pen = new Pen(LineColor))
            {
                e.Graphics.DrawLine(pen, x, Height / 2, Width, Height / 2);
            }
        }
    }

    /// <summary>
    /// A column of a time table: a property set, or a command run, at the row's time.
    /// </summary>
    public partial class TimeGridColumnInfo
    {
        public IProperty Property { get; set; }
        public ICommand Command { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// A time table: one column per property or command, one row per time. The first row holds
    /// the initial values (steps of the Equilibration stage, before the injection); each further
    /// row a time in minutes from the injection (steps of the Run stage). A command cell is a
    /// check box.
    /// </summary>
    public partial class TimeGridControl : UserControl
    {
        private readonly DataGridView m_Grid = new DataGridView();
        private DataGridViewRow m_InitialRow;
        private EditComponent m_Component;
        private bool m_Closing;

        public TimeGridControl()
        {
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.AllowUserToDeleteRows = false;
            m_Grid.RowHeadersWidth = 24;
            m_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_Grid.CellValueChanged += (sender, e) => WriteSteps();
            m_Grid.RowsRemoved += (sender, e) => WriteSteps();
            m_Grid.CurrentCellDirtyStateChanged += (sender, e) =>
            {
                if (!(m_Grid.CurrentCell is DataGridViewTextBoxCell))
                {
                    m_Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            m_Grid.SelectionChanged += (sender, e) => OnSelectionChanged(e);
            m_Grid.Leave += (sender, e) => m_Grid.EndEdit();
            Controls.Add(m_Grid);
        }

        public event EventHandler SelectionChanged;

        /// <summary>
        /// A row is current, and it is not the initial row.
        /// </summary>
        public bool CanInsertRowAtSelection
        {
            get { return m_Grid.CurrentRow != null && m_Grid.CurrentRow != m_InitialRow; }
        }

        public bool CanRemoveSelectedRows
        {
            get { return SelectedRows.Any(); }
        }

        /// <summary>
        /// The rows of the selected cells but the initial row.
        /// </summary>
        private IEnumerable<DataGridViewRow> SelectedRows
        {
            get { return m_Grid.SelectedCells.Cast<DataGridViewCell>().Select(x => x.OwningRow).Where(x => x != m_InitialRow).Distinct().ToList(); }
        }

        /// <summary>
        /// Sets up the columns and the initial row; the table writes its steps through its own
        /// component below the page's.
        /// </summary>
        public void Init(IEditorComponent component, IList<TimeGridColumnInfo> columns)
        {
            var pageComponent = (EditComponent)component;
            m_Component = new EditComponent(pageComponent, pageComponent.Symbol, pageComponent.Method, pageComponent.SystemComponent);
            m_Grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Time (min)" });
            foreach (TimeGridColumnInfo info in columns)
            {
                DataGridViewColumn column;
                var property = info.Property as V2Property;
                List<string> names = property != null ? PropertyStepBinding.NamesOf(property) : null;
                if (info.Command != null)
                {
                    column = new DataGridViewCheckBoxColumn();
                }
                else if (names != null && names.Count > 0)
                {
                    var comboBoxColumn = new DataGridViewComboBoxColumn();
                    comboBoxColumn.Items.Add(string.Empty);
                    comboBoxColumn.Items.AddRange(names.ToArray());
                    column = comboBoxColumn;
                }
                else
                {
                    column = new DataGridViewTextBoxColumn();
                }
                column.HeaderText = info.DisplayName;
                column.Tag = info;
                m_Grid.Columns.Add(column);
            }
            m_InitialRow = m_Grid.Rows[m_Grid.Rows.Add("Initial")];
            m_InitialRow.Cells[0].ReadOnly = true;
        }

        /// <summary>
        /// A row at the end, at the time of the last row (0 after the initial row).
        /// </summary>
        public void AddRow()
        {
            DataGridViewRow last = m_Grid.Rows[m_Grid.Rows.Count - 1];
            int index = m_Grid.Rows.Add(last == m_InitialRow ? AdvancedControlsHelper.ConvertToString("F3", 0) : last.Cells[0].Value);
            m_Grid.CurrentCell = m_Grid.Rows[index].Cells[0];
        }

        /// <summary>
        /// A row before the current one, at its time.
        /// </summary>
        public void InsertRowAtSelection()
        {
            int index = m_Grid.CurrentRow.Index;
            m_Grid.Rows.Insert(index, m_Grid.Rows[index].Cells[0].Value);
            m_Grid.CurrentCell = m_Grid.Rows[index].Cells[0];
        }

        public void RemoveSelectedRows()
        {
            foreach (DataGridViewRow row in SelectedRows)
            {
                m_Grid.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Orders the rows by time after the initial row; rows without a valid time go last.
        /// </summary>
        public void Sort()
        {
            m_Grid.EndEdit();
            m_Grid.Sort(new RowTimeComparer(this));
        }

        /// <summary>
        /// The rows the grid drops while it is disposed are not taken out of the method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_Closing = true;
            base.Dispose(disposing);
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            var handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The time of a row, -1 for the initial row, null when not a time.
        /// </summary>
        private double? TimeOf(DataGridViewRow row)
        {
            double time;
            if (row == m_InitialRow)
            {
                return -1;
            }
            return double.TryParse(Convert.ToString(row.Cells[0].Value, CultureInfo.CurrentCulture), NumberStyles.Float, CultureInfo.CurrentCulture, out time) && time >= 0 ? time : (double?)null;
        }

        /// <summary>
        /// Writes the table anew into the method; a time or value refused is marked on its cell and
        /// left out.
        /// </summary>
        private void WriteSteps()
        {
            if (m_Component == null || m_InitialRow == null || m_Closing)
            {
                return;
            }
            m_Component.Method.RemoveStepsOf(m_Component);
            foreach (DataGridViewRow row in m_Grid.Rows)
            {
                double? time = TimeOf(row);
                SeparationMethodStage stage = row == m_InitialRow ? SeparationMethodStage.Equilibration : SeparationMethodStage.Run;
                row.Cells[0].ErrorText = time.HasValue ? string.Empty : "not a time";
                for (int i = 1; i < row.Cells.Count && time.HasValue; i++)
                {
                    var info = (TimeGridColumnInfo)m_Grid.Columns[i].Tag;
                    string value = Convert.ToString(row.Cells[i].Value, CultureInfo.InvariantCulture).Trim();
                    row.Cells[i].ErrorText = string.Empty;
                    if (info.Command != null && value == bool.TrueString)
                    {
                        m_Component.Method.AddStep(stage, Math.Max(0, time.Value), new EditCommandStep(info.Command, m_Component));
                    }
                    else if (info.Property != null && value.Length > 0)
                    {
                        row.Cells[i].ErrorText = PropertyStepBinding.Check((V2Property)info.Property, value);
                        if (row.Cells[i].ErrorText.Length == 0)
                        {
                            m_Component.Method.AddStep(stage, Math.Max(0, time.Value), new EditPropertyStep(info.Property, m_Component) { Value = value });
                        }
                    }
                }
            }
        }

        private class RowTimeComparer : System.Collections.IComparer
        {
            private readonly TimeGridControl m_Control;

            public RowTimeComparer(TimeGridControl control)
            {
                m_Control = control;
            }

            public int Compare(object x, object y)
            {
                return (m_Control.TimeOf((DataGridViewRow)x) ?? double.MaxValue).CompareTo(m_Control.TimeOf((DataGridViewRow)y) ?? double.MaxValue);
            }
        }
    }

    /// <summary>
    /// Edits when a channel acquires data: with the check box on, AcqOn at the on time and AcqOff
    /// at the off time (minutes from the injection, in the Run stage).
    /// </summary>
    public partial class DataAcquisitionComponent
    {
        private readonly EditComponent m_Component;
        private readonly ISymbol m_AcqOnCommand;
        private readonly ISymbol m_AcqOffCommand;
        private readonly TextBox m_OnTime;
        private readonly TextBox m_OffTime;
        private readonly CheckBox m_Enabled;

        public DataAcquisitionComponent(IEditorComponent component, IChannelDescription channel, TextBox onTime, TextBox offTime, CheckBox enabled)
        {
            var pageComponent = (EditComponent)component;
            m_Component = new EditComponent(pageComponent, ((EditChannelDescription)channel).Channel, pageComponent.Method, pageComponent.SystemComponent);
            m_AcqOnCommand = ((EditChannelDescription)channel).Channel.Child("AcqOn");
            m_AcqOffCommand = ((EditChannelDescription)channel).Channel.Child("AcqOff");
            m_OnTime = onTime;
            m_OffTime = offTime;
            m_Enabled = enabled;
            m_OnTime.Text = AdvancedControlsHelper.ConvertToString("F3", 0);
            m_OnTime.TextChanged += (sender, e) => WriteSteps();
            m_OffTime.TextChanged += (sender, e) => WriteSteps();
            m_Enabled.CheckedChanged += (sender, e) => WriteSteps();
        }

        private void WriteSteps()
        {
            m_Component.Method.RemoveStepsOf(m_Component);
            double time;
            if (m_Enabled.Checked && double.TryParse(m_OnTime.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out time))
            {
                m_Component.Method.AddStep(SeparationMethodStage.Run, time, new EditCommandStep(m_AcqOnCommand, m_Component));
            }
            if (m_Enabled.Checked && double.TryParse(m_OffTime.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out time))
            {
                m_Component.Method.AddStep(SeparationMethodStage.Run, time, new EditCommandStep(m_AcqOffCommand, m_Component));
            }
        }
    }

    public partial class DeviceSelectionChangeArgs : EventArgs
    {
    }

    /// <summary>
    /// Whether a device is the one that injects.
    /// </summary>
    public partial class InjectorDeviceSelection
    {
        public bool Selected { get; set; }

        public event EventHandler<DeviceSelectionChangeArgs> OnApplyDeviceSelection;

        public void ApplyDeviceSelection()
        {
            var handler = OnApplyDeviceSelection;
            if (handler != null)
            {
                handler(this, new DeviceSelectionChangeArgs());
            }
        }
    }

    /// <summary>
    /// Makes a device a candidate injector of the system. When the model is bound to a method the
    /// host selects the device if it has an Inject command, and the Inject is then a step of the
    /// SampleHeader stage, owned by the model's component.
    /// </summary>
    public partial class BasicInjectorComponent
    {
        private readonly IDeviceModel m_DeviceModel;
        private readonly ISymbol m_Symbol;

        public BasicInjectorComponent(IDeviceModel deviceModel, ISymbol symbol)
        {
            m_DeviceModel = deviceModel;
            m_Symbol = symbol;
            InjectorDevice = new InjectorDeviceSelection();
            ((EditDeviceModel)deviceModel).InjectorComponents.Add(this);
        }

        public InjectorDeviceSelection InjectorDevice { get; private set; }

        public void ApplyDeviceSelection()
        {
            ISymbol inject = m_Symbol.Child("Inject");
            InjectorDevice.Selected = inject is ICommand;
            if (InjectorDevice.Selected)
            {
                var modelComponent = (EditComponent)m_DeviceModel.Component;
                modelComponent.Method.AddStep(SeparationMethodStage.SampleHeader, 0, new EditCommandStep(inject, new EditComponent(modelComponent, m_Symbol, modelComponent.Method, modelComponent.SystemComponent)));
            }
            InjectorDevice.ApplyDeviceSelection();
        }
    }
}

namespace HostApi
{
    /// <summary>
    /// What a control bound by SymbolPath shares: its property, its component (below the page's)
    /// and its one step in the Equilibration stage.
    /// </summary>
    internal class PropertyStepBinding
    {
        public V2Property Property { get; private set; }
        public EditComponent Component { get; private set; }

        /// <summary>
        /// The value of the step, or null when there is none.
        /// </summary>
        public string Value
        {
            get
            {
                var step = Component != null ? Step : null;
                return step != null ? step.Value : null;
            }
        }

        public HostTypeInt IntType
        {
            get { return (HostTypeInt)((HostIntProperty)Property.HostProperty).DataType; }
        }

        public IEnumerable<string> ValueNames
        {
            get { return NamesOf(Property); }
        }

        private EditPropertyStep Step
        {
            get { return Component.Method.StepsOf(Component).Select(x => x.Value).OfType<EditPropertyStep>().FirstOrDefault(); }
        }

        /// <summary>
        /// The named values of a property, else its legal values, as the user writes them.
        /// </summary>
        public static List<string> NamesOf(V2Property property)
        {
            var intProperty = property.HostProperty as HostIntProperty;
            if (intProperty != null)
            {
                var intType = (HostTypeInt)intProperty.DataType;
                return intType.NamedValues.Any() ? intType.NamedValues.Select(x => x.Name).ToList() : (intType.LegalValues ?? new int[0]).Select(intType.Format).ToList();
            }
            var doubleProperty = property.HostProperty as HostDoubleProperty;
            if (doubleProperty == null)
            {
                return new List<string>();
            }
            var type = (HostTypeDouble)doubleProperty.DataType;
            return type.NamedValues.Any() ? type.NamedValues.Select(x => x.Name).ToList() : (type.LegalValues ?? new double[0]).Select(type.Format).ToList();
        }

        /// <summary>
        /// Why the property refuses the value, or empty.
        /// </summary>
        public static string Check(V2Property property, string value)
        {
            try
            {
                property.HostProperty.CreateValue(value);
                return string.Empty;
            }
            catch (ArgumentException exception)
            {
                return exception.Message;
            }
        }

        /// <summary>
        /// False when there is no property at the path (the control then edits nothing).
        /// </summary>
        public bool Bind(EditComponent pageComponent, string symbolPath)
        {
            Property = string.IsNullOrEmpty(symbolPath) ? null : pageComponent.Symbol.Child(symbolPath) as V2Property;
            Component = Property != null ? new EditComponent(pageComponent, Property, pageComponent.Method, pageComponent.SystemComponent) : null;
            return Component != null;
        }

        /// <summary>
        /// Writes the value into the step (empty takes the step out); returns why the property
        /// refuses it (then nothing is written), or empty.
        /// </summary>
        public string Write(string value)
        {
            EditPropertyStep step = Step;
            if (value.Length == 0)
            {
                Component.Method.RemoveStepsOf(Component);
                return string.Empty;
            }
            string error = Check(Property, value);
            if (error.Length == 0 && step == null)
            {
                Component.Method.AddStep(SeparationMethodStage.Equilibration, 0, new EditPropertyStep(Property, Component) { Value = value });
            }
            else if (error.Length == 0)
            {
                step.Value = value;
            }
            return error;
        }
    }
}
