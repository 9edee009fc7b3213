using System;
using HostApi;
using MELVIDOR.GC.Exception;
using RALVORA.Common.Schema.ConfigurationParameters;
using Xunit;

namespace RALVORA.Tests
{
    /// <summary>
    /// The driver joined as the host program joins it: HostDDK, the configuration of the simulated
    /// instrument read through OnSendReceive, InitPorts, Init, Connect.
    /// </summary>
    public class DriverTests
    {
        [Theory]
        [InlineData("SSLFID", "FID", "N2 Nitrogen")]
        [InlineData("OnColumnTCD", "TCD", "Ar Argon")]
        public void ConnectsInSimulationAndPollsValues(string simulation, string detector, string makeupGas)
        {
            using (var gc = new SimulatedGC(simulation, true))
            {
                Assert.Equal(detector, gc.Text("430GC.Detector.DetectorType"));
                // SimulatedGC waited for the run state; the poll reads the standby temperature a little later.
                Assert.True(WaitFor(() => gc.Text("430GC.StandbyTemperature") == "200"));
                // The configuration and the symbol name the same make-up gas.
                var configuration = new Configuration();
                configuration.DeserializeFromChromeleonConfiguration(gc.Driver.Configuration);
                Assert.Equal(makeupGas, configuration.Driver.Detector.MakeupGas + " " + gc.Text("430GC.Detector.MakeupGasType"));
            }
        }

        [Fact]
        public void PropertyWritesReachTheSimulatedInstrument()
        {
            Run("SSLFID", null, ddk =>
            {
                Assert.False(Property(ddk, "430GC.Temperature.Nominal").SetFromUser("120").HasErrors);
                // Stored as a real number by the instrument, as the symbol reads it.
                Assert.False(Property(ddk, "430GC.Sampler.ViscosityDelay").SetFromUser("1.5").HasErrors);
                Assert.True(WaitFor(() => Text(ddk, "430GC.Temperature.Value") == "120"
                    && Text(ddk, "430GC.Sampler.ViscosityDelay") == "1.5"));
            });
        }

        [Fact]
        public void CommandsReachTheSimulatedInstrument()
        {
            Run("SSLFID", null, ddk =>
            {
                // TempCtrl sends the column oven's off and on commands; the oven's power reads back.
                Assert.False(Property(ddk, "430GC.TempCtrl").SetFromUser("Off").HasErrors);
                Assert.True(WaitFor(() => Text(ddk, "430GC.TempCtrl") == "Off"));
                Assert.False(Property(ddk, "430GC.TempCtrl").SetFromUser("On").HasErrors);
                Assert.True(WaitFor(() => Text(ddk, "430GC.TempCtrl") == "On"));
                // The sampler's Inject passes its checks against the installed syringe and starts.
                Assert.False(((HostCommand)ddk.FindSymbol("430GC.Sampler.Inject")).ExecuteFromUser(null).HasErrors);
                Assert.True(WaitFor(() => Text(ddk, "430GC.RunState") == "Running"));
            });
        }

        [Fact]
        public void ValuesOutsideTheDeclaredLegalValuesAreRefused()
        {
            Run("SSLFID", null, ddk =>
            {
                Assert.Throws<ArgumentException>(() => Property(ddk, "430GC.Sampler.SyringeVolume").SetFromUser("7"));
                Assert.Throws<ArgumentException>(() => Property(ddk, "430GC.Detector.DataCollectionRate").SetFromUser("3"));
            });
        }

        [Fact]
        public void PressureInBarKeepsItsDecimals()
        {
            using (var gc = new SimulatedGC("SSLFID", false, x => x.Driver.General.PressureUnit = PressureUnit.bar))
            {
                // The default set point, 10 psi, and the smallest ramp rate, 0.0007 bar/min.
                Assert.Equal("0.689", gc.Text("430GC.Injector.Pressure.Nominal"));
                Assert.Equal((short?)4, ((HostSymbol)gc.DDK.FindSymbol("430GC.Injector.Pressure")).RampAttributes.RateDigits);
            }
        }

        [Fact]
        public void ConnectThrowsWhenTheStoredConfigurationDiffersFromTheInstrument()
        {
            Run("SSLFID", configuration => configuration.Driver.Injector.TemperatureLimit = 400, ddk => { });
        }

        /// <summary>
        /// Connects a driver to a simulated instrument, runs the check and exits the driver. With
        /// a change to the instrument's configuration, Connect must throw instead.
        /// </summary>
        private static void Run(string simulation, Action<Configuration> change, Action<HostDDK> check)
        {
            using (var gc = new SimulatedGC(simulation, change == null, change))
            {
                if (change != null)
                {
                    Assert.Throws<DriverException>(() => gc.Driver.Connect());
                    return;
                }
                check(gc.DDK);
            }
        }

        private static HostProperty Property(HostDDK ddk, string path)
        {
            return (HostProperty)ddk.FindSymbol(path);
        }

        private static string Text(HostDDK ddk, string path)
        {
            return Property(ddk, path).ValueText;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            return SimulatedGC.WaitFor(condition, 5);
        }
    }
}
