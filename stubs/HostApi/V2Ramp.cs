// Stand-in for the host's GC ramp editor (Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents): the ramp descriptions and the ramp table component.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.Grid.GcRampGrid;
using Dionex.Chromeleon.DDK.V2.Symbols.Client;
using HostApi;

namespace Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.Grid.GcRampGrid
{
    /// <summary>
    /// How a ramped property is programmed: a constant value, a ramp, or the oven's temperature
    /// ramp.
    /// </summary>
    public enum RampTypes
    {
        Constant,
        Ramp,
        TemperatureRamp
    }

    /// <summary>
    /// A property that a GC ramp programs (its Nominal under a struct symbol) and the ways it may be
    /// programmed.
    /// </summary>
    public partial class GcRampDescription
    {
        private readonly List<KeyValuePair<RampTypes, string>> m_SupportedRampModes = new List<KeyValuePair<RampTypes, string>>();

        public GcRampDescription(ISymbol symbol, ISymbol alternativeSymbol, INumericProperty property)
        {
            Symbol = symbol;
            AlternativeSymbol = alternativeSymbol;
            Property = property;
        }

        public ISymbol Symbol { get; private set; }
        public ISymbol AlternativeSymbol { get; private set; }
        public INumericProperty Property { get; private set; }

        /// <summary>
        /// How a method made by the wizard programs the property.
        /// </summary>
        public RampTypes DefaultWizardRampType { get; set; }

        /// <summary>
        /// The ways offered, with their display names, in the order added.
        /// </summary>
        public IList<KeyValuePair<RampTypes, string>> SupportedRampModes
        {
            get { return m_SupportedRampModes; }
        }

        public void AddSupportedRampMode(RampTypes rampType, string displayName)
        {
            m_SupportedRampModes.Add(new KeyValuePair<RampTypes, string>(rampType, displayName));
        }

        /// <summary>
        /// The oven temperature of an instrument: its Temperature struct and Temperature.Nominal,
        /// programmed as a temperature ramp.
        /// </summary>
        public static GcRampDescription CreateDefaultTemperatureRampDescription(ISymbol instrument)
        {
            var description = new GcRampDescription(instrument.Child("Temperature"), null, instrument.Child("Temperature.Nominal") as INumericProperty);
            description.AddSupportedRampMode(RampTypes.TemperatureRamp, "Temperature ramp");
            description.DefaultWizardRampType = RampTypes.TemperatureRamp;
            return description;
        }
    }
}

namespace Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.InternalComponents.GcComponents
{
    /// <summary>
    /// Edits GC ramps, one table per description: the first row holds the initial value (a step
    /// of the Equilibration stage) and its hold time; each further row a rate, the value it ramps
    /// to and a hold time. Ramps and holds are ramp steps of the Run stage, one after the other
    /// from the injection. A constant mode keeps the initial value only.
    /// </summary>
    public partial class GcRampComponent : UserControl
    {
        public void Initialize(IEditorComponent component, IList<GcRampDescription> descriptions)
        {
            var pageComponent = (EditComponent)component;
            foreach (GcRampDescription description in descriptions.Reverse())
            {
                if (description.Property != null)
                {
                    var table = new RampTable(new EditComponent(pageComponent, description.Symbol, pageComponent.Method, pageComponent.SystemComponent), description);
                    table.Dock = descriptions.Count > 1 ? DockStyle.Top : DockStyle.Fill;
                    table.Height = Height / descriptions.Count;
                    Controls.Add(table);
                }
            }
        }

        private class RampTable : Panel
        {
            private readonly EditComponent m_Component;
            private readonly V2Property m_Property;
            private readonly ComboBox m_Mode = new ComboBox();
            private readonly DataGridView m_Grid = new DataGridView();
            private readonly List<KeyValuePair<RampTypes, string>> m_Modes;
            private bool m_Closing;

