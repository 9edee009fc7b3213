/*
 * Sets up the instrument method editor for the RALVORA driver in Chromeleon. Initialize stores the
 * host plug-in and registers the plug-in symbol as a device that is ready to inject. It then
 * builds device models in a fixed order: autosampler, oven, injector, column, detector, external
 * events and diagnostic channels. Most builders first look for a child symbol with a marker
 * property (SamplerType, InjectorType, InsideDiameter, DetectorType, ExternalEvent1) before adding
 * a device model with its settings, wizard and editor-view pages. The autosampler model, page and
 * injector component are kept in fields, so the device-selection handler can later show or enable
 * the sampler page.
 */
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using Dionex.Chromeleon.DDK.V2.Symbols.Client;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components;
using Dionex.Chromeleon.DDK.V2.Driver;
using ConfigurationParameters = RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.EditorPlugin.Pages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using RALVORA.Common.i18n;

namespace RALVORA.EditorPlugin
{
    /// <summary>
    /// Links this editor plug-in to the driver whose ID is RALVORA.
    /// </summary>
    [DriverIDAttribute("RALVORA")]
    public sealed class Plugin : IInitEditorPlugIn
    {
        /// <summary>
        /// Set first in Initialize, and every Initialize* helper reads it, so no helper may run
        /// before that assignment.
        /// </summary>
        private IEditorPlugIn m_PlugIn;
        /// <summary>
        /// Stays null unless InitializeAutosampler finds a SamplerType symbol; the selection
        /// handler writes Visible and Enabled on it.
        /// </summary>
        private IPage m_SamplerPage;
        /// <summary>
        /// Assigned only when an autosampler symbol exists; the selection handler reads its
        /// Component.
        /// </summary>
        private IDeviceModel m_AutosamplerDeviceModel;

        /// <summary>
        /// Assigned only in InitializeAutosampler; the selection handler reads
        /// InjectorDevice.Selected from it to decide the sampler page state.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "This field must be created but no need to use it after.")]
        private BasicInjectorComponent m_InjectorComponent;

        /// <summary>
        /// Called by the editor host with the plug-in context; the helpers run in the order below
        /// and each adds its own device model to DeviceModels.
        /// </summary>
        public void Initialize(IEditorPlugIn plugIn)
        {
            this.m_PlugIn = plugIn;

            // Puts the plug-in's root symbol in the injector subsystem's ready-for-inject device
            // list.
            this.m_PlugIn.System.InjectorSubsystem.ReadyForInjectDevices.Add(this.m_PlugIn.Symbol);

            this.InitializeAutosampler();
            this.InitializeColumnOven();
            this.InitializeInjector();
            this.InitializeColumn();
            this.InitializeDetector();
            this.InitializeExternalEvents();
            this.InitializeDiagnosticChannels();
        }

