// Stand-in for the host program: reads one command a line from standard input, makes the host's
// calls to the driver and the two plug-ins, and prints what comes back.
using System;
using System.Collections.Generic;

namespace HostProgram
{
    internal static partial class Program
    {
        private static readonly Dictionary<string, Action<string[]>> m_Commands =
            new Dictionary<string, Action<string[]>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The host's API, holding the driver's symbols.</summary>
        private static HostApi.HostDDK m_DDK;

        /// <summary>The driver, created and initialized once.</summary>
        private static RALVORA.Driver.MelvidorGCDriver m_Driver;

        /// <summary>The configuration stored for the driver (by the configuration dialog), or null.</summary>
        private static string m_StoredConfiguration;

        [STAThread]
        private static int Main()
        {
            RegisterDriverCommands();
            RegisterRunCommands();
            RegisterConfigCommands();
            RegisterEditCommands();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (string.Equals(words[0], "quit", StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }

                Action<string[]> command;
                if (!m_Commands.TryGetValue(words[0], out command))
                {
                    Console.WriteLine("unknown command: " + words[0]);
                    continue;
                }
                try
                {
                    command(words);
                }
                catch (Exception exception)
                {
                    Console.WriteLine("error: " + exception.Message);
                }
            }

            Quit();
            return 0;
        }

        static partial void RegisterDriverCommands();

        static partial void RegisterRunCommands();

        static partial void RegisterConfigCommands();

        static partial void RegisterEditCommands();

        static partial void Quit();
    }
}
