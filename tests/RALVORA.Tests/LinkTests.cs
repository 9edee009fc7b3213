using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dionex.Chromeleon.Symbols;
using HostApi;
using MELVIDOR.GC.Serialization;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver;
using Xunit;

namespace RALVORA.Tests
{
    /// <summary>
    /// The driver with Simulation off, over TCP to the loopback instrument (stubs/Instrument, started
    /// as a child process; the driver reaches it through the configuration's IPAddress).
    /// </summary>
    public class LinkTests : IDisposable
    {
        private const string InstrumentAddress = "127.0.0.1";

        private readonly List<string> m_InstrumentOutput = new List<string>();
        private readonly HostDDK m_DDK = new HostDDK();
        private readonly MelvidorGCDriver m_Driver = new MelvidorGCDriver();
        private readonly int m_DataPort = FreePort();
        private Process m_Instrument;
        private bool m_Initialized;

        [Fact]
        public void ConnectReadsTheConfigurationOverLoopback()
        {
            StartInstrument();
            string stored = RetrieveConfiguration();
            var configuration = new Configuration();
            configuration.DeserializeFromChromeleonConfiguration(stored);
            Assert.Equal(DetectorType.FID, configuration.Driver.Detector.Type);
            Assert.Equal(m_DataPort, configuration.Driver.General.DataTCPPort);

            // Connect compares the configuration read from the instrument with the stored one.
            Connect(stored);
            WaitFor(() => Value("430GC.Temperature.Value") == "50");
            // Connect again while connected: the first link is closed before the new one opens.
            m_Driver.Connect();
            WaitFor(() => Value("430GC.Temperature.Value") == "50");
            m_Driver.Disconnect();
            WaitFor(() => InstrumentSaid("break connection"));
        }

        [Fact]
        public void ParameterWriteIsReadBack()
        {
            StartInstrument();
            Connect(RetrieveConfiguration());
            Assert.False(((HostProperty)m_DDK.FindSymbol("430GC.Temperature.Nominal")).SetFromUser("80").HasErrors);
            // The instrument moves the actual value with the set point; the poll reads it back.
            WaitFor(() => Value("430GC.Temperature.Value") == "80");
        }

        [Fact]
        public void FrontPanelChangesAndErrorsReachTheDriver()
        {
            StartInstrument("OnColumnTCD");
            Connect(RetrieveConfiguration());
            string missingVial = null;
            m_DDK.MissingVial += (handler, message) => missingVial = message;
            // What the instrument shows at the first poll is the driver's baseline; changes come after.
            Thread.Sleep(1500);
            Panel("set 17 95");
            // The range the detector works at moves, as a range program moves it; its set point stays.
            Panel("set 288 2");
            Panel("error 56");
            WaitFor(() => Audit("has changed on the GC") && Audit("Code: 56, Message: FID flame out") && Value("430GC.Detector.DetectorRange") == "5.00");
            Thread.Sleep(1100);
            Assert.False(Audit("DetectorRange"));
            Panel("error 26");
            WaitFor(() => missingVial != null);
            Assert.Contains("vial", missingVial);
        }

        [Theory]
        [InlineData("10", 15, 45)]
        // At 1.25 points/s the run's last packet holds no point.
        [InlineData("1.25", 3, 3)]
        public void RunDataArrivesOnTheDataPort(string rate, int minimum, int maximum)
        {
            StartInstrument();
            Connect(RetrieveConfiguration());
            int points = 0;
            bool complete = false;
            m_DDK.DataReceived += (channel, data) => Interlocked.Add(ref points, data.Length);
            m_DDK.DataComplete += channel => complete = true;

            // A short run: the instrument's run lasts its oven program (3 s here), inside the acquisition.
            var oven = (HostProperty)m_DDK.FindSymbol("430GC.Temperature.Nominal");
            var steps = new List<IProgramStep>
            {
                m_DDK.CreatePropertyStep(0, "430GC.Detector.DataCollectionRate", rate),
                m_DDK.CreateCommandStep(0, "430GC.Detector.AcqOn", new Dictionary<string, string>()),
                m_DDK.CreateCommandStep(0, "430GC.Sampler.Inject", new Dictionary<string, string> { { "Volume", "1" }, { "Position", "1" } }),
                new HostBroadcastStep(0, Broadcast.RunStart),
                new HostRampStep(0, oven.CreateValue("50"), oven.CreateValue("54"), 0.05),
                m_DDK.CreateCommandStep(0.06, "430GC.Detector.AcqOff", new Dictionary<string, string>()),
            };
            // As the host: the check just before the run, then the run.
            var run = new HostRunContext(steps) { IsSample = true, IsPreExecCheck = true };
            Assert.False(m_DDK.Preflight(run).HasErrors);
            run.IsPreExecCheck = false;
            m_DDK.RaiseBroadcast(Broadcast.Start);
            using (new Timer(x => m_DDK.Abort(), null, 20000, Timeout.Infinite))
            {
                Assert.True(m_DDK.RunSteps(run));
            }
            m_DDK.RaiseBroadcast(Broadcast.Stop);
            WaitFor(() => complete);
            Assert.InRange(points, minimum, maximum);
        }

