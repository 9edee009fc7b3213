// Stand-in for the host's method runs: `run FILE` preflights a method file and runs it as a sample, `abort` stops the run.
//
// A method file is plain text, one step a line, times in minutes; the steps run in time order
// (file order at the same time). Blank lines and lines starting with '#' are skipped:
//   TIME PATH = VALUE                    property assignment, e.g. 0.000 430GC.Detector.Electronics = On
//   TIME PATH = START to END in MINUTES  ramp of a property with ramp syntax (the oven temperature
//                                        program), e.g. 0.050 430GC.Temperature.Nominal = 50 to 54 in 0.05
//   TIME PATH [NAME=VALUE ...]           command, e.g. 0.000 430GC.Sampler.Inject Volume=1 Position=1
// As the host does, the run broadcasts Start before the program and Stop after it, and puts a
// RunStart broadcast step right after the Inject step (without one, before the first step after
// time 0), where the timed part of the program begins.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Dionex.Chromeleon.Symbols;
using HostApi;

namespace HostProgram
{
    internal static partial class Program
    {
        private static readonly Dictionary<HostChannel, int> m_PointsPerChannel = new Dictionary<HostChannel, int>();

        /// <summary>The thread of the current or last run, or null.</summary>
        private static Thread m_RunThread;

        static partial void RegisterRunCommands()
        {
            // Data points arrive in runs and in manual acquisitions alike: once connected, they are
            // counted per channel and each channel's end of data is printed (connect is registered
            // before this).
            Action<string[]> connect;
            if (m_Commands.TryGetValue("connect", out connect))
            {
                bool hooked = false;
                m_Commands["connect"] = words =>
                {
                    connect(words);
                    if (!hooked)
                    {
                        hooked = true;
                        m_DDK.DataReceived += DDK_DataReceived;
                        m_DDK.DataComplete += DDK_DataComplete;
                        m_DDK.SampleAbortRequested += (device, reason) => Console.WriteLine("{0} aborts the sample: {1}", device.Path, reason);
                    }
                };
            }
            m_Commands["run"] = words =>
            {
                if (m_DDK == null || m_DDK.Devices.Count == 0)
                {
                    throw new InvalidOperationException("not connected");
                }
                if (m_RunThread != null && m_RunThread.IsAlive)
                {
                    throw new InvalidOperationException("a run is already running");
                }
                List<IProgramStep> steps;
                try
                {
                    steps = ReadMethod(words[1]);
                }
                catch (ArgumentException exception)
                {
                    // The host refuses a value outside its property's range (or an unknown
                    // symbol) when it reads the method.
                    Console.WriteLine("preflight failed: " + exception.Message);
                    return;
                }
                var sampleContext = new HostRunContext(steps) { IsSample = true };

                // Semantic check, then the sample of a one-sample batch; the rules' errors and
                // warnings are printed as audit messages as they arrive.
                sampleContext.IsSemanticCheck = true;
                int errors = CountErrors(m_DDK.Preflight(sampleContext));
                sampleContext.IsSemanticCheck = false;
                errors += CountErrors(m_DDK.BatchPreflight(new[] { CreateSample(sampleContext, steps) }));
                if (errors == 0)
                {
                    // Just before the run: the pre-execution check.
                    sampleContext.IsPreExecCheck = true;
                    errors = CountErrors(m_DDK.Preflight(sampleContext));
                    sampleContext.IsPreExecCheck = false;
                }
                if (errors > 0)
                {
                    m_DDK.RaiseSequenceEnd();
                    Console.WriteLine("preflight failed: {0} error(s), not run", errors);
                    return;
                }
                Console.WriteLine("preflight passed; run started ({0} min)", sampleContext.ProgramTime.Minutes.ToString(CultureInfo.InvariantCulture));
                lock (m_PointsPerChannel)
                {
                    m_PointsPerChannel.Clear();
                }
                m_RunThread = new Thread(() => Run(sampleContext)) { IsBackground = true };
                m_RunThread.Start();
            };
            m_Commands["abort"] = words =>
            {
                if (m_RunThread == null || !m_RunThread.IsAlive)
                {
                    Console.WriteLine("no run");
                    return;
                }
                m_DDK.Abort();
            };
        }

