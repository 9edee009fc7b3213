/*
 * Bundles a device, run context, timetable manager and ramp manager into one object. Device and
 * RunContext are set only by the constructor, while TimetableManager and RampManager have public
 * setters and can be replaced afterwards.
 */
using Dionex.Chromeleon.Symbols;
using RALVORA.Driver.Control;

namespace RALVORA.Driver.Preflight
{
    internal class PreflightArgument
    {
        public PreflightArgument(MelvidorGCDevice device, IRunContext runContext, TimetableManager timetableManager, RampManager rampManager)
        {
            Device = device;
            RunContext = runContext;
            TimetableManager = timetableManager;
            RampManager = rampManager;
        }

        public MelvidorGCDevice Device { get; private set; }
        public IRunContext RunContext { get; private set; }
        public TimetableManager TimetableManager { get; set; }
        public RampManager RampManager { get; set; }
    }
}
