/*
 * Test helper that brings up the driver against a host stub and drives it as the host would. The
 * constructor fetches the simulated instrument's configuration text, optionally edits it through a
 * parsed Configuration, then initializes ports and the driver. If asked, it connects and waits for
 * the run state to read "Ready". Tests then read property text and preflight or run samples built
 * from method lines. Dispose disconnects only when connected, then exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using HostApi;
using MELVIDOR.GC.Serialization;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver;
using Xunit;

namespace RALVORA.Tests
{
    /// <summary>
    /// The driver joined as the host program joins it: HostDDK, the configuration of the simulated
    /// instrument read through OnSendReceive (changed if asked), InitPorts, Init and, if asked,
    /// Connect.
    /// </summary>
    internal sealed class SimulatedGC : IDisposable
    {
        /// <summary>
        /// Set only after a connect in the constructor, so Dispose calls Disconnect only on
        /// instances that connected.
        /// </summary>
        private readonly bool m_Connected;

        public SimulatedGC(string simulation, bool connect, Action<Configuration> change = null)
        {
            DDK = new HostDDK();
            Driver = new MelvidorGCDriver();
            string text;
            // The configuration text comes back through the out parameter; the call's return value
            // is not used.
            Driver.OnSendReceive(DDK, SendReceiveTools.BuildRequest("RetrieveConfiguration", string.Empty, "3900", "True", simulation), out text);
            // Without a change callback the raw text goes to the driver untouched; with one it is
            // parsed, edited and serialized back.
            if (change != null)
            {
                var configuration = new Configuration();
                configuration.DeserializeFromChromeleonConfiguration(text);
                change(configuration);
                text = configuration.SerializeToChromeleonConfiguration();
            }
            Driver.Configuration = text;
            Driver.InitPorts(DDK);
            Driver.Init(DDK);
            if (connect)
            {
                Driver.Connect();
                DDK.SetConnected(true);
                m_Connected = true;
                // The test fails if RunState is not "Ready" within 10 seconds.
                Assert.True(WaitFor(() => Text("430GC.RunState") == "Ready", 10));
            }
        }

        public HostDDK DDK { get; private set; }
        public MelvidorGCDriver Driver { get; private set; }

        public string Text(string path)
        {
            // The path must name a property, since any other symbol kind fails the cast.
            return ((HostProperty)DDK.FindSymbol(path)).ValueText;
        }

        /// <summary>
        /// A sample run of a method read as the host program reads a method file.
        /// </summary>
        public HostRunContext Sample(params string[] method)
        {
            return new HostRunContext(DDK.ReadMethod("method", method)) { IsSample = true };
        }

        public List<HostAuditMessage> Preflight(HostRunContext sample)
        {
            return DDK.PreflightSample(sample);
        }

        public bool Run(HostRunContext sample)
        {
            return DDK.RunSample(sample);
        }

        public void Dispose()
        {
            if (m_Connected)
            {
                Driver.Disconnect();
            }
            Driver.Exit();
        }

        /// <summary>
        /// Polls every 50 ms and returns true as soon as the condition holds. It returns false once
        /// more than the given seconds have passed. The condition is checked at least once, even
        /// with zero seconds.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(seconds))
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
