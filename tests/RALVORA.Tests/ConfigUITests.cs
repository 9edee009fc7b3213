/*
 * Drives the configuration dialog plug-in as the host does and checks its validation rules and
 * report. The first test runs the modal dialog while a Windows Forms timer steps through the open
 * form. The timer closes and records message boxes, fills in the simulation fields, posts the Get
 * Configuration click and then the OK click. The configuration the dialog returns is then handed
 * to a driver, which must connect and disconnect without error. The validation tests build a fully
 * populated view through CreateView and read each error through Validate, which sets a control's
 * text and then validates its module.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HostApi;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.ConfigUI;
using RALVORA.ConfigUI.ViewComponents;
using RALVORA.Driver;
using Xunit;

namespace RALVORA.Tests
{
    /// <summary>
    /// The configuration dialog plug-in as the host program calls it. Windows Forms tests share the
    /// "WinForms" collection so that no two run at once.
    /// </summary>
    [Collection("WinForms")]
    public class ConfigUITests
    {
        [Fact]
        public void DialogGetsTheSimulatedConfigurationThroughTheDriverAndSendsItOnFinish()
        {
            // The same HostDDK serves the dialog exchange and, afterwards, the driver's InitPorts
            // and Init.
            var ddk = new HostDDK();
            var driver = new MelvidorGCDriver();
            var messageBoxes = new List<string>();
            bool result;

            using (var plugin = new MelvidorGCConfig())
            using (var timer = new Timer { Interval = 50 })
            {
                // step is 0 until the fields are filled, 1 while the posted Get Configuration
                // click runs, 2 when OK may be posted, and 3 while the dialog closes. ticks counts
                // ticks with the view open and no message box, so the 201st such tick (about 10 s
                // at 50 ms) closes the view instead of hanging the test.
                int step = 0, ticks = 0;
                timer.Tick += (sender, e) =>
                {
                    // Any open form other than the configuration view is treated as a message box
                    // raised by it.
                    Form view = Application.OpenForms.OfType<MelvidorGCConfigView>().FirstOrDefault();
                    Form messageBox = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x != view);
                    if (messageBox != null)
                    {
                        // Captions are kept in the order they appear; closing the box returns
                        // control to the code that showed it.
                        messageBoxes.Add(messageBox.Text);
                        messageBox.Close();
                    }
                    else if (view == null || ++ticks > 200)
                    {
                        // Once the view is gone there is nothing left to do; the timer runs on
                        // until it is stopped after the dialog returns.
                        if (view != null)
                        {
                            view.Close();
                        }
                    }
                    else if (step == 0)
                    {
                        // Clicks are posted: a timer does not tick again while its handler runs.
                        step = 1;
                        // A port cleared before simulation is ticked is no longer checked.
                        Find(view, "m_DataTCPPortTextBox").Text = string.Empty;
                        ((CheckBox)Find(view, "m_SimulationCheckBox")).Checked = true;
                        ((ComboBox)Find(view, "m_ConfigurationComboBox")).SelectedIndex = (int)SimulationConfiguration.OnColumnTCD;
                        // step becomes 2 only after the click's handler has returned, including
                        // any message box it showed, so OK is never pressed during retrieval.
                        view.BeginInvoke((Action)(() =>
                        {
                            ((Button)Find(view, "m_GetConfigurationButton")).PerformClick();
                            step = 2;
                        }));
                    }
                    else if (step == 2)
                    {
                        // step is moved past 2 before posting, so later ticks cannot post OK a
                        // second time.
                        step = 3;
                        view.BeginInvoke((Action)(() => ((Button)Find(view, "m_OkButton")).PerformClick()));
                    }
                };
                timer.Start();
                // ShowConfigurationDialog blocks in the form's modal loop, and the timer's ticks
                // run inside that loop on this thread.
                result = plugin.ShowConfigurationDialog(new HostConfigDriverExchange(ddk, driver));
                timer.Stop();

                // Only the message that the configuration was got; Finish closes without one.
                Assert.Equal(new[] { i18n.Configuration }, messageBoxes);
                Assert.True(result);
                // Like the host, the driver receives the configuration the dialog returned before
                // it connects.
                driver.Configuration = plugin.Configuration;
            }

            var configuration = new Configuration();
            configuration.DeserializeFromChromeleonConfiguration(driver.Configuration);
            Assert.True(configuration.Driver.General.Simulation);
            // The port field cleared in the dialog must come back filled as 3900 after Get
            // Configuration.
            Assert.Equal(3900, configuration.Driver.General.DataTCPPort);
            Assert.Equal(InjectorType.OnColumn, configuration.Driver.Injector.Type);
            Assert.Equal(DetectorType.TCD, configuration.Driver.Detector.Type);

            // The next connect: no mismatch with the simulated instrument.
            driver.InitPorts(ddk);
            driver.Init(ddk);
            try
            {
                // Connect throws when the stored configuration differs from the instrument's, so
                // reaching Disconnect means the two match.
                driver.Connect();
                driver.Disconnect();
            }
            finally
            {
                // Exit runs even if Connect throws, so Init is always paired with Exit.
                driver.Exit();
            }
        }

        [Fact]
        public void ModuleNamesMustBeGivenValidAndUnique()
        {
            // The detector is removed so that its name is not taken when the uniqueness check
            // runs.
            using (MelvidorGCConfigView view = CreateView(x => x.Driver.Detector.Type = DetectorType.None))
            {
                var general = (GeneralView)Find(view, "m_GeneralView");
                Control deviceName = Find(view, "m_DeviceNameTextBox");

                Assert.Equal(i18n.ModuleNameIsRequired, Validate(general, deviceName, string.Empty));
                // A space makes a name invalid, while the underscore in GC_1 below is accepted.
                Assert.Equal(i18n.ModuleNameIsInvalid, Validate(general, deviceName, "GC 1"));
                // Names compare without case.
                Assert.Equal(i18n.ModuleNamesMustBeUnique, Validate(general, deviceName, "INJECTOR"));
                // An absent detector's name does not count.
                Assert.Equal(string.Empty, Validate(general, deviceName, "Detector"));
                Assert.Equal(string.Empty, Validate(general, deviceName, "GC_1"));
            }
        }

        [Fact]
        public void AddressAndPortAreCheckedOnlyOutOfSimulation()
        {
            using (MelvidorGCConfigView view = CreateView(x => { }))
            {
                var general = (GeneralView)Find(view, "m_GeneralView");
                Control address = Find(view, "m_IPAddressTextBox");
                Control port = Find(view, "m_DataTCPPortTextBox");

                Assert.Equal(i18n.IPAddressIsRequired, Validate(general, address, string.Empty));
                // 256 lies outside an octet's 0 to 255 range, so .256 is rejected and .255 passes.
                Assert.Equal(i18n.PleaseEnterAValidIPAddress, Validate(general, address, "192.168.0.256"));
                Assert.Equal(string.Empty, Validate(general, address, "192.168.0.255"));
                Assert.Equal(i18n.PleaseEnterAValidDataTCPPort, Validate(general, port, "x"));
                // The port must parse as a number from 1 to 65535, and 0 and 65536 fall just
                // outside that range.
                Assert.Equal(i18n.PleaseEnterAValidDataTCPPort, Validate(general, port, "0"));
                Assert.Equal(i18n.PleaseEnterAValidDataTCPPort, Validate(general, port, "65536"));
                Assert.Equal(string.Empty, Validate(general, port, "65535"));

                ((CheckBox)Find(view, "m_SimulationCheckBox")).Checked = true;
                // With simulation ticked, even non-numeric text in address and port gives no
                // error.
                Assert.Equal(string.Empty, Validate(general, address, "x"));
                Assert.Equal(string.Empty, Validate(general, port, "x"));
            }
        }

        [Fact]
        public void TemperatureLimitsRunFrom50To450()
        {
            using (MelvidorGCConfigView view = CreateView(x => { }))
            {
                var injector = (BaseView)Find(view, "m_InjectorView");
                Control limit = Find(view, "m_InjectorTemperatureLimitTextBox");
                // Both ends, 50 and 450, are accepted, and 49 and 451 fall one step outside.
                Assert.Equal(i18n.PleaseEnterValidTemperatureLimit, Validate(injector, limit, "49"));
                Assert.Equal(string.Empty, Validate(injector, limit, "50"));
                Assert.Equal(string.Empty, Validate(injector, limit, "450"));
                Assert.Equal(i18n.PleaseEnterValidTemperatureLimit, Validate(injector, limit, "451"));
                Assert.Equal(i18n.PleaseEnterValidTemperatureLimit, Validate(injector, limit, "x"));

                // The column oven and detector have the same limits; each is checked here at one
                // end only.
                Assert.Equal(i18n.PleaseEnterValidTemperatureLimit,
                    Validate((BaseView)Find(view, "m_ColumnOvenView"), Find(view, "m_ColumnOvenTemperatureLimitTextBox"), "451"));
                Assert.Equal(i18n.PleaseEnterValidTemperatureLimit,
                    Validate((BaseView)Find(view, "m_DetectorView"), Find(view, "m_DetectorTemperatureLimitTextBox"), "49"));
            }
        }

        [Fact]
        public void ReportShowsTheAddressOrTheSimulationAndTheEnabledChannels()
        {
            var configuration = new Configuration();
            configuration.Driver.General.IPAddress = "10.1.2.3";
            configuration.Driver.General.DataTCPPort = 4000;
            // Only the enabled channel may appear in the report, so OvenT must be present and InjP
            // absent.
            configuration.Driver.DiagnosticChannels = new[]
            {
                new DiagnosticChannel { Enabled = true, Name = "OvenT", Type = DiagnosticChannelType.OvenTemperature },
                new DiagnosticChannel { Enabled = false, Name = "InjP", Type = DiagnosticChannelType.InjectorPressure },
            };

            using (var plugin = new MelvidorGCConfig())
            {
                // The plug-in takes the configuration as the serialized string, the same form the
                // host stores.
                plugin.Configuration = configuration.SerializeToChromeleonConfiguration();
                string report = plugin.ConfigurationReport;
                Assert.Contains("10.1.2.3", report);
                Assert.Contains("4000", report);
                Assert.DoesNotContain(i18n.SimulationConfiguration, report);
                Assert.Contains(i18n.DiagnosticChannelsConfiguration, report);
                Assert.Contains("OvenT", report);
                Assert.DoesNotContain("InjP", report);

                // With simulation on, the address gives way to the simulation section, and with no
                // channel enabled the diagnostic channel section disappears.
                configuration.Driver.General.Simulation = true;
                configuration.Driver.DiagnosticChannels[0].Enabled = false;
                plugin.Configuration = configuration.SerializeToChromeleonConfiguration();
                report = plugin.ConfigurationReport;
                Assert.DoesNotContain("10.1.2.3", report);
                Assert.Contains(i18n.SimulationConfiguration, report);
                Assert.DoesNotContain(i18n.DiagnosticChannelsConfiguration, report);
            }
        }

        /// <summary>
        /// The dialog's form over a configuration with every module present, changed by change.
        /// </summary>
        private static MelvidorGCConfigView CreateView(Action<Configuration> change)
        {
            // Every module is given a present type so that each module view has controls to
            // validate.
            var configuration = new Configuration();
            configuration.Driver.Autosampler.AutosamplerType = AutosamplerType.CP8400;
            configuration.Driver.Injector.Type = InjectorType.SSL;
            configuration.Driver.ColumnOven.Configured = true;
            configuration.Driver.Detector.Type = DetectorType.FID;
            // change runs last, so a test can undo any of these choices, such as removing the
            // detector.
            change(configuration);
            var view = new MelvidorGCConfigView(configuration);
            // The view is updated from the configuration before any test touches its controls.
            view.UpdateView();
            return view;
        }

        private static Control Find(Control parent, string name)
        {
            // Controls.Find with true searches nested controls; Single throws when the name is
            // missing or repeated, so a renamed control fails the test here.
            return parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The module's error for control after its text is set.
        /// </summary>
        private static string Validate(BaseView module, Control control, string text)
        {
            // The text is set first so the validation sees the new value; the result is indexed by
            // control, and an empty string means no error.
            control.Text = text;
            return module.ValidateModule()[control];
        }
    }
}
