// Stand-in for the host's driver handling: connect, disconnect, the symbol tree, property writes and commands.
using System;
using System.Linq;
using HostApi;
using MELVIDOR.GC.Serialization;
using RALVORA.Common.Schema.ConfigurationParameters;

namespace HostProgram
{
    internal static partial class Program
    {
        static partial void RegisterDriverCommands()
        {
            m_Commands["connect"] = words =>
            {
                if (m_DDK == null)
                {
                    m_DDK = new HostDDK();
                }
                if (m_Driver == null)
                {
                    m_Driver = new RALVORA.Driver.MelvidorGCDriver();
                }
                bool first = m_DDK.Devices.Count == 0;
                string configuration = m_StoredConfiguration;
                if (configuration == null && first)
                {
                    // Nothing stored: the configuration of the simulated instrument, read through
                    // the driver as the configuration dialog reads it.
                    SimulationConfiguration simulation = words.Length > 1
                        ? (SimulationConfiguration)Enum.Parse(typeof(SimulationConfiguration), words[1], true)
                        : SimulationConfiguration.SSLFID;
                    m_Driver.OnSendReceive(m_DDK, SendReceiveTools.BuildRequest("RetrieveConfiguration", string.Empty, "3900", "True", simulation.ToString()), out configuration);
                }
                if (configuration != null)
                {
                    m_Driver.Configuration = configuration;
                }
                if (first)
                {
                    // The host sets the configuration before Init, which builds the symbols from it.
                    m_DDK.AuditMessageReceived += message => Console.WriteLine(message);
                    // The driver asks the host to disconnect when it loses the instrument; the
                    // device's Connect and Disconnect commands ask the same.
                    m_DDK.ConnectRequested += (sender, e) => RunLater("connect");
                    m_DDK.DisconnectRequested += (sender, e) => RunLater("disconnect");
                    m_Driver.InitPorts(m_DDK);
                    m_Driver.Init(m_DDK);
                }
                m_Driver.Connect();
                m_DDK.SetConnected(true);
                Console.WriteLine("connected");
            };
            m_Commands["disconnect"] = words =>
            {
                m_Driver.Disconnect();
                m_DDK.SetConnected(false);
                Console.WriteLine("disconnected");
            };
            m_Commands["symbols"] = words =>
            {
                foreach (HostSymbol symbol in m_DDK.TopLevelDevices.SelectMany(x => x.Walk()))
                {
                    var property = symbol as HostProperty;
                    Console.WriteLine(property != null
                        ? string.Format("{0} = {1} {2}", symbol.Path, property.ValueText, property.UnitText).TrimEnd()
                        : string.Format("{0} ({1})", symbol.Path, symbol.Type));
                }
            };
            m_Commands["get"] = words =>
            {
                HostProperty property = FindProperty(words[1]);
                Console.WriteLine(string.Format("{0} = {1} {2}", property.Path, property.ValueText, property.UnitText).TrimEnd());
            };
            m_Commands["set"] = words =>
            {
                PrintResult(FindProperty(words[1]).SetFromUser(words[2]));
            };
            m_Commands["do"] = words =>
            {
                var command = m_DDK.FindSymbol(words[1]) as HostCommand;
                if (command == null)
                {
                    throw new ArgumentException("no command " + words[1]);
                }
                PrintResult(command.ExecuteFromUser(words.Skip(2).Select(x => x.Split(new[] { '=' }, 2))
                    .ToDictionary(x => x[0], x => x.Length > 1 ? x[1] : string.Empty)));
            };
        }

        static partial void Quit()
        {
            // The host calls Exit only on a driver it has initialized.
            if (m_Driver != null && m_DDK != null && m_DDK.Devices.Count > 0)
            {
                m_Driver.Exit();
            }
        }

        /// <summary>
        /// Runs a command once the request that asked for it has returned.
        /// </summary>
        private static void RunLater(string command)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    m_Commands[command](new[] { command });
                }
                catch (Exception exception)
                {
                    Console.WriteLine("error: " + exception.Message);
                }
            });
        }

        private static HostProperty FindProperty(string path)
        {
            var property = m_DDK.FindSymbol(path) as HostProperty;
            if (property == null)
            {
                throw new ArgumentException("no property " + path);
            }
            return property;
        }

        private static void PrintResult(HostPreflightResult result)
        {
            Console.WriteLine(result.HasErrors ? "refused" : "done");
        }
    }
}
