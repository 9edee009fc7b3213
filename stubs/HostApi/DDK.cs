// Stand-in for the host API's driver interfaces (Dionex.Chromeleon.DDK) as the driver implements and calls them.
using System;
using Dionex.Chromeleon.Symbols;

namespace Dionex.Chromeleon.DDK
{
    /// <summary>
    /// Marks the driver class and gives its identifier.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DriverIDAttribute : Attribute
    {
        public DriverIDAttribute(string id)
        {
            ID = id;
        }

        public string ID { get; private set; }
    }

    /// <summary>
    /// The host's side, handed to the driver: it creates the driver's symbols.
    /// </summary>
    public partial interface IDDK
    {
        IDevice CreateDevice(string name, string helpText);

        /// <summary>
        /// A data channel whose signal has the given type.
        /// </summary>
        IChannel CreateChannel(string name, string helpText, ITypeDouble signalType);

        ITypeInt CreateInt(int minimum, int maximum);
        ITypeDouble CreateDouble(double minimum, double maximum, int digits);
        ITypeString CreateString(int maxLength);

        /// <summary>
        /// An input port of the driver, which it sets on or off (e.g. a "run" signal for other
        /// devices).
        /// </summary>
        IInputPort_Provider CreateInputPort(IPortProvidingDriver driver, string name);

        /// <summary>
        /// The driver asks the host to disconnect it (the host then calls the driver's
        /// Disconnect).
        /// </summary>
        void Disconnect();
    }

    public partial interface IInputPort_Provider
    {
        void Update(bool state);
    }

    /// <summary>
    /// The driver, as the host calls it: Init once after loading, then Connect / Disconnect, Exit
    /// before unloading. Configuration is set before Init.
    /// </summary>
    public partial interface IDriver
    {
        string Configuration { get; set; }
        void Init(IDDK ddk);
        void Connect();
        void Disconnect();
        void Exit();
    }

    /// <summary>
    /// A driver answering requests from its configuration plug-in.
    /// </summary>
    public partial interface IDriverSendReceive
    {
        void OnSendReceive(IDDK cmDDK, string inputString, out string outputString);
    }

    /// <summary>
    /// A driver with ports; InitPorts is called once, before Init.
    /// </summary>
    public partial interface IPortProvidingDriver
    {
        void InitPorts(IDDK ddk);
    }
}
