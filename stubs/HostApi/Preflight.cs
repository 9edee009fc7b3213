// Stand-in for the host API's preflight and broadcast events (Dionex.Chromeleon.Symbols).
using System;

namespace Dionex.Chromeleon.Symbols
{
    public enum SampleType
    {
        Sample
    }

    public delegate void PreflightEventHandler(PreflightEventArgs args);

    public delegate void BatchPreflightEventHandler(BatchPreflightEventArgs args);

    public delegate void SamplePreflightEventHandler(SamplePreflightEventArgs args);

    public delegate void SequencePreflightEventHandler(SequencePreflightEventArgs args);

    public delegate void BroadcastEventHandler(BroadcastEventArgs args);

    public partial class PreflightEventArgs : EventArgs
    {
        public PreflightEventArgs(IRunContext runContext)
        {
            RunContext = runContext;
        }

        public IRunContext RunContext { get; private set; }
    }

    /// <summary>
    /// Start of the preflight of a batch (sequence) of samples.
    /// </summary>
    public partial class BatchPreflightEventArgs : EventArgs
    {
    }

    /// <summary>
    /// One sample of a batch preflight.
    /// </summary>
    public partial class SamplePreflightEventArgs : EventArgs
    {
        public SamplePreflightEventArgs(ISamplePreflight samplePreflight)
        {
            SamplePreflight = samplePreflight;
        }

        public ISamplePreflight SamplePreflight { get; private set; }
    }

    public partial class SequencePreflightEventArgs : EventArgs
    {
    }

    public partial interface ISamplePreflight
    {
        IRunContext RunContext { get; }

        /// <summary>
        /// Vial position as written in the sample list.
        /// </summary>
        string Position { get; }

        double InjectVolume { get; }

        SampleType SampleType { get; }
    }

    public partial class BroadcastEventArgs : EventArgs
    {
        public BroadcastEventArgs(Broadcast broadcast)
        {
            Broadcast = broadcast;
        }

        public Broadcast Broadcast { get; private set; }
    }
}