        [Fact]
        public void StoppingTheInstrumentReportsTheConnectionLost()
        {
            StartInstrument();
            Connect(RetrieveConfiguration());
            bool lost = false;
            m_DDK.DisconnectRequested += (sender, e) => lost = true;
            Panel("quit");
            WaitFor(() => lost && m_DDK.AuditMessages.Any(x => x.Level == AuditLevel.Error));
        }

        public void Dispose()
        {
            if (m_Initialized)
            {
                m_Driver.Exit();
            }
            if (m_Instrument != null)
            {
                if (!m_Instrument.HasExited)
                {
                    m_Instrument.StandardInput.Close();
                    if (!m_Instrument.WaitForExit(5000))
                    {
                        m_Instrument.Kill();
                    }
                }
                m_Instrument.Dispose();
            }
        }

        private string RetrieveConfiguration()
        {
            string configuration;
            m_Driver.OnSendReceive(m_DDK, SendReceiveTools.BuildRequest("RetrieveConfiguration", InstrumentAddress,
                m_DataPort.ToString(CultureInfo.InvariantCulture), "False", SimulationConfiguration.SSLFID.ToString()), out configuration);
            Assert.StartsWith("<", configuration);
            return configuration;
        }

        /// <summary>
        /// As the host program's connect: the stored configuration, InitPorts and Init, Connect; then
        /// the first poll (the preflight reads its values).
        /// </summary>
        private void Connect(string configuration)
        {
            m_Driver.Configuration = configuration;
            m_Driver.InitPorts(m_DDK);
            m_Driver.Init(m_DDK);
            m_Initialized = true;
            m_Driver.Connect();
            m_DDK.SetConnected(true);
            WaitFor(() => Value("430GC.RunState") == "Ready");
        }

        private string Value(string path)
        {
            return ((HostProperty)m_DDK.FindSymbol(path)).ValueText;
        }

        private bool Audit(string text)
        {
            return m_DDK.AuditMessages.Any(x => x.Text.Contains(text));
        }

        private bool InstrumentSaid(string text)
        {
            lock (m_InstrumentOutput)
            {
                return m_InstrumentOutput.Any(x => x.Contains(text));
            }
        }

        /// <summary>
        /// A line typed at the instrument's console.
        /// </summary>
        private void Panel(string line)
        {
            m_Instrument.StandardInput.WriteLine(line);
            m_Instrument.StandardInput.Flush();
        }

        /// <summary>
        /// Starts stubs/Instrument (built with the solution) in the given configuration and waits until it listens.
        /// </summary>
        private void StartInstrument(string configuration = "SSLFID")
        {
            var output = new DirectoryInfo(Path.GetDirectoryName(typeof(LinkTests).Assembly.Location));
            string root = output.Parent.Parent.Parent.Parent.Parent.FullName;
            string exe = Path.Combine(root, "stubs", "Instrument", "bin", output.Parent.Name, output.Name, "Instrument.exe");
            Assert.True(File.Exists(exe), exe + " is not built");
            m_Instrument = new Process
            {
                StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" --config " + configuration)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                },
            };
            DataReceivedEventHandler keep = (sender, e) =>
            {
                lock (m_InstrumentOutput)
                {
                    m_InstrumentOutput.Add(e.Data ?? string.Empty);
                }
            };
            m_Instrument.OutputDataReceived += keep;
            m_Instrument.ErrorDataReceived += keep;
            m_Instrument.Start();
            m_Instrument.BeginOutputReadLine();
            m_Instrument.BeginErrorReadLine();
            WaitFor(() => InstrumentSaid("listening") || m_Instrument.HasExited);
            Assert.False(m_Instrument.HasExited, "the instrument did not start: " + InstrumentOutput());
        }

        private void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition())
            {
                if (DateTime.Now >= end)
                {
                    Assert.Fail("timed out; instrument: " + InstrumentOutput() + "; audit: " + string.Join(" | ", m_DDK.AuditMessages.Select(x => x.Text)));
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// What the instrument has written so far (its output arrives on another thread).
        /// </summary>
        private string InstrumentOutput()
        {
            lock (m_InstrumentOutput)
            {
                return string.Join(" | ", m_InstrumentOutput);
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Any, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
