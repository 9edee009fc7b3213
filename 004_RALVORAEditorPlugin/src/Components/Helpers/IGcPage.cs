using Dionex.Chromeleon.DDK.V2.Symbols.Client;

namespace RALVORA.EditorPlugin.Components.Helpers
{
    /// <summary>
    /// A method editor page for one device of the GC, which may sit on one side of it.
    /// </summary>
    internal interface IGcPage
    {
        string DeviceName { get; }

        /// <summary>
        /// The side of the GC the device is on, null when it is not given.
        /// </summary>
        int? GcSide { get; }

        bool ShowPageInWizard { set; }

        bool PageEnabled { set; }

        IDevice Device { get; }
    }
}
