// Stand-in for the host's instrument method editor (Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor): plug-in, device models, pages, components and the edit method with its stages, time steps and symbol steps.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components;
using Dionex.Chromeleon.DDK.V2.Symbols.Client;

namespace Dionex.Chromeleon.DDK.V2.Driver
{
    /// <summary>
    /// Names the driver a method editor plug-in belongs to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DriverIDAttribute : Attribute
    {
        public DriverIDAttribute(string id)
        {
            ID = id;
        }

        public string ID { get; private set; }
    }
}

namespace Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor
{
    /// <summary>
    /// A method editor plug-in: the host creates it and calls Initialize once with the instrument.
    /// </summary>
    public partial interface IInitEditorPlugIn
    {
        void Initialize(IEditorPlugIn plugIn);
    }

    public partial interface IEditorPlugIn
    {
        /// <summary>
        /// The instrument's top-level device.
        /// </summary>
        ISymbol Symbol { get; }

        ISystemComponent System { get; }
        IDeviceModels DeviceModels { get; }
    }

    public partial interface ISystemComponent
    {
        IInjectorSubsystem InjectorSubsystem { get; }
        IDataAcquisition DataAcquisition { get; }
    }

    public partial interface IInjectorSubsystem
    {
        /// <summary>
        /// Devices that must be ready before the injection.
        /// </summary>
        IList<ISymbol> ReadyForInjectDevices { get; }
    }

    public partial interface IDataAcquisition
    {
        /// <summary>
        /// Data channels acquired with the run besides those a page handles.
        /// </summary>
        IList<ISymbol> Channels { get; }

        IChannelDescription CreateChannelDescription(IDevice channel);
    }

    /// <summary>
    /// A data channel as the data acquisition component edits it.
    /// </summary>
    public partial interface IChannelDescription
    {
    }

    public partial interface IDeviceModels
    {
        /// <summary>
        /// A new device model for a symbol; its DeviceName starts as the symbol's name.
        /// </summary>
        IDeviceModel Add(ISymbol symbol, Icon icon);
    }

    public partial interface IDeviceModel
    {
        string DeviceName { get; set; }
        IEditorDeviceViews EditorDeviceViews { get; }
        IWizardPages WizardPages { get; }

        /// <summary>
        /// The model's component; null until the model is bound to a method.
        /// </summary>
        IEditorComponent Component { get; }

        /// <summary>
        /// A page showing a control; the page's component edits the given symbol's children.
        /// </summary>
        IPage CreatePage(Control control, string title, ISymbol symbol);
    }

    public partial interface IEditorDeviceViews
    {
        IEditorDeviceView Add(EditorViewOrder order);
    }

    public partial interface IEditorDeviceView
    {
        IList<IPage> Pages { get; }
    }

    public partial interface IWizardPages
    {
        void Add(IPage page, WizardPageOrder order);
    }

    /// <summary>
    /// Place of a device view in the editor, first to last.
    /// </summary>
    public enum EditorViewOrder
    {
        Sampler,
        Inlet,
        Oven,
        DataChannels,
        PlugInEventMarkers
    }

    /// <summary>
    /// Place of a page in the wizard; spaced so that a plug-in can sort a page between two.
    /// </summary>
    public enum WizardPageOrder
    {
        SamplerSettings = 1000,
        InletSettings = 2000,
        OvenSettings = 3000,
        PluginEvents = 4000
    }

    public partial interface IPage
    {
        /// <summary>
        /// The page's component; set when the page is bound to a method, before IInitPage.Initialize.
        /// </summary>
        IEditorComponent Component { get; }

        bool Visible { get; set; }
        bool Enabled { get; set; }

        event EventHandler<HandledEventArgs> ShowHelp;
    }

    /// <summary>
    /// A page control: Initialize is called once the page and its controls are bound to the method.
    /// </summary>
    public partial interface IInitPage
    {
        void Initialize(IPage page, IEditMethod editMethod);
    }

    /// <summary>
    /// The part of the editor that owns steps of the method: a device model, a page or a control.
    /// Steps are written to the method only while their component and all above it are enabled.
    /// </summary>
    public partial interface IEditorComponent
    {
        ISymbol Symbol { get; }
        IEditMethod EditMethod { get; }
        ISystemComponent SystemComponent { get; }
        bool Enabled { get; set; }

        /// <summary>
        /// Sets Enabled, with recursive also on every component below this one.
        /// </summary>
        void SetEnabled(bool enabled, bool recursive);

