// Stand-in for the host API's configuration plug-in interfaces (Dionex.Chromeleon.DDK) and the host's routing of the plug-in's requests to the driver.
using System;
using System.Windows.Forms;
using Dionex.Chromeleon.DDK;

namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// Names the icon the host shows for the instrument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomIconAttribute : Attribute
    {
        public CustomIconAttribute(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }

    /// <summary>
    /// The configuration plug-in, as the host calls it: Configuration is set before the dialog is
    /// shown and read after it returns true.
    /// </summary>
    public partial interface IConfigurationPlugin
    {
        string Configuration { get; set; }
        string ConfigurationReport { get; }
        string ConnectInfo { get; }
        bool ShowConfigurationDialog(IConfigDriverExchange configDriverExchange);
    }

    /// <summary>
    /// A plug-in describing the instruments it configures.
    /// </summary>
    public partial interface IConfigurationDescriptors
    {
    }

    /// <summary>
    /// An instrument of the configuration.
    /// </summary>
    public partial class InstrumentID
    {
    }

    /// <summary>
    /// What the host hands to the configuration dialog.
    /// </summary>
    public partial interface IConfigDriverExchange
    {
        IWin32Window ParentWindow { get; }
    }

    /// <summary>
    /// Sends a request to the driver (its OnSendReceive) and returns the answer.
    /// </summary>
    public partial interface IConfigSendReceive
    {
        void SendReceiveEx(string input, out string output);
    }
}

namespace HostApi
{
    /// <summary>
    /// The host's side of a configuration dialog: SendReceiveEx goes to the driver's OnSendReceive
    /// with the host's DDK.
    /// </summary>
    public partial class HostConfigDriverExchange : IConfigDriverExchange, IConfigSendReceive
    {
        private readonly IDDK m_DDK;
        private readonly IDriverSendReceive m_Driver;

        public HostConfigDriverExchange(IDDK ddk, IDriverSendReceive driver)
        {
            m_DDK = ddk;
            m_Driver = driver;
        }

        public IWin32Window ParentWindow
        {
            get { return null; }
        }

        public void SendReceiveEx(string input, out string output)
        {
            m_Driver.OnSendReceive(m_DDK, input, out output);
        }
    }
}
