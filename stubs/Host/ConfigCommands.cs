// Stand-in for the host's instrument configuration: the configuration dialog plug-in and its report.
using System;
using HostApi;
using RALVORA.ConfigUI;

namespace HostProgram
{
    internal static partial class Program
    {
        static partial void RegisterConfigCommands()
        {
            m_Commands["config"] = words =>
            {
                // The dialog's requests go to the driver's OnSendReceive, so the driver is loaded
                // first (not initialized: connect does that with the stored configuration).
                if (m_DDK == null)
                {
                    m_DDK = new HostDDK();
                }
                if (m_Driver == null)
                {
                    m_Driver = new RALVORA.Driver.MelvidorGCDriver();
                }
                using (MelvidorGCConfig plugin = CreateConfigPlugin())
                {
                    if (plugin.ShowConfigurationDialog(new HostConfigDriverExchange(m_DDK, m_Driver)))
                    {
                        m_StoredConfiguration = plugin.Configuration;
                        Console.WriteLine("configuration stored: " + plugin.ConnectInfo);
                    }
                    else
                    {
                        Console.WriteLine("configuration cancelled");
                    }
                }
            };
            m_Commands["report"] = words =>
            {
                using (MelvidorGCConfig plugin = CreateConfigPlugin())
                {
                    Console.WriteLine(plugin.ConfigurationReport);
                }
            };
        }

        /// <summary>
        /// The plug-in holding the stored configuration, if any.
        /// </summary>
        private static MelvidorGCConfig CreateConfigPlugin()
        {
            MelvidorGCConfig plugin = new MelvidorGCConfig();
            if (m_StoredConfiguration != null)
            {
                plugin.Configuration = m_StoredConfiguration;
            }
            return plugin;
        }
    }
}
