/*
 * Drives the method editor plug-in against a simulated instrument's symbols and checks what its
 * pages write into a new method's script. Edit builds the simulated GC, then the plug-in over its
 * first top-level device and an opened EditMethod, and hands both to a check. Each check fills
 * controls located by Find, then reads the script back as text lines through Steps. The simulated
 * GC is disposed when the check returns, so the plug-in and method are used only inside the check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using HostApi;
using RALVORA.Common.i18n;
using RALVORA.EditorPlugin;
using Xunit;

namespace RALVORA.Tests
{
    /// <summary>
    /// The method editor plug-in joined as the host program's edit command joins it: the driver's
    /// symbols of a simulated instrument, Plugin.Initialize, the pages bound to a new method. Its
    /// Windows Forms controls keep it in the "WinForms" collection.
    /// </summary>
    [Collection("WinForms")]
    public class EditorPluginTests
    {
        [Theory]
        [InlineData("SSLFID", "AutosamplerSettingsPage InjectorSettingsPage InjectorEFCSettingsPage OvenSettingsPage ColumnSettingsPage DetectorSettingsPage")]
        [InlineData("OnColumnTCD", "AutosamplerSettingsPage InjectorSettingsPage InjectorEFCSettingsPage OvenSettingsPage ColumnSettingsPage DetectorSettingsPage ExternalEventsSettingsPage")]
        public void InitializeChoosesThePagesFromTheSymbols(string simulation, string pages)
        {
            // Page order follows plugIn.Pages; the on-column TCD simulation yields one more page
            // than SSLFID, ExternalEventsSettingsPage, at the end.
            Edit(simulation, (plugIn, method) => Assert.Equal(pages, string.Join(" ", plugIn.Pages.Select(x => x.Control.GetType().Name))));
        }

        [Fact]
        public void OvenPageWritesItsRampAndCoolantOnlyWhileCoolantIsOn()
        {
            Edit("SSLFID", (plugIn, method) =>
            {
                var page = (ContainerControl)plugIn.Pages.Single(x => x.Control.GetType().Name == "OvenSettingsPage").Control;
                // The field writes its value when it is left.
                Find<TextBox>(page, "m_StartCoolantAtPropertyStepTextBox").Text = "60";
                page.ValidateChildren(ValidationConstraints.None);
                // With a null name Find returns the first DataGridView met depth-first, the grid
                // whose rows become the ramp steps checked below.
                DataGridView ramp = Find<DataGridView>(page, null);
                // Row 0 gives the start temperature 50 held 1; the added row reads as rate 20,
                // final value 100, hold 2, as the expected steps bear out.
                ramp.Rows[0].Cells[1].Value = "50";
                ramp.Rows[0].Cells[2].Value = "1";
                ramp.Rows.Add("20", "100", "2");
                // Worked: 50 is held from 0 to 1, then rising from 50 to 100 at 20 per minute
                // takes 50 / 20 = 2.5, ending at 3.5, where the hold of 2 starts. StartCoolantAt
                // is in the filter yet absent, since coolant is still off.
                Assert.Equal(new[] { "0 430GC.Temperature.Nominal = 50", "0 430GC.Temperature.Nominal 50..50 1", "1 430GC.Temperature.Nominal 50..100 2.5", "3.5 430GC.Temperature.Nominal 100..100 2" }, Steps(method, "430GC.Temperature.Nominal", "430GC.StartCoolantAt"));

                // Turning coolant on makes the page write the 60 entered earlier.
                Find<CheckBox>(page, "m_CoolantEnablePropertyStepCheckBox").Checked = true;
                Assert.Contains("0 430GC.StartCoolantAt = 60", Steps(method, "430GC.StartCoolantAt"));
            });
        }

        [Fact]
        public void DetectorPageRefusesAnAcquisitionOffTimeAboveItsLimit()
        {
            Edit("SSLFID", (plugIn, method) =>
            {
                Control page = plugIn.Pages.Single(x => x.Control.GetType().Name == "DetectorSettingsPage").Control;
                Find<CheckBox>(page, "m_IsAcquisitionEnablecheckBox").Checked = true;
                // The number is written in the current culture, so the decimal separator matches
                // the one the page parses with; 1000 lies above the limit.
                Find<TextBox>(page, "m_AcquisitionOffTextBox").Text = (1000.0).ToString(CultureInfo.CurrentCulture);
                // The single expected error shows the limit 999.99 with three decimals in the
                // current culture.
                Assert.Equal(new[] { string.Format(CultureInfo.CurrentCulture, i18n.AcquisitionOffTimeMustBeLessThanOrEqualTo, (999.99).ToString("F3", CultureInfo.CurrentCulture)) }, plugIn.Validate());

                Find<TextBox>(page, "m_AcquisitionOffTextBox").Text = (5.0).ToString(CultureInfo.CurrentCulture);
                Assert.Empty(plugIn.Validate());
                // Acquisition starts at time 0 and stops at the 5 entered.
                Assert.Equal(new[] { "0 430GC.Detector.AcqOn", "5 430GC.Detector.AcqOff" }, Steps(method, "430GC.Detector.AcqOn", "430GC.Detector.AcqOff"));
            });
        }

        /// <summary>
        /// Initializes the plug-in over the symbols of a driver set up for a simulated instrument
        /// and opens a new method.
        /// </summary>
        private static void Edit(string simulation, Action<EditPlugIn, EditMethod> check)
        {
            using (var gc = new SimulatedGC(simulation, false))
            {
                // The plug-in sees only the first top-level device of the simulated driver.
                var plugIn = new EditPlugIn(gc.DDK.TopLevelDevices.First());
                new Plugin().Initialize(plugIn);
                var method = new EditMethod();
                plugIn.Open(method);
                check(plugIn, method);
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                // Depth-first: a T whose name differs is still searched inside, a null name
                // accepts the first T met, and the search yields null when nothing matches.
                T found = child is T && (name == null || child.Name == name) ? (T)child : Find<T>(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The steps of the symbols in the script: "TIME PATH = VALUE", "TIME PATH START..END
        /// DURATION" or "TIME PATH".
        /// </summary>
        private static List<string> Steps(EditMethod method, params string[] paths)
        {
            // Keeps ScriptSteps order and only the given paths; the key is the step time, printed
            // in the invariant culture so the expected strings don't depend on the machine's
            // culture.
            return method.ScriptSteps.Where(x => paths.Contains(((V2Symbol)x.Value.Symbol).Path)).Select(x =>
            {
                string head = x.Key.ToString(CultureInfo.InvariantCulture) + " " + ((V2Symbol)x.Value.Symbol).Path;
                var property = x.Value as EditPropertyStep;
                var ramp = x.Value as EditRampStep;
                // Property steps show their value and ramp steps show start..end and duration; any
                // other step, such as a command, shows only its time and path.
                return property != null ? head + " = " + property.Value
                    : ramp != null ? string.Format(CultureInfo.InvariantCulture, "{0} {1}..{2} {3}", head, ramp.StartValue, ramp.EndValue, ramp.Duration)
                    : head;
            }).ToList();
        }
    }
}