        event EventHandler<PageEnterArgs> PageEnterEvent;
        event EventHandler<PageLeaveArgs> PageLeaveEvent;
        event EventHandler<PageValidationArgs> PageValidationEvent;
    }

    /// <summary>
    /// A control that writes steps through its own component (null while not bound to a symbol).
    /// </summary>
    public partial interface ISupportEditorComponent
    {
        IEditorComponent EditorComponent { get; }
    }

    public partial class PageEnterArgs : EventArgs
    {
    }

    public partial class PageLeaveArgs : EventArgs
    {
    }

    /// <summary>
    /// Raised before the method is saved; a page refuses it with Fail.
    /// </summary>
    public partial class PageValidationArgs : EventArgs
    {
        /// <summary>
        /// The message of the first Fail, or null.
        /// </summary>
        public string FailMessage { get; private set; }

        public void Fail(string message)
        {
            if (FailMessage == null)
            {
                FailMessage = message;
            }
        }
    }

    /// <summary>
    /// How the pages are shown: Normal shows whole pages, Compact leaves out their optional parts.
    /// </summary>
    public enum EditMode
    {
        Normal,
        Compact
    }

    /// <summary>
    /// The parts of a method, in run order: Equilibration holds the initial settings, SampleHeader
    /// what happens at the injection, Run the timed steps (minutes from the injection), CleanUpLast
    /// what happens at the end of the run.
    /// </summary>
    public enum SeparationMethodStage
    {
        Equilibration,
        SampleHeader,
        Run,
        CleanUpLast
    }

    public partial interface IEditMethod
    {
        EditMode Mode { get; }
        IStages Stages { get; }

        /// <summary>
        /// A new step for a property or a command, owned by a component; it is not yet in the
        /// method (add it to a time step).
        /// </summary>
        ISymbolStep CreateStep(ISymbol symbol, IEditorComponent component);
    }

    public partial interface IStages
    {
        /// <summary>
        /// The stage, or null when it has no steps yet and create is false.
        /// </summary>
        IStage GetStage(SeparationMethodStage stage, bool create = false);
    }

    public partial interface IStage
    {
        /// <summary>
        /// The stage's own time, in minutes from the stage start: 0.
        /// </summary>
        double Time { get; }

        ITimeSteps TimeSteps { get; }
    }

    public partial interface ITimeSteps : IEnumerable<ITimeStep>
    {
        ITimeStep GetOrCreateTimeStep(double time);
    }

    public partial interface ITimeStep
    {
        double Time { get; }
        IList<ISymbolStep> SymbolSteps { get; }
    }

    public partial interface ISymbolStep
    {
        ISymbol Symbol { get; }
    }

    public partial interface ICommandStep : ISymbolStep
    {
    }
}

namespace HostApi
{
    /// <summary>
    /// The host's method editor over one instrument: a plug-in's Initialize fills in the device
    /// models and pages; Open binds them to a method.
    /// </summary>
    public partial class EditPlugIn : IEditorPlugIn, ISystemComponent, IInjectorSubsystem, IDataAcquisition
    {
        private readonly EditDeviceModels m_DeviceModels = new EditDeviceModels();

        public EditPlugIn(HostDevice instrument)
        {
            Symbol = V2Symbol.For(instrument);
            ReadyForInjectDevices = new List<ISymbol>();
            Channels = new List<ISymbol>();
        }

        public ISymbol Symbol { get; private set; }
        public IList<ISymbol> ReadyForInjectDevices { get; private set; }
        public IList<ISymbol> Channels { get; private set; }
        public EditMethod Method { get; private set; }

        public ISystemComponent System
        {
            get { return this; }
        }

        public IInjectorSubsystem InjectorSubsystem
        {
            get { return this; }
        }

        public IDataAcquisition DataAcquisition
        {
            get { return this; }
        }

        public IDeviceModels DeviceModels
        {
            get { return m_DeviceModels; }
        }

        /// <summary>
        /// The pages of the editor device views, by view order, then in the order added.
        /// </summary>
        public IList<EditPage> Pages
        {
            get { return m_DeviceModels.SelectMany(x => x.Views).OrderBy(x => x.Order).SelectMany(x => x.Pages).Cast<EditPage>().Distinct().ToList(); }
        }

        public IChannelDescription CreateChannelDescription(IDevice channel)
        {
            return new EditChannelDescription(channel);
        }

