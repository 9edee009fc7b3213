// Stand-in for the host's handling of a method as a sample: reading a method file's lines into
// program steps, the sample's preflight and its run.
//
// A method is plain text, one step a line, times in minutes; the steps run in time order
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
using System.Linq;
using Dionex.Chromeleon.Symbols;

namespace HostApi
{
    public partial class HostDDK
    {
        /// <summary>
        /// The steps of a method in time order, with the RunStart broadcast step added. A line the
        /// host cannot read (an unknown symbol, a value outside its property's range) throws an
        /// ArgumentException naming the source and the line.
        /// </summary>
        public List<IProgramStep> ReadMethod(string source, IEnumerable<string> lines)
        {
            var steps = new List<IProgramStep>();
            int lineNumber = 0;
            foreach (string line in lines)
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
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} line {1}: {2}", source, lineNumber, exception.Message));
                }
            }

            // A program runs in time order; steps at the same time keep their order in the file.
            steps = steps.OrderBy(x => x.Retention.Minutes).ToList();
            int inject = steps.FindIndex(x => x is HostCommandStep && ((HostCommand)((HostCommandStep)x).Command).InjectHandler != null);
            int runStart = inject >= 0 ? inject + 1 : steps.FindIndex(x => x.Retention.Minutes > 0);
            steps.Insert(runStart >= 0 ? runStart : steps.Count, new HostBroadcastStep(inject >= 0 ? steps[inject].Retention.Minutes : 0.0, Broadcast.RunStart));
            return steps;
        }

        /// <summary>
        /// Semantic check, then the sample of a one-sample batch, then, if neither found an error,
        /// the pre-execution check: the messages of all.
        /// </summary>
        public List<HostAuditMessage> PreflightSample(HostRunContext sample)
        {
            var messages = new List<HostAuditMessage>();
            sample.IsSemanticCheck = true;
            messages.AddRange(Preflight(sample).Messages);
            sample.IsSemanticCheck = false;
            messages.AddRange(BatchPreflight(new[] { CreateSample(sample) }).Messages);
            if (!messages.Any(x => x.Level == AuditLevel.Error))
            {
                // Just before the run: the pre-execution check.
                sample.IsPreExecCheck = true;
                messages.AddRange(Preflight(sample).Messages);
                sample.IsPreExecCheck = false;
            }
            return messages;
        }

        /// <summary>
        /// Runs the sample between the Start and Stop broadcasts and ends the sequence; false if
        /// the run was aborted.
        /// </summary>
        public bool RunSample(HostRunContext sample)
        {
            RaiseBroadcast(Broadcast.Start);
            bool completed = RunSteps(sample);
            RaiseBroadcast(Broadcast.Stop);
            RaiseSequenceEnd();
            return completed;
        }

        private IProgramStep ReadStep(string[] words)
        {
            double minutes = double.Parse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture);
            if (words.Length > 2 && words[2] == "=")
            {
                string[] value = words.Skip(3).ToArray();
                if (value.Length == 5 && string.Equals(value[1], "to", StringComparison.OrdinalIgnoreCase) && string.Equals(value[3], "in", StringComparison.OrdinalIgnoreCase))
                {
                    var property = FindSymbol(words[1]) as HostProperty;
                    if (property == null || !property.RampSyntax)
                    {
                        throw new ArgumentException("no property with ramps " + words[1]);
                    }
                    return new HostRampStep(minutes, property.CreateValue(value[0]), property.CreateValue(value[2]), double.Parse(value[4], NumberStyles.Float, CultureInfo.InvariantCulture));
                }
                return CreatePropertyStep(minutes, words[1], string.Join(" ", value));
            }
            return CreateCommandStep(minutes, words[1], words.Skip(2).Select(x => x.Split(new[] { '=' }, 2))
                .ToDictionary(x => x[0], x => x.Length > 1 ? x[1] : string.Empty));
        }

        /// <summary>
        /// The sample of the run: vial and volume of its Inject step, else those of the inject
        /// handler's properties.
        /// </summary>
        private static HostSamplePreflight CreateSample(HostRunContext runContext)
        {
            string position = string.Empty;
            double volume = 0.0;
            HostCommandStep inject = runContext.ProgramSteps.OfType<HostCommandStep>().FirstOrDefault(x => ((HostCommand)x.Command).InjectHandler != null);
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
    }
}