        private void InitializeAutosampler()
        {
            // Takes the first device child that has a SamplerType property; with no such child, no
            // autosampler model, page or event subscription is created.
            ISymbol autosamplerTypeSymbol = this.m_PlugIn.Symbol.ChildrenOfType(SymbolType.Device).FirstOrDefault(d => d.Child("SamplerType") != null);

            if (autosamplerTypeSymbol != null)
            {
                this.m_AutosamplerDeviceModel = this.m_PlugIn.DeviceModels.Add(this.m_PlugIn.Symbol, Resources.Autosampler);
                this.m_InjectorComponent = new BasicInjectorComponent(this.m_AutosamplerDeviceModel, autosamplerTypeSymbol);
                // Subscribes to injector device selection so the sampler page and component follow
                // whether the injector is selected.
                this.m_InjectorComponent.InjectorDevice.OnApplyDeviceSelection += new EventHandler<DeviceSelectionChangeArgs>(this.InjectorDevice_OnApplyDeviceSelection);

                this.m_AutosamplerDeviceModel.DeviceName += " " + i18n.Autosampler;

                var deviceView = this.m_AutosamplerDeviceModel.EditorDeviceViews.Add(EditorViewOrder.Sampler);

                // The SamplerType value is read as an integer and cast straight to the shared
                // AutosamplerType enum, which chooses the page layout.
                var autosamplerType = (ConfigurationParameters.AutosamplerType)EditorPluginHelper.GetIntValue(autosamplerTypeSymbol, "SamplerType");

                var autosamplerSettingsPage = new AutosamplerSettingsPage(autosamplerType);
                
                this.m_Pages.Add(autosamplerSettingsPage);

                // The page is bound to the sampler symbol, and its title puts that symbol's name
                // into the localized XSettings format.
                this.m_SamplerPage = this.m_AutosamplerDeviceModel.CreatePage(autosamplerSettingsPage, string.Format(CultureInfo.CurrentCulture, i18n.XSettings, autosamplerTypeSymbol.Name), autosamplerTypeSymbol);

                this.m_AutosamplerDeviceModel.WizardPages.Add(this.m_SamplerPage, WizardPageOrder.SamplerSettings);

                deviceView.Pages.Add(this.m_SamplerPage);
            }
        }

        private void InitializeInjector()
        {
            // Unlike the other optional devices, the injector model and its editor view are always
            // added, even when no InjectorType symbol exists and no page is attached.
            IDeviceModel injectorDeviceModel = this.m_PlugIn.DeviceModels.Add(this.m_PlugIn.Symbol, Resources.GCInlet);

            injectorDeviceModel.DeviceName += " " + i18n.Injector; 

            IEditorDeviceView injectorEditorDeviceView = injectorDeviceModel.EditorDeviceViews.Add(EditorViewOrder.Inlet);

            // Only a device child with an InjectorType property counts as the injector; every
            // device child is cast to IDevice first.
            IDevice injectorSymbol = this.m_PlugIn.Symbol.ChildrenOfType(SymbolType.Device).Cast<IDevice>().FirstOrDefault(dev => dev.Child("InjectorType") != null);
            if (injectorSymbol != null)
            {
                var injectorType = (ConfigurationParameters.InjectorType)EditorPluginHelper.GetIntValue(injectorSymbol, "InjectorType");

                // InjectorType.None skips only the settings page; the EFC check below still runs
                // for the same symbol.
                if (injectorType != ConfigurationParameters.InjectorType.None)
                {
                    var injectorTypeSettingsPage = new InjectorSettingsPage(injectorType)
                    {
                        Name = injectorSymbol.Name
                    };

                    this.m_Pages.Add(injectorTypeSettingsPage);

                    IPage injectorTypePage = injectorDeviceModel.CreatePage(injectorTypeSettingsPage, string.Format(CultureInfo.CurrentCulture, i18n.XSettings, injectorSymbol.Name), injectorSymbol);

                    injectorDeviceModel.WizardPages.Add(injectorTypePage, WizardPageOrder.InletSettings);

                    injectorEditorDeviceView.Pages.Add(injectorTypePage);
                }

                // EFCType is read from the same injector symbol and checked on its own, so an
                // injector may get a settings page, an EFC page, both or neither.
                var efcType = (ConfigurationParameters.InjectorEFCType)EditorPluginHelper.GetIntValue(injectorSymbol, "EFCType");

                if (efcType != ConfigurationParameters.InjectorEFCType.None)
                {
                    var efcSettingsPage = new InjectorEFCSettingsPage(efcType, injectorSymbol) { Name = injectorSymbol.Name };
                    this.m_Pages.Add(efcSettingsPage);

                    IPage efcPage = injectorDeviceModel.CreatePage(efcSettingsPage, string.Format(CultureInfo.CurrentCulture, i18n.XEFCSettings, injectorSymbol.Name), injectorSymbol);

                    // Both injector pages use WizardPageOrder.InletSettings.
                    injectorDeviceModel.WizardPages.Add(efcPage, WizardPageOrder.InletSettings);

                    injectorEditorDeviceView.Pages.Add(efcPage);
                }
            }
        }

