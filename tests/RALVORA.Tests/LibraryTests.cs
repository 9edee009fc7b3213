/*
 * Exercises the shared libraries on their own, with no driver or instrument. The tests cover
 * configuration serialization and comparison, the firmware check, pressure conversion, building
 * ramps and timetables, the dispatcher's worker thread, and enum display names from resources.
 * Each test builds its own objects, calls the library and asserts on the result.
 */
using System;
using System.Linq;
using System.Threading;
using MELVIDOR.GC.Ramp;
using MELVIDOR.GC.Threading;
using MELVIDOR.GC.Timetable;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.Hardware;
using RALVORA.Common.i18n;
using RALVORA.Common.Pressure;
using RALVORA.Common.Schema.ConfigurationParameters;
using Xunit;

namespace RALVORA.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ConfigurationSurvivesSerializationAndComparesEqual()
        {
            var saved = new Configuration();
            // Non-default unit, injector and detector, so the round trip has values it could lose.
            saved.Driver.General.PressureUnit = PressureUnit.kPa;
            saved.Driver.Injector.Type = InjectorType.OnColumn;
            saved.Driver.Detector.Type = DetectorType.TCD;

            var read = new Configuration();
            read.DeserializeFromChromeleonConfiguration(saved.SerializeToChromeleonConfiguration());

            string message, invariant;
            Assert.Equal(PressureUnit.kPa, read.Driver.General.PressureUnit);
            // The read-back copy compares equal to the saved one and leaves the message empty.
            Assert.True(Configuration.CompareConfiguration(saved, read, out message, out invariant));
            Assert.Equal(string.Empty, message);

            // One changed field makes the comparison fail, and the invariant text names the
            // device.
            read.Driver.Detector.Type = DetectorType.FID;
            Assert.False(Configuration.CompareConfiguration(saved, read, out message, out invariant));
            Assert.Contains(saved.Driver.General.DeviceName, invariant);
        }

        [Fact]
        public void OldFirmwareIsNotSupported()
        {
            var configuration = new Configuration();
            string message, invariant;
            // 6.1 is refused with the version quoted in the invariant message; 7 is accepted.
            configuration.Driver.General.FirmwareVersion = 6.1;
            Assert.False(configuration.IsInstrumentSupported(out message, out invariant));
            Assert.Contains("6.1", invariant);
            configuration.Driver.General.FirmwareVersion = 7;
            Assert.True(configuration.IsInstrumentSupported(out message, out invariant));
        }

        [Fact]
        public void PressureConvertsBetweenTheThreeUnits()
        {
            // The last argument is the number of decimal places xUnit rounds both values to; the
            // psi figures hold only to 3.
            Assert.Equal(1.0, PressureConverter.ConvertPressure(PressureUnit.bar, PressureUnit.bar, 1.0), 6);
            Assert.Equal(100.0, PressureConverter.ConvertPressure(PressureUnit.bar, PressureUnit.kPa, 1.0), 6);
            Assert.Equal(14.5038, PressureConverter.ConvertPressure(PressureUnit.bar, PressureUnit.psi, 1.0), 3);
            Assert.Equal(6.89476, PressureConverter.ConvertPressure(PressureUnit.psi, PressureUnit.kPa, 1.0), 3);
        }

        [Fact]
        public void RampIsBuiltFromSegments()
        {
            var ramp = new GCRamp(new GCRampDescription("°C/min", 100, 0), null);
            ramp.AddStep(0, 50, 50, 2);      // hold 2 min at 50
            ramp.AddStep(2, 50, 100, 5);     // 10 °C/min up to 100
            ramp.AddStep(7, 100, 100, 3);    // hold 3 min

            // The three segments (time, start, end, duration) fold into two steps: 50 held 2, then
            // up to 100 at (100 - 50) / 5 = 10 per minute and held 3.
            Assert.Equal(2, ramp.Steps.Count);
            Assert.Equal(50, ramp.Steps[0].Value);
            Assert.Equal(2, ramp.Steps[0].HoldTime);
            Assert.Equal(100, ramp.Steps[1].Value);
            Assert.Equal(10, ramp.Steps[1].Rate, 6);
            Assert.Equal(3, ramp.Steps[1].HoldTime);
        }

        [Fact]
        public void TimetableGroupsStepsByTimeAndAddsDefaults()
        {
            var description = new GCTimetableDescription("Range");
            description.AddDefaultParameterPerStep(new BaseGCTimetableStepParameter("Autozero", 0));
            var timetable = new BaseGCTimetable<BaseGCTimetableStepParameter>(description);
            // Added at 0.0001, this step is reported at time 0.0 after Consolidate.
            timetable.AddStepParameter(0.0001, new BaseGCTimetableStepParameter("Range", 9));
            timetable.AddStepParameter(1, new BaseGCTimetableStepParameter("Range", 10));
            // The two Range values at time 1 collapse into one that keeps the later 11, with the
            // default Autozero placed after it.
            timetable.AddStepParameter(1, new BaseGCTimetableStepParameter("Range", 11));
            timetable.Consolidate();

            Assert.Equal(new[] { 0.0, 1.0 }, timetable.Steps.Select(s => s.Time));
            Assert.Equal(new[] { "Range", "Autozero" }, timetable.Steps[1].Parameters.Select(p => p.SymbolName));
            Assert.Equal(11, timetable.Steps[1].Parameters[0].Value);
        }

        [Fact]
        public void DispatcherRunsOneShotAndPeriodicRequests()
        {
            using (var dispatcher = new Dispatcher("test"))
            {
                dispatcher.Start();
                // Invoke passes 21 through args to the delegate on the dispatcher thread; the
                // returned handle carries 42 once complete.
                var result = dispatcher.Invoke(args => (int)args[0] * 2, 21);
                Assert.True(result.WaitForCompletion(5000));
                Assert.Equal(42, result.Result);

                // The throwing request still completes, and its exception is kept on the handle
                // rather than thrown to the caller.
                var failed = dispatcher.Invoke(args => { throw new InvalidOperationException("boom"); });
                Assert.True(failed.WaitForCompletion(5000));
                Assert.IsType<InvalidOperationException>(failed.Exception);

                int count = 0;
                // count changes on the dispatcher thread, so it is raised with Interlocked and
                // polled with Volatile.Read for up to 5 s.
                var periodic = dispatcher.InvokePeriodically(TimeSpan.FromMilliseconds(20), true, args => Interlocked.Increment(ref count));
                var deadline = DateTime.Now.AddSeconds(5);
                while (Volatile.Read(ref count) < 3 && DateTime.Now < deadline)
                {
                    Thread.Sleep(10);
                }
                // The periodic request is cancelled before the assertion and before the dispatcher
                // is disposed.
                periodic.Cancel();
                Assert.True(count >= 3);
            }
        }

        [Fact]
        public void EnumDisplayNameComesFromEnumResources()
        {
            Assert.Equal(EnumResources.InjectorType_OnColumn, InjectorType.OnColumn.GetDisplayName(EnumResources.ResourceManager));
            // The non-empty check keeps the equality above from passing on two empty strings.
            Assert.False(string.IsNullOrEmpty(EnumResources.InjectorType_OnColumn));
        }
    }
}