        /// <summary>
        /// Binds the editor to a method, as the host does on opening it: each device model and page
        /// gets its component, each page's controls are bound by SymbolPath and loaded from the
        /// method, then the page's Initialize is called; last each injector component applies the
        /// device selection.
        /// </summary>
        public void Open(EditMethod method)
        {
            Method = method;
            foreach (EditDeviceModel model in m_DeviceModels)
            {
                model.Component = new EditComponent(null, model.Symbol, method, this);
                foreach (EditPage page in model.Pages)
                {
                    page.Component = new EditComponent((EditComponent)model.Component, page.Symbol, method, this);
                    List<IEditControl> controls = EditControls(page.Control).ToList();
                    foreach (IEditControl control in controls)
                    {
                        control.Bind((EditComponent)page.Component);
                    }
                    foreach (IEditControl control in controls)
                    {
                        control.Load();
                    }
                    var initPage = page.Control as IInitPage;
                    if (initPage != null)
                    {
                        initPage.Initialize(page, method);
                    }
                }
                foreach (BasicInjectorComponent injector in model.InjectorComponents)
                {
                    injector.ApplyDeviceSelection();
                }
            }
        }

        /// <summary>
        /// PageValidationEvent on every page; the messages of those that fail.
        /// </summary>
        public IList<string> Validate()
        {
            var messages = new List<string>();
            foreach (EditPage page in Pages)
            {
                var args = new PageValidationArgs();
                ((EditComponent)page.Component).RaisePageValidation(args);
                if (args.FailMessage != null)
                {
                    messages.Add(args.FailMessage);
                }
            }
            return messages;
        }

        private static IEnumerable<IEditControl> EditControls(Control control)
        {
            foreach (Control child in control.Controls)
            {
                var editControl = child as IEditControl;
                if (editControl != null)
                {
                    yield return editControl;
                }
                foreach (IEditControl descendant in EditControls(child))
                {
                    yield return descendant;
                }
            }
        }
    }

    /// <summary>
    /// A control bound by SymbolPath to a symbol under its page's symbol.
    /// </summary>
    internal interface IEditControl
    {
        void Bind(EditComponent pageComponent);

        /// <summary>
        /// Shows what the method holds for the symbol.
        /// </summary>
        void Load();
    }

    public partial class EditChannelDescription : IChannelDescription
    {
        public EditChannelDescription(IDevice channel)
        {
            Channel = channel;
        }

        public IDevice Channel { get; private set; }
    }

    public partial class EditDeviceModels : List<EditDeviceModel>, IDeviceModels
    {
        public IDeviceModel Add(ISymbol symbol, Icon icon)
        {
            var model = new EditDeviceModel(symbol, icon);
            Add(model);
            return model;
        }
    }

    public partial class EditDeviceModel : IDeviceModel, IEditorDeviceViews, IWizardPages
    {
        public EditDeviceModel(ISymbol symbol, Icon icon)
        {
            Symbol = symbol;
            Icon = icon;
            DeviceName = symbol.Name;
            Views = new List<EditDeviceView>();
            Pages = new List<EditPage>();
            WizardPageOrders = new Dictionary<IPage, WizardPageOrder>();
            InjectorComponents = new List<BasicInjectorComponent>();
        }

        public ISymbol Symbol { get; private set; }
        public Icon Icon { get; private set; }
        public string DeviceName { get; set; }
        public IEditorComponent Component { get; set; }
        public List<EditDeviceView> Views { get; private set; }
        public List<EditPage> Pages { get; private set; }
        public Dictionary<IPage, WizardPageOrder> WizardPageOrders { get; private set; }
        public List<BasicInjectorComponent> InjectorComponents { get; private set; }

        public IEditorDeviceViews EditorDeviceViews
        {
            get { return this; }
        }

        public IWizardPages WizardPages
        {
            get { return this; }
        }

        public IPage CreatePage(Control control, string title, ISymbol symbol)
        {
            var page = new EditPage(control, title, symbol);
            Pages.Add(page);
            return page;
        }

        IEditorDeviceView IEditorDeviceViews.Add(EditorViewOrder order)
        {
            var view = new EditDeviceView(order);
            Views.Add(view);
            return view;
        }

        void IWizardPages.Add(IPage page, WizardPageOrder order)
        {
            WizardPageOrders[page] = order;
        }
    }

    public partial class EditDeviceView : IEditorDeviceView
    {
        public EditDeviceView(EditorViewOrder order)
        {
            Order = order;
            Pages = new List<IPage>();
        }

        public EditorViewOrder Order { get; private set; }
        public IList<IPage> Pages { get; private set; }
    }

