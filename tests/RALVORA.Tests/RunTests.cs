/*
 * These tests preflight and run instrument methods on SimulatedGC, an instrument simulated in the
 * test process, with no child process. Each test creates one with a simulation configuration name
 * and a flag: tests that run a method or read polled values pass true, and tests that only check a
 * method pass false. Methods are written one step per line as "time symbol = value", "time symbol
 * = from to to in minutes" or "time command arguments". gc.Sample turns these lines into a
 * HostRunContext, which then goes to Preflight, Run or the DDK's check methods. Results are read
 * from the audit messages, channel points and symbol text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Dionex.Chromeleon.Symbols;
using HostApi;
using RALVORA.Common.Schema.ConfigurationParameters;
using Xunit;

namespace RALVORA.Tests
{
    /// <summary>
    /// Methods preflighted and run through the driver in simulation, as the host program's `run`
    /// does: semantic check, the sample of a one-sample batch, pre-execution check, then the run
    /// with its Start and Stop broadcasts and a RunStart step after the Inject.
    /// </summary>
    public class RunTests
    {
        /// <summary>
        /// Oven program of 0.05 min (hold, then 80 °C/min), injector and detector settings with a
        /// split timetable, inject and acquisition.
        /// </summary>
        private static readonly string[] m_Method =
        {
            "0 430GC.TempCtrl = On",
            "0 430GC.Temperature.Nominal = 50 to 50 in 0.025",
            "0.025 430GC.Temperature.Nominal = 50 to 52 in 0.025",
            "0 430GC.Injector.TempCtrl = On",
            "0 430GC.Injector.Temperature.Nominal = 250",
            "0 430GC.Injector.ControlMode = ConstantPressure",
            "0 430GC.Injector.Pressure.Nominal = 12",
            "0 430GC.Injector.SplitEnable = On",
            "0 430GC.Injector.SplitRatio = 30",
            "0 430GC.Detector.TempCtrl = On",
            "0 430GC.Detector.Temperature.Nominal = 300",
            "0 430GC.Detector.Electronics = On",
            "0 430GC.Detector.DataCollectionRate = 20",
            "0 430GC.Sampler.Inject Volume=1 Position=1",
            "0 430GC.Detector.AcqOn",
            "0.05 430GC.Detector.AcqOff"
        };

        [Fact]
        public void MethodPreflightsCleanRunsAndDeliversDetectorData()
        {
            // The oven steps in m_Method ramp 50 to 52 in 0.025 min, which is 80 °C/min, within
            // the 100 °C/min limit tested below; the two ramps together end at 0.05 min.
            using (var gc = new SimulatedGC("SSLFID", true))
            {
                HostRunContext sample = gc.Sample(m_Method);
                Assert.DoesNotContain(gc.Preflight(sample), x => x.Level == AuditLevel.Error || x.Level == AuditLevel.Warning);
                Assert.True(gc.Run(sample));

                var detector = (HostChannel)gc.DDK.FindSymbol("430GC.Detector");
                Assert.True(WaitFor(() => detector.DataComplete));
                // At 20 points per second over 0.05 min (3 s), about 60 points are expected; the
                // range 50 to 61 allows for where acquisition starts and stops.
                Assert.InRange(detector.Points.Count, 50, 61);
                // The oven ramp set the run time, the split timetable its initial values.
                Assert.True(WaitFor(() => gc.Text("430GC.TotalRuntime") == "0.05" && gc.Text("430GC.Injector.SplitRatio") == "30"));
            }
        }

        [Fact]
        public void OutOfRangeValuesAreRefused()
        {
            using (var gc = new SimulatedGC("SSLFID", false))
            {
                // The oven's range ends at the configured limit.
                Assert.Contains("450", Assert.Throws<ArgumentException>(() => gc.Sample("0 430GC.Temperature.Nominal = 50 to 500 in 10")).Message);

                // The extra ramp starts when the method's last one ends; 52 to 92 in 0.1 min is
                // 400 °C/min, which is refused only in preflight.
                HostRunContext sample = gc.Sample(m_Method.Concat(new[] { "0.05 430GC.Temperature.Nominal = 52 to 92 in 0.1" }).ToArray());
                Assert.Contains(gc.Preflight(sample), x => x.Level == AuditLevel.Error && x.Text == "The rate exceeds the allowed maximum of 100 °C/min.");
            }
        }

        [Fact]
        public void AbortStopsTheRun()
        {
            using (var gc = new SimulatedGC("SSLFID", true))
            {
                HostRunContext sample = gc.Sample(m_Method);
                gc.Preflight(sample);
                // Set to true first, so the assertion below proves that Run itself returned false
                // after the abort.
                bool completed = true;
                // Run blocks until the method ends, so it runs on its own thread while this thread
                // waits for Running and then aborts.
                var run = new Thread(() => completed = gc.Run(sample));
                run.Start();
                Assert.True(WaitFor(() => gc.Text("430GC.RunState") == "Running"));
                gc.DDK.Abort();
                Assert.True(run.Join(TimeSpan.FromSeconds(5)));
                Assert.False(completed);
                // After an abort, the run state must go back to Ready, not just stop.
                Assert.True(WaitFor(() => gc.Text("430GC.RunState") == "Ready"));
            }
        }

        [Fact]
        public void DiagnosticChannelsDeliverDataDuringARun()
        {
            // The extra argument changes the configuration before startup, adding the oven
            // temperature diagnostic channel.
            using (var gc = new SimulatedGC("SSLFID", true, EnableOvenTemperatureChannel))
            {
                HostRunContext sample = gc.Sample(
                    "0 430GC.Temperature.Nominal = 50 to 50 in 0.025",
                    "0.025 430GC.Temperature.Nominal = 50 to 52 in 0.025",
                    "0 430GC.Detector.DataCollectionRate = 20",
                            "0 430GC.OvenTemperature.AcqOn",
                    "0.05 430GC.OvenTemperature.AcqOff");
                Assert.DoesNotContain(gc.Preflight(sample), x => x.Level == AuditLevel.Error);
                Assert.True(gc.Run(sample));

                var channel = (HostChannel)gc.DDK.FindSymbol("430GC.OvenTemperature");
                Assert.True(WaitFor(() => channel.DataComplete));
                Assert.NotEmpty(channel.Points);
            }
        }

        [Fact]
        public void ManualAcquisitionDeliversDataAndStops()
        {
            using (var gc = new SimulatedGC("SSLFID", true))
            {
                var detector = (HostChannel)gc.DDK.FindSymbol("430GC.Detector");
                Assert.False(((HostCommand)detector.AcquisitionOnCommand).ExecuteFromUser(null).HasErrors);
                Assert.True(WaitFor(() => detector.Points.Count >= 2));
                Assert.False(((HostCommand)detector.AcquisitionOffCommand).ExecuteFromUser(null).HasErrors);
                // After AcqOff, the data is already complete; the count is then sampled again 1.5
                // s later to show that no more points arrive.
                Assert.True(detector.DataComplete);
                int count = detector.Points.Count;
                Thread.Sleep(1500);
                Assert.Equal(count, detector.Points.Count);
            }
        }

        /// <summary>
        /// The rules' branches, each by the message it publishes in the semantic check.
        /// </summary>
        [Theory]
        // Limits: ramp rates and start, volumes against the syringe assigned in the method.
        [InlineData("SSLFID", "Error", "The rate is lower than the allowed minimum of 0.1 °C/min.", "0 430GC.Temperature.Nominal = 50 to 51 in 100")]
        [InlineData("SSLFID", "Error", "The start time of the first ramp step must be at 0 min.", "0.5 430GC.Temperature.Nominal = 50 to 60 in 1")]
        [InlineData("SSLFID", "Error", "Property 430GC.Sampler.InjectPlungerSpeed is set outside of the allowed range (0.1 to 50 µL/s).", "0 430GC.Sampler.SyringeVolume = 10", "0 430GC.Sampler.InjectPlungerSpeed = 60")]
        [InlineData("SSLFID", "Error", "Property 430GC.Sampler.FillStrokesVolume should have at most 1 decimals.", "0 430GC.Sampler.SyringeVolume = 10", "0 430GC.Sampler.FillStrokesVolume = 2.35")]
        [InlineData("SSLFID", "Error", "The sum of the individual volumes (5.5) exceeds the syringe volume.", "0 430GC.Sampler.SyringeVolume = 5", "0 430GC.Sampler.Volume = 4.5", "0 430GC.Sampler.Inject")]
        [InlineData("SSLFID", "Error", "Property 430GC.Sampler.Volume may not be set in an instrument method after the Inject command.", "0 430GC.Sampler.Inject", "0.1 430GC.Sampler.Volume = 2")]
        // Injector EFC.
        [InlineData("SSLFID", "Warning", "Found assignment for 430GC.Injector.SplitRatio but SplitEnable is switched off or not defined at the same time step. The instrument method might not work as expected.", "0 430GC.Injector.SplitEnable = Off", "0 430GC.Injector.SplitRatio = 30")]
        [InlineData("SSLFID", "Error", "430GC.Injector.SplitEnable is set to On but no assignment was found for SplitRatio at the same time step.", "0 430GC.Injector.SplitEnable = On")]
        [InlineData("SSLFID", "Warning", "Found assignment for 430GC.Injector.ColumnFlow.Nominal but ControlMode is set to ConstantPressure.", "0 430GC.Injector.ControlMode = ConstantPressure", "0 430GC.Injector.ColumnFlow.Nominal = 5")]
        [InlineData("SSLFID", "Error", "Assignment of 430GC.Injector.ColumnFlow.Nominal is not allowed if 430GC.Injector.Pressure.Nominal is assigned in the same method.", "0 430GC.Injector.ControlMode = NotSet", "0 430GC.Injector.ColumnFlow.Nominal = 5", "0 430GC.Injector.Pressure.Nominal = 12")]
        [InlineData("SSLFID", "Error", "Property 430GC.Injector.ControlMode must only be assigned once.", "0 430GC.Injector.ControlMode = ConstantPressure", "0 430GC.Injector.ControlMode = ConstantFlow")]
        // Detector.
        [InlineData("SSLFID", "Warning", "AcqOn and AcqOff are missing in the instrument method.", "0 430GC.Detector.Electronics = On")]
        [InlineData("SSLFID", "Error", "Property DataCollectionRate must be assigned when AcqOn is used.", "0 430GC.Detector.AcqOn")]
        [InlineData("SSLFID", "Warning", "Found assignment for 430GC.Detector.DetectorRange but Electronics is set to Off.", "0 430GC.Detector.Electronics = Off", "0 430GC.Detector.DetectorRange = 10")]
        [InlineData("OnColumnTCD", "Error", "Filament temperature cannot be set to a value greater than 390 when the filament temperature limit is set to 390.", "0 430GC.Detector.FilamentTemperatureLimit = 390", "0 430GC.Detector.FilamentTemperature = 450")]
        public void RulesReportTheirBranches(string simulation, string level, string message, params string[] method)
        {
            // Each case runs only the semantic check, calling the DDK directly and matching one
            // message by its exact text and by its level's name. For example, 50 to 51 in 100 min
            // is 0.01 °C/min, below the 0.1 minimum.
            using (var gc = new SimulatedGC(simulation, false))
            {
                HostRunContext sample = gc.Sample(method);
                sample.IsSemanticCheck = true;
                Assert.Contains(gc.DDK.Preflight(sample).Messages, x => x.Level.ToString() == level && x.Text == message);
            }
        }

        /// <summary>
        /// The injected sample's vial against the tray orientation (17 to 21 on the simulated
        /// CP8410, none on the CP8400) and its volume against the installed 100 µL syringe.
        /// </summary>
        [Theory]
        [InlineData("OnColumnTCD", "17", 1.0, null)]
        [InlineData("OnColumnTCD", "3", 1.0, "Vial 3 is outside of the range allowed for the tray orientation 17to21.")]
        [InlineData("SSLFID", "99", 1.0, null)]
        [InlineData("SSLFID", "1", 0.5, "The injection volume is set outside of the allowed range (1 to 100 µL).")]
        public void SamplesAreCheckedAgainstTrayAndSyringe(string simulation, string position, double volume, string message)
        {
            // A null expected message means the sample must pass with no error-level message;
            // otherwise, the first error must equal the expected text.
            using (var gc = new SimulatedGC(simulation, true))
            {
                HostRunContext sample = gc.Sample("0 430GC.Sampler.Inject");
                // The first poll reads the syringe, then (CP8410 only) the tray orientation.
                Assert.True(WaitFor(() => gc.Text("430GC.Sampler.SyringeVolume") == "100"
                    && (gc.DDK.FindSymbol("430GC.Sampler.TrayOrientation") == null || gc.Text("430GC.Sampler.TrayOrientation") != "")));
                // The vial position and volume come from the batch entry, not from the method, so
                // 0.5 µL fails against the range of 1 to 100 µL, and vial 3 fails against 17 to
                // 21.
                HostPreflightResult result = gc.DDK.BatchPreflight(new[] { new HostSamplePreflight(sample, position, volume, SampleType.Sample) });
                Assert.Equal(message, result.Messages.Where(x => x.Level == AuditLevel.Error).Select(x => x.Text).FirstOrDefault());
            }
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Callers assert the result, so a condition that never becomes true shows up as a
            // failed Assert.True.
            return SimulatedGC.WaitFor(condition, 10);
        }

        private static void EnableOvenTemperatureChannel(Configuration configuration)
        {
            // Replaces every configured diagnostic channel with one enabled oven temperature
            // channel whose Name matches the 430GC.OvenTemperature symbol that the test reads.
            configuration.Driver.DiagnosticChannels = new[] { new DiagnosticChannel { Enabled = true, Type = DiagnosticChannelType.OvenTemperature, Name = "OvenTemperature" } };
        }
    }
}