        private static void Run(HostRunContext sampleContext)
        {
            try
            {
                m_DDK.RaiseBroadcast(Broadcast.Start);
                bool completed = m_DDK.RunSteps(sampleContext);
                m_DDK.RaiseBroadcast(Broadcast.Stop);
                m_DDK.RaiseSequenceEnd();
                lock (m_PointsPerChannel)
                {
                    foreach (KeyValuePair<HostChannel, int> channel in m_PointsPerChannel)
                    {
                        Console.WriteLine("{0}: {1} data points", channel.Key.Path, channel.Value);
                    }
                }
                if (!completed)
                {
                    // The host closes the data of an aborted sample itself.
                    foreach (HostChannel channel in m_DDK.Devices.OfType<HostChannel>())
                    {
                        channel.ClearData();
                    }
                }
                Console.WriteLine(completed ? "run ended" : "run aborted");
            }
            catch (Exception exception) when (!(exception is ThreadAbortException))
            {
                Console.WriteLine("run error: " + exception.Message);
            }
        }

        /// <summary>
        /// The steps of a method file in time order, with the RunStart broadcast step added.
        /// </summary>
        private static List<IProgramStep> ReadMethod(string file)
        {
            var steps = new List<IProgramStep>();
            int lineNumber = 0;
            foreach (string line in File.ReadAllLines(file))
            {
                lineNumber++;
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                try
                {
                    steps.Add(ReadStep(words));
                }
                catch (Exception exception)
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} line {1}: {2}", file, lineNumber, exception.Message));
                }
            }

            // A program runs in time order; steps at the same time keep their order in the file.
            steps = steps.OrderBy(x => x.Retention.Minutes).ToList();
            int inject = steps.FindIndex(x => x is HostCommandStep && ((HostCommand)((HostCommandStep)x).Command).InjectHandler != null);
            int runStart = inject >= 0 ? inject + 1 : steps.FindIndex(x => x.Retention.Minutes > 0);
            steps.Insert(runStart >= 0 ? runStart : steps.Count, new HostBroadcastStep(inject >= 0 ? steps[inject].Retention.Minutes : 0.0, Broadcast.RunStart));
            return steps;
        }

        private static IProgramStep ReadStep(string[] words)
        {
            double minutes = double.Parse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture);
            if (words.Length > 2 && words[2] == "=")
            {
                string[] value = words.Skip(3).ToArray();
                if (value.Length == 5 && string.Equals(value[1], "to", StringComparison.OrdinalIgnoreCase) && string.Equals(value[3], "in", StringComparison.OrdinalIgnoreCase))
                {
                    var property = m_DDK.FindSymbol(words[1]) as HostProperty;
                    if (property == null || !property.RampSyntax)
                    {
                        throw new ArgumentException("no property with ramps " + words[1]);
                    }
                    return new HostRampStep(minutes, property.CreateValue(value[0]), property.CreateValue(value[2]), double.Parse(value[4], NumberStyles.Float, CultureInfo.InvariantCulture));
                }
                return m_DDK.CreatePropertyStep(minutes, words[1], string.Join(" ", value));
            }
            return m_DDK.CreateCommandStep(minutes, words[1], words.Skip(2).Select(x => x.Split(new[] { '=' }, 2))
                .ToDictionary(x => x[0], x => x.Length > 1 ? x[1] : string.Empty));
        }

        /// <summary>
        /// The sample of the run: vial and volume of its Inject step, else those of the inject
        /// handler's properties.
        /// </summary>
        private static HostSamplePreflight CreateSample(IRunContext runContext, IEnumerable<IProgramStep> steps)
        {
            string position = string.Empty;
            double volume = 0.0;
            HostCommandStep inject = steps.OfType<HostCommandStep>().FirstOrDefault(x => ((HostCommand)x.Command).InjectHandler != null);
            if (inject != null)
            {
                HostInjectHandler handler = ((HostCommand)inject.Command).InjectHandler;
                var positionValue = inject.ParameterValues.OfType<IIntParameterValue>().FirstOrDefault();
                var volumeValue = inject.ParameterValues.OfType<IDoubleParameterValue>().FirstOrDefault();
                int? vial = positionValue != null ? positionValue.Value : handler.PositionProperty.Value;
                position = vial.HasValue ? vial.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
                volume = (volumeValue != null ? volumeValue.Value : handler.VolumeProperty.Value).GetValueOrDefault();
            }
            return new HostSamplePreflight(runContext, position, volume, SampleType.Sample);
        }

        private static int CountErrors(HostPreflightResult result)
        {
            return result.Messages.Count(x => x.Level == AuditLevel.Error);
        }

        private static void DDK_DataReceived(HostChannel channel, DataPointEx[] points)
        {
            lock (m_PointsPerChannel)
            {
                int count;
                m_PointsPerChannel.TryGetValue(channel, out count);
                m_PointsPerChannel[channel] = count + points.Length;
            }
        }

        private static void DDK_DataComplete(HostChannel channel)
        {
            Console.WriteLine("{0}: end of data, {1} points", channel.Path, channel.Points.Count);
        }
    }
}
