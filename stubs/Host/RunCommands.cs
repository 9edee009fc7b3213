// Stand-in for the host's method runs: `run FILE` preflights a method file and runs it as a sample, `abort` stops the run.
// The method file's line forms are read by HostDDK.ReadMethod (stubs/HostApi/HostMethod.cs).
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
                HostRunContext sampleContext;
                try
                {
                    sampleContext = new HostRunContext(m_DDK.ReadMethod(words[1], File.ReadAllLines(words[1]))) { IsSample = true };
                }
                catch (ArgumentException exception)
                {
                    // The host refuses a value outside its property's range (or an unknown
                    // symbol) when it reads the method.
                    Console.WriteLine("preflight failed: " + exception.Message);
                    return;
                }

                // The rules' errors and warnings are printed as audit messages as they arrive.
                int errors = m_DDK.PreflightSample(sampleContext).Count(x => x.Level == AuditLevel.Error);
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
                bool completed = m_DDK.RunSample(sampleContext);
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