            public RampTable(EditComponent component, GcRampDescription description)
            {
                m_Component = component;
                m_Property = (V2Property)description.Property;
                m_Modes = description.SupportedRampModes.ToList();
                string unit = m_Property.HostProperty.UnitText;
                m_Grid.Dock = DockStyle.Fill;
                m_Grid.RowHeadersWidth = 24;
                m_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                m_Grid.Columns.Add("Rate", string.Format(CultureInfo.InvariantCulture, "Rate ({0}/min)", unit));
                m_Grid.Columns.Add("Value", string.Format(CultureInfo.InvariantCulture, "Value ({0})", unit));
                m_Grid.Columns.Add("Hold", "Hold (min)");
                m_Grid.Rows.Add("Initial", string.Empty, string.Empty);
                m_Grid.Rows[0].Cells[0].ReadOnly = true;
                m_Grid.CellValueChanged += (sender, e) => WriteSteps();
                m_Grid.RowsRemoved += (sender, e) => WriteSteps();
                m_Grid.UserDeletingRow += (sender, e) => e.Cancel = e.Row.Index == 0;
                m_Grid.Leave += (sender, e) => m_Grid.EndEdit();
                Controls.Add(m_Grid);
                if (m_Modes.Count > 1)
                {
                    m_Mode.DropDownStyle = ComboBoxStyle.DropDownList;
                    m_Mode.Dock = DockStyle.Top;
                    m_Mode.Items.AddRange(m_Modes.Select(x => (object)x.Value).ToArray());
                    m_Mode.SelectedIndex = Math.Max(0, m_Modes.FindIndex(x => x.Key == description.DefaultWizardRampType));
                    m_Mode.SelectedIndexChanged += (sender, e) => WriteSteps();
                    Controls.Add(m_Mode);
                }
            }

            /// <summary>
            /// The rows the grid drops while it is disposed are not taken out of the method.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                m_Closing = true;
                base.Dispose(disposing);
            }

            private bool IsConstant
            {
                get { return m_Modes.Count > 0 && m_Modes[Math.Max(0, m_Mode.SelectedIndex)].Key == RampTypes.Constant; }
            }

            /// <summary>
            /// The number in a cell, null when empty or not a number (then the cell shows why).
            /// </summary>
            private double? Number(DataGridViewCell cell, bool isValue)
            {
                string text = Convert.ToString(cell.Value, CultureInfo.CurrentCulture).Trim();
                double number;
                cell.ErrorText = string.Empty;
                if (text.Length == 0)
                {
                    return null;
                }
                if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) || number < 0)
                {
                    cell.ErrorText = "not a number";
                    return null;
                }
                if (isValue)
                {
                    cell.ErrorText = PropertyStepBinding.Check(m_Property, number.ToString(CultureInfo.InvariantCulture));
                }
                return cell.ErrorText.Length == 0 ? number : (double?)null;
            }

            private void WriteSteps()
            {
                if (m_Closing)
                {
                    return;
                }
                m_Component.Method.RemoveStepsOf(m_Component);
                m_Grid.Columns[0].Visible = !IsConstant;
                m_Grid.Columns[2].Visible = !IsConstant;
                m_Grid.AllowUserToAddRows = !IsConstant;
                double? initial = Number(m_Grid.Rows[0].Cells[1], true);
                if (initial == null)
                {
                    return;
                }
                m_Component.Method.AddStep(SeparationMethodStage.Equilibration, 0, new EditPropertyStep(m_Property, m_Component) { Value = initial.Value.ToString(CultureInfo.InvariantCulture) });
                double time = 0;
                double value = initial.Value;
                foreach (DataGridViewRow row in m_Grid.Rows.Cast<DataGridViewRow>().Where(x => !x.IsNewRow && !IsConstant))
                {
                    double? rate = row.Index == 0 ? 0 : Number(row.Cells[0], false);
                    double? target = row.Index == 0 ? value : Number(row.Cells[1], true);
                    if (rate == null || target == null || (rate == 0 && target != value))
                    {
                        break;
                    }
                    if (target != value)
                    {
                        double duration = Math.Abs(target.Value - value) / rate.Value;
                        m_Component.Method.AddStep(SeparationMethodStage.Run, time, new EditRampStep(m_Property, m_Component, value, target.Value, duration));
                        time += duration;
                        value = target.Value;
                    }
                    double hold = Number(row.Cells[2], false) ?? 0;
                    if (hold > 0)
                    {
                        m_Component.Method.AddStep(SeparationMethodStage.Run, time, new EditRampStep(m_Property, m_Component, value, value, hold));
                        time += hold;
                    }
                }
            }
        }
    }
}
