/*
 * Aborts the current sample when the GC leaves its Running state noticeably earlier than the
 * program time, for example when the run is stopped from its front panel. The Start and Stop
 * broadcasts bracket the data system's run. The preflight-to-run transfer records the expected
 * program time for sample and emergency runs. UpdateGCState, fed with GC run states, times each
 * Running period and compares it with that expectation. All three paths share their state under
 * one lock.
 */
using System;
using Dionex.Chromeleon.Symbols;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;

namespace RALVORA.Driver.Flight
{
    internal sealed class RunAbortedMonitor : IDisposable
    {
        private MelvidorGCDevice m_Device;
        private bool m_InChromeleonRun;
        private DateTime m_GCStartTime;
        /// <summary>
        /// Expected run duration; it keeps its previous value when a run is neither a sample nor an
        /// emergency run.
        /// </summary>
        private TimeSpan m_GCRuntime;
        private RunState m_LastRunState;
        private object m_Lock;

        public RunAbortedMonitor(MelvidorGCDevice device)
        {
            m_Device = device;
            m_Device.ChromeleonDevice.OnBroadcast += ChromeleonDevice_OnBroadcast;
            m_Device.ChromeleonDevice.OnTransferPreflightToRun += ChromeleonDevice_OnTransferPreflightToRun;
            m_InChromeleonRun = false;
            m_LastRunState = RunState.Ready;
            m_Lock = new Object();
        }

        /// <summary>
        /// After this, UpdateGCState ignores GC state changes until the next Start broadcast, so
        /// the GC stopping as a result cannot trigger a second abort.
        /// </summary>
        public void RunAbortedByChromeleon()
        {
            m_InChromeleonRun = false;
        }

        public void UpdateGCState(RunState runState)
        {
            lock (m_Lock)
            {
                if (m_InChromeleonRun)
                {
                    // Only transitions into or out of Running are acted on; a change between two
                    // non-running states is not.
                    if (IsGCInRun(runState) != IsGCInRun(m_LastRunState))
                    {
                        if (IsGCInRun(runState))
                        {
                            m_GCStartTime = DateTime.Now;
                        }
                        else
                        {
                            TimeSpan gcRunTime = DateTime.Now - m_GCStartTime;
                            // Example: with a 20-minute program the threshold is 19:50, so a GC
                            // run that ends after 12 minutes aborts the sample and one lasting
                            // 19:55 does not. With no runtime recorded, the threshold is negative
                            // and no abort occurs.
                            TimeSpan minRuntime = m_GCRuntime - new TimeSpan(0, 0, 10); // Allow 10 seconds for exceptions

                            // Runtime is more than 10 seconds shorter than expected, so abort the run
                            if (gcRunTime < minRuntime)
                            {
                                m_Device.ChromeleonDevice.AbortSample(AuditMessageResources.RunHasBeenAbortedFromTheGCFrontPanel);
                            }
                        }
                    }

                    // The state is tracked only while in a run; the Start broadcast resets it to
                    // Ready so the first Running counts as an edge.
                    m_LastRunState = runState;
                }
            }
        }

        /// <summary>
        /// Detaches both device events attached in the constructor.
        /// </summary>
        public void Dispose()
        {
            m_Device.ChromeleonDevice.OnBroadcast -= ChromeleonDevice_OnBroadcast;
            m_Device.ChromeleonDevice.OnTransferPreflightToRun -= ChromeleonDevice_OnTransferPreflightToRun;
        }

        /// <summary>
        /// Only Running counts as running; every other state counts as out of run.
        /// </summary>
        private static bool IsGCInRun(RunState runState)
        {
            return runState == RunState.Running;
        }

        private void ChromeleonDevice_OnTransferPreflightToRun(PreflightEventArgs args)
        {
            lock (m_Lock)
            {
                if (args.RunContext.IsSample || args.RunContext.IsEmergency)
                {
                    // Converts the program time in minutes into the expected duration; for
                    // example, 20 becomes twenty minutes.
                    m_GCRuntime = TimeSpan.FromMinutes(args.RunContext.ProgramTime.Minutes);
                }
            }
        }

        private void ChromeleonDevice_OnBroadcast(BroadcastEventArgs args)
        {
            lock (m_Lock)
            {
                if (args.Broadcast == Broadcast.Start)
                {
                    m_InChromeleonRun = true;
                    m_LastRunState = RunState.Ready;
                }

                // After Stop, GC state changes are no longer tracked or checked until the next
                // Start.
                if (args.Broadcast == Broadcast.Stop)
                {
                    m_InChromeleonRun = false;
                }
            }
        }
    }
}