        private void InitializeColumnOven()
        {
            // The oven is always added, with no marker symbol; its page is bound to the root
            // plug-in symbol rather than a device child.
            IDeviceModel columnOvenDeviceModel = this.m_PlugIn.DeviceModels.Add(this.m_PlugIn.Symbol, Resources.GCOven);

            columnOvenDeviceModel.DeviceName += " " + i18n.Oven;

            IEditorDeviceView columnOvenEditorDeviceView = columnOvenDeviceModel.EditorDeviceViews.Add(EditorViewOrder.Oven);

            var ovenSettingsPage = new OvenSettingsPage();
            this.m_Pages.Add(ovenSettingsPage);

            IPage ovenPage = columnOvenDeviceModel.CreatePage(ovenSettingsPage, string.Format(CultureInfo.CurrentCulture, i18n.XSettings, i18n.Oven), this.m_PlugIn.Symbol);

            columnOvenDeviceModel.WizardPages.Add(ovenPage, WizardPageOrder.OvenSettings);

            columnOvenEditorDeviceView.Pages.Add(ovenPage);
        }

        private void InitializeColumn()
        {
            // A device child with an InsideDiameter property marks the column; without one, no
            // column model is created.
            ISymbol columnTypeSymbol = this.m_PlugIn.Symbol.ChildrenOfType(SymbolType.Device).FirstOrDefault(d => d.Child("InsideDiameter") != null);

            if (columnTypeSymbol != null)
            {
                IDeviceModel columnDeviceModel = this.m_PlugIn.DeviceModels.Add(this.m_PlugIn.Symbol, Resources.GCColumn);

                columnDeviceModel.DeviceName += " " + i18n.Column;

                // The column view uses EditorViewOrder.Oven, the same slot as the oven view.
                IEditorDeviceView columnEditorDeviceView = columnDeviceModel.EditorDeviceViews.Add(EditorViewOrder.Oven);

                var columnSettingsPage = new ColumnSettingsPage();
                this.m_Pages.Add(columnSettingsPage);

                IPage columnPage = columnDeviceModel.CreatePage(columnSettingsPage, string.Format(CultureInfo.CurrentCulture, i18n.XSettings, i18n.ColumnConfiguration), columnTypeSymbol);

                // Adds 320 to the oven wizard position; the detector page uses the same offset
                // value.
                columnDeviceModel.WizardPages.Add(columnPage, WizardPageOrder.OvenSettings + 320);

                columnEditorDeviceView.Pages.Add(columnPage);
            }
        }

        private void InitializeDetector()
        {
            // The detector is searched among DataStreamSource children, not devices, using the
            // DetectorType property as the marker.
            ISymbol detectorSymbol = this.m_PlugIn.Symbol.ChildrenOfType(SymbolType.DataStreamSource).FirstOrDefault(x => x.Child("DetectorType") != null);

            if (detectorSymbol != null)
            {
                IDeviceModel detectorModel = this.m_PlugIn.DeviceModels.Add(this.m_PlugIn.Symbol, Resources.GCGenericDetector);

                detectorModel.DeviceName += " " + i18n.Detector;

                IEditorDeviceView detectorView = detectorModel.EditorDeviceViews.Add(EditorViewOrder.DataChannels);

                var detectorType = (ConfigurationParameters.DetectorType)EditorPluginHelper.GetIntValue(detectorSymbol, "DetectorType");
                var efcType = (ConfigurationParameters.DetectorEFCType)EditorPluginHelper.GetIntValue(detectorSymbol, "EFCType");


                // The as cast passes null to the page when the detector symbol is not an IDevice.
                var detectorSettingsPage = new DetectorSettingsPage(detectorType, efcType, detectorSymbol as IDevice);

                this.m_Pages.Add(detectorSettingsPage);

                IPage detectorPage = detectorModel.CreatePage(detectorSettingsPage, string.Format(CultureInfo.CurrentCulture, i18n.XSettings, detectorSymbol.Name), detectorSymbol);

                detectorModel.WizardPages.Add(detectorPage, WizardPageOrder.OvenSettings + 320);

                detectorView.Pages.Add(detectorPage);
            }
        }