    public partial class EditPage : IPage
    {
        private bool m_Enabled = true;

        public EditPage(Control control, string title, ISymbol symbol)
        {
            Control = control;
            Title = title;
            Symbol = symbol;
            Visible = true;
        }

        public Control Control { get; private set; }
        public string Title { get; private set; }
        public ISymbol Symbol { get; private set; }
        public IEditorComponent Component { get; set; }

        /// <summary>
        /// A hidden page is left out when the pages are shown.
        /// </summary>
        public bool Visible { get; set; }

        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                Control.Enabled = value;
            }
        }

        /// <summary>
        /// The host's help key is not stood in for, so this is never raised.
        /// </summary>
        public event EventHandler<HandledEventArgs> ShowHelp
        {
            add { }
            remove { }
        }
    }

    public partial class EditComponent : IEditorComponent
    {
        private readonly List<EditComponent> m_Children = new List<EditComponent>();

        public EditComponent(EditComponent parent, ISymbol symbol, EditMethod method, ISystemComponent system)
        {
            Parent = parent;
            Symbol = symbol;
            Method = method;
            SystemComponent = system;
            Enabled = true;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }
        }

        public EditComponent Parent { get; private set; }
        public ISymbol Symbol { get; private set; }
        public EditMethod Method { get; private set; }
        public ISystemComponent SystemComponent { get; private set; }
        public bool Enabled { get; set; }

        public IEditMethod EditMethod
        {
            get { return Method; }
        }

        /// <summary>
        /// Enabled, and so are all the components above it.
        /// </summary>
        public bool InScript
        {
            get { return Enabled && (Parent == null || Parent.InScript); }
        }

        public event EventHandler<PageEnterArgs> PageEnterEvent;
        public event EventHandler<PageLeaveArgs> PageLeaveEvent;
        public event EventHandler<PageValidationArgs> PageValidationEvent;

        public void SetEnabled(bool enabled, bool recursive)
        {
            Enabled = enabled;
            if (recursive)
            {
                foreach (EditComponent child in m_Children)
                {
                    child.SetEnabled(enabled, true);
                }
            }
        }

        public void RaisePageEnter()
        {
            var handler = PageEnterEvent;
            if (handler != null)
            {
                handler(this, new PageEnterArgs());
            }
        }

        public void RaisePageLeave()
        {
            var handler = PageLeaveEvent;
            if (handler != null)
            {
                handler(this, new PageLeaveArgs());
            }
        }

        public void RaisePageValidation(PageValidationArgs args)
        {
            var handler = PageValidationEvent;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }

    /// <summary>
    /// A method being edited: stages of time steps of symbol steps.
    /// </summary>
    public partial class EditMethod : IEditMethod, IStages
    {
        private readonly SortedDictionary<SeparationMethodStage, EditStage> m_Stages = new SortedDictionary<SeparationMethodStage, EditStage>();

        public EditMethod()
        {
            Mode = EditMode.Normal;
        }

        public EditMode Mode { get; set; }

        public IStages Stages
        {
            get { return this; }
        }

        /// <summary>
        /// When the run ends, in minutes from the injection: the last time of the Run stage, ramps
        /// included. The CleanUpLast steps are run then.
        /// </summary>
        public double EndTime
        {
            get
            {
                IStage run = GetStage(SeparationMethodStage.Run);
                return run == null ? 0 : run.TimeSteps.Select(x => x.Time + x.SymbolSteps.OfType<EditRampStep>().Select(y => y.Duration).DefaultIfEmpty(0).Max()).DefaultIfEmpty(0).Max();
            }
        }

        /// <summary>
        /// Every step that is in the script, in run order, with its time in minutes from the
        /// injection.
        /// </summary>
        public IList<KeyValuePair<double, EditStep>> ScriptSteps
        {
            get
            {
                double endTime = EndTime;
                var steps = new List<KeyValuePair<double, EditStep>>();
                foreach (EditStage stage in m_Stages.Values)
                {
                    double start = stage.Stage == SeparationMethodStage.CleanUpLast ? endTime : 0;
                    foreach (ITimeStep timeStep in stage.TimeSteps)
                    {
                        steps.AddRange(timeStep.SymbolSteps.Cast<EditStep>().Where(x => x.InScript).Select(x => new KeyValuePair<double, EditStep>(start + timeStep.Time, x)));
                    }
                }
                return steps;
            }
        }

        public IStage GetStage(SeparationMethodStage stage, bool create = false)
        {
            EditStage result;
            if (!m_Stages.TryGetValue(stage, out result) && create)
            {
                result = new EditStage(stage);
                m_Stages.Add(stage, result);
            }
            return result;
        }

        public ISymbolStep CreateStep(ISymbol symbol, IEditorComponent component)
        {
            if (symbol is ICommand)
            {
                return new EditCommandStep(symbol, (EditComponent)component);
            }
            return new EditPropertyStep(symbol, (EditComponent)component);
        }

        /// <summary>
        /// The steps a component made, each with the time step holding it.
        /// </summary>
        public IList<KeyValuePair<ITimeStep, EditStep>> StepsOf(EditComponent component)
        {
            return m_Stages.Values.SelectMany(x => x.TimeSteps).SelectMany(x => x.SymbolSteps.Cast<EditStep>().Where(y => y.Component == component).Select(y => new KeyValuePair<ITimeStep, EditStep>(x, y))).ToList();
        }

        /// <summary>
        /// Takes the steps a component made out of the method.
        /// </summary>
        public void RemoveStepsOf(EditComponent component)
        {
            foreach (KeyValuePair<ITimeStep, EditStep> step in StepsOf(component))
            {
                step.Key.SymbolSteps.Remove(step.Value);
            }
        }

        public void AddStep(SeparationMethodStage stage, double time, EditStep step)
        {
            GetStage(stage, true).TimeSteps.GetOrCreateTimeStep(time).SymbolSteps.Add(step);
        }
    }

    public partial class EditStage : IStage, ITimeSteps
    {
        private readonly List<ITimeStep> m_TimeSteps = new List<ITimeStep>();

        public EditStage(SeparationMethodStage stage)
        {
            Stage = stage;
        }

        public SeparationMethodStage Stage { get; private set; }

        public double Time
        {
            get { return 0; }
        }

        public ITimeSteps TimeSteps
        {
            get { return this; }
        }

        public ITimeStep GetOrCreateTimeStep(double time)
        {
            ITimeStep timeStep = m_TimeSteps.FirstOrDefault(x => x.Time == time);
            if (timeStep == null)
            {
                timeStep = new EditTimeStep(time);
                m_TimeSteps.Add(timeStep);
            }
            return timeStep;
        }

        /// <summary>
        /// The time steps by time.
        /// </summary>
        public IEnumerator<ITimeStep> GetEnumerator()
        {
            return m_TimeSteps.OrderBy(x => x.Time).ToList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public partial class EditTimeStep : ITimeStep
    {
        public EditTimeStep(double time)
        {
            Time = time;
            SymbolSteps = new List<ISymbolStep>();
        }

        public double Time { get; private set; }
        public IList<ISymbolStep> SymbolSteps { get; private set; }
    }

    /// <summary>
    /// A step of the method, owned by the component that made it.
    /// </summary>
    public abstract partial class EditStep : ISymbolStep
    {
        protected EditStep(ISymbol symbol, EditComponent component)
        {
            Symbol = symbol;
            Component = component;
        }

        public ISymbol Symbol { get; private set; }
        public EditComponent Component { get; private set; }

        /// <summary>
        /// Written with the method: its component is enabled.
        /// </summary>
        public virtual bool InScript
        {
            get { return Component.InScript; }
        }
    }

    /// <summary>
    /// Assigns a property; Value is its text as the host user writes it (a number with '.', or a
    /// named value).
    /// </summary>
    public partial class EditPropertyStep : EditStep
    {
        public EditPropertyStep(ISymbol symbol, EditComponent component)
            : base(symbol, component)
        {
        }

        public string Value { get; set; }

        public override bool InScript
        {
            get { return !string.IsNullOrEmpty(Value) && base.InScript; }
        }
    }

    public partial class EditCommandStep : EditStep, ICommandStep
    {
        public EditCommandStep(ISymbol symbol, EditComponent component)
            : base(symbol, component)
        {
        }
    }

    /// <summary>
    /// A linear change of a property from StartValue to EndValue over Duration minutes; equal
    /// values hold it.
    /// </summary>
    public partial class EditRampStep : EditStep
    {
        public EditRampStep(ISymbol symbol, EditComponent component, double startValue, double endValue, double duration)
            : base(symbol, component)
        {
            StartValue = startValue;
            EndValue = endValue;
            Duration = duration;
        }

        public double StartValue { get; private set; }
        public double EndValue { get; private set; }
        public double Duration { get; private set; }
    }
}
