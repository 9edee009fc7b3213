using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Dionex.Chromeleon.Symbols;
using Dionex.Chromeleon.DDK;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Control;
using RALVORA.Driver.Hardware;
using RALVORA.Driver.Hardware.Socket;
using RALVORA.Driver.Symbols;
using FENVENIA.Driver.Control;

namespace RALVORA.Driver
{
    /// <summary>
    /// The main class of the MelvidorGC Driver. All the control actions originate from here.
    /// </summary>
    internal sealed class MelvidorGCDevice : IDisposable
    {
        #region Properties
        /// <summary>
        /// Injector symbols; their column pneumatic part may be null, which is checked before
        /// adding diagnostic buffers.
        /// </summary>
        public InjectorSymbols InjectorSymbols { get; private set; }

        /// <summary>
        /// Detector symbols.
        /// </summary>
        public DetectorSymbols DetectorSymbols { get; private set; }

        /// <summary>
        /// Get the list of Diagnostic Channel buffers.
        /// </summary>
        public List<DiagnosticChannelFilteringBuffer> DiagnosticChannelBuffers { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="ddk"><see cref="IDDK"/>.</param>
        /// <param name="configuration"><see cref="Configuration"/>.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is the root of the driver. So it needs to access a lot of symbols.")]
        public MelvidorGCDevice(IDDK ddk, Configuration configuration)
        {
            // The DDK is kept for the device lifetime; all symbol groups below are created on it.
            m_DDK = ddk;

            ChromeleonDevice = m_DDK.CreateDevice(configuration.Driver.General.DeviceName, i18n.DeviceNameHelp);

            // We make sure that the device will be cyan straight after creation (before init)
            ChromeleonDevice.ImmediateNotReady = true;

            // We create the ModuleSymbols that contain the symbols with module informations
            // but not the symbols for each channel
            GeneralSymbols = new GeneralSymbols(m_DDK, ChromeleonDevice, configuration);

            // Symbol groups are created in this order under the one Chromeleon device.
            ColumnSymbols = new ColumnSymbols(m_DDK, ChromeleonDevice, configuration.Driver.ColumnOven);

            DetectorSymbols = new DetectorSymbols(m_DDK, ChromeleonDevice, configuration.Driver.Detector);
            // The acquisition handler is bound to the detector device, so DetectorSymbols must
            // exist first.
            AcquisitionCommandHandler = new AcquisitionCommandHandler(configuration.Driver.Detector);
            AcquisitionCommandHandler.SetChannelCommand(DetectorSymbols.DetectorDevice);

            InjectorSymbols = new InjectorSymbols(m_DDK, ChromeleonDevice, configuration, configuration.Driver.Injector, configuration.Driver.General.PressureUnit);

            AutosamplerSymbols = new AutosamplerSymbols(m_DDK, ChromeleonDevice, configuration.Driver.Autosampler);

            DiagnosticChannelBuffers = new List<DiagnosticChannelFilteringBuffer>();

            // Runs after GeneralSymbols and InjectorSymbols exist, since the buffers wrap their
            // diagnostic channels.
            this.InitializeDiagnosticChannelBuffer();
        }
        #endregion

        /// <summary>
        /// Method to publish audit messages from the device.
        /// </summary>
        /// <param name="auditLevel"> The audit level of the message </param>
        /// <param name="message"> The message will be recorded </param>
        public void PublishDeviceAuditMessage(AuditLevel auditLevel, string message)
        {
            ChromeleonDevice.AuditMessage(auditLevel, message);
        }

        /// <summary>
        /// Method to update symbols.
        /// </summary>
        /// <param name="hardwareLayer"><see cref="IHardwareLayer"/></param>
        public void UpdateSymbols(IHardwareLayer hardwareLayer)
        {
            // Create a parameter request object that contains the parameters to read and to write (module, id and value).
            List<ParameterToRead> paramForReading = new List<ParameterToRead>();

            // Every group adds its parameters to one list so all values come back in a single
            // ReadParameters call.
            GeneralSymbols.BuildReadRequest(paramForReading);
            ColumnSymbols.BuildReadRequest(paramForReading);
            DetectorSymbols.BuildReadRequest(paramForReading);
            InjectorSymbols.BuildReadRequest(paramForReading);
            AutosamplerSymbols.BuildReadRequest(paramForReading);

            // The parameter request is processed by the hardwarelayer.
            // Then the symbols values will be updated considering the value written for each 
            // parameter.
            Dictionary<int, ParameterReceivedFromInstrument> parameterReceived;
            // Responses are keyed by int, and each group picks out its own entries from the shared
            // dictionary.
            hardwareLayer.ReadParameters(paramForReading, out parameterReceived);

            GeneralSymbols.ReadResponse(parameterReceived);
            ColumnSymbols.ReadResponse(parameterReceived);
            this.DetectorSymbols.ReadResponse(parameterReceived);
            InjectorSymbols.ReadResponse(parameterReceived);
            AutosamplerSymbols.ReadResponse(parameterReceived);

            // Diagnostic buffers are refreshed only after all symbols have taken the new values.
            foreach (DiagnosticChannelFilteringBuffer buffer in this.DiagnosticChannelBuffers)
            {
                buffer.UpdateData();
            }
        }

        /// <summary>
        /// Method to publish audit messages from the device.
        /// </summary>
        /// <param name="auditLevel"> The audit level of the message </param>
        /// <param name="message"> The message will be recorded </param>
        /// <param name="args"> Data to be recorded with the message </param>
        public void PublishDeviceAuditMessage(AuditLevel auditLevel, string message, params object[] args)
        {
            // Unlike the overload without args, this one tolerates a null device.
            if (ChromeleonDevice != null)
            {
                // Formatted with the invariant culture so audit entries do not depend on the
                // user's locale.
                ChromeleonDevice.AuditMessage(auditLevel, string.Format(CultureInfo.InvariantCulture, message, args));
            }
        }

        #region Properties
        /// <summary>
        /// Property used to access the <see cref="IDevice">IDevice</see>
        /// </summary>
        public IDevice ChromeleonDevice { get; private set; }

        /// <summary>
        /// Property used to access the <see cref="GeneralSymbols"/> of the driver.
        /// </summary>
        public GeneralSymbols GeneralSymbols { get; private set; }

        /// <summary>
        /// Property used to access the <see cref="AutosamplerSymbols"/> of the driver.
        /// </summary>
        public AutosamplerSymbols AutosamplerSymbols { get; private set; }

        /// <summary>
        /// Property used to access the <see cref="ColumnSymbols"/> of the driver.
        /// </summary>
        public ColumnSymbols ColumnSymbols { get; private set; }

        /// <summary>
        /// Property used to access the <see cref="AcquisitionCommandHandler"/> of the driver.
        /// </summary>
        public AcquisitionCommandHandler AcquisitionCommandHandler { get; private set; }

        #endregion
        #region IDisposable Members

        /// <summary>
        /// This method is called by the Garbage Collector or by the 
        /// user to dispose this object.
        /// From MSDN:
        /// "Implements the Disposable pattern, the garbage collector does not guarantee the time when finalizers will be called"
        /// </summary>
        public void Dispose()
        {
            // Every group is created in the constructor, so none is null here unless construction
            // threw.
            GeneralSymbols.Dispose();
            ColumnSymbols.Dispose();
            DetectorSymbols.Dispose();
            InjectorSymbols.Dispose();
            AutosamplerSymbols.Dispose();
            AcquisitionCommandHandler.Dispose();
        }

        #endregion

        #region Private methods
        private void InitializeDiagnosticChannelBuffer()
        {
            // The temperature channel is always added; pressure and total flow only when the
            // injector provides them.
            DiagnosticChannelBuffers.Add(new DiagnosticChannelFilteringBuffer(GeneralSymbols.TemperatureDiagnosticChannel, GeneralSymbols.TemperatureStructValueProperty.ChromeleonSymbol));
            // Column pneumatics are optional, so their channels are added only when present.
            if (InjectorSymbols.ColumnPneumaticSymbols != null)
            {
                if (InjectorSymbols.ColumnPneumaticSymbols.PressureDiagnosticChannel != null)
                {
                    DiagnosticChannelBuffers.Add(new DiagnosticChannelFilteringBuffer(InjectorSymbols.ColumnPneumaticSymbols.PressureDiagnosticChannel, InjectorSymbols.ColumnPneumaticSymbols.PressureStructValueProperty.ChromeleonSymbol));
                }
                if (InjectorSymbols.ColumnPneumaticSymbols.TotalFlowDiagnosticChannel != null)
                {
                    DiagnosticChannelBuffers.Add(new DiagnosticChannelFilteringBuffer(InjectorSymbols.ColumnPneumaticSymbols.TotalFlowDiagnosticChannel, InjectorSymbols.ColumnPneumaticSymbols.TotalFlowStructValueProperty.ChromeleonSymbol));
                }
            }
        }
        #endregion

        #region Private attributes
        /// <summary>
        /// Attribute that contains the DDK object.
        /// </summary>
        private IDDK m_DDK;
        #endregion
    }
}