        private void InitializeExternalEvents()
        {
            // External events exist only if the root has a Vector child named exactly
            // ExternalEvent1.
            var hasExternalEvents = this.m_PlugIn.Symbol.ChildrenOfType(SymbolType.Vector).Any(d => d.Name == "ExternalEvent1");

            if (hasExternalEvents)
            {
                IDeviceModel externalEventsModel = this.m_PlugIn.DeviceModels.Add(this.m_PlugIn.Symbol, Resources.stopwatch);

                externalEventsModel.DeviceName += " " + i18n.ExternalEvents;

                IEditorDeviceView externalEventsView = externalEventsModel.EditorDeviceViews.Add(EditorViewOrder.PlugInEventMarkers);

                var externalEventsSettingsPage = new ExternalEventsSettingsPage();
                this.m_Pages.Add(externalEventsSettingsPage);

                IPage eventsPage = externalEventsModel.CreatePage(externalEventsSettingsPage, string.Format(CultureInfo.CurrentCulture, i18n.XSettings, i18n.ExternalEvents), this.m_PlugIn.Symbol);

                externalEventsModel.WizardPages.Add(eventsPage, WizardPageOrder.PluginEvents);

                externalEventsView.Pages.Add(eventsPage);
            }
        }

        private void InitializeDiagnosticChannels()
        {
            // Collects data stream sources directly under the root, then adds those one level
            // below each device child.
            List<ISymbol> diagnosticChannels = this.m_PlugIn.Symbol.ChildrenOfType(SymbolType.DataStreamSource).ToList();

            diagnosticChannels.AddRange(
                this.m_PlugIn.Symbol.ChildrenOfType(SymbolType.Device).SelectMany(x => x.ChildrenOfType(SymbolType.DataStreamSource)));

            if (diagnosticChannels.Any())
            {
                foreach (var channel in diagnosticChannels)
                {
                    // A stream that has a DetectorType property is skipped, because
                    // InitializeDetector gives it its own page; for example, sources A
                    // (DetectorType) and B (none) add only B as an acquisition channel.
                    if (channel.Child("DetectorType") == null)
                    {
                        this.m_PlugIn.System.DataAcquisition.Channels.Add(channel);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the injector device selection is applied; it does nothing while the
        /// autosampler model has no Component.
        /// </summary>
        private void InjectorDevice_OnApplyDeviceSelection(object sender, DeviceSelectionChangeArgs e)
        {
            if (this.m_AutosamplerDeviceModel.Component != null)
            {
                if (this.m_AutosamplerDeviceModel.Component.EditMethod.Mode == EditMode.Normal)
                {
                    // Page visibility is changed only in normal edit mode. Enabled state below is
                    // set in every mode, so the page is disabled but stays visible in compact mode.
                    this.m_SamplerPage.Visible = this.m_InjectorComponent.InjectorDevice.Selected;
                }

                // The component and page are enabled or disabled by selection in every edit mode,
                // unlike Visible above.
                this.m_AutosamplerDeviceModel.Component.Enabled = this.m_InjectorComponent.InjectorDevice.Selected;

                this.m_SamplerPage.Enabled = this.m_InjectorComponent.InjectorDevice.Selected;
            }
        }

        /// <summary>
        /// Initialized at declaration so it exists before Initialize runs; each Initialize* helper
        /// adds every settings control it creates.
        /// </summary>
        private List<UserControl> m_Pages = new List<UserControl>();
    }
}
