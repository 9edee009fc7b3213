/*
 * Defines the autosampler's cleaning settings as writable Chromeleon properties on a
 * caller-supplied device, and ties each one to an instrument method parameter id. The constructor
 * must run first: it builds all eight properties with their ranges, units and starting values, and
 * BuildReadRequest and ReadResponse rely on every one of them existing. BuildReadRequest asks each
 * property to add its read entry to the caller's list. ReadResponse later hands the instrument's
 * reply dictionary to the same eight properties so they can take up the values read back.
 */
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.Symbols;
using System;
using System.Collections.Generic;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;
using RALVORA.Driver.Symbols.Wrapper;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;

namespace RALVORA.Driver.Symbols
{
    /// <summary>
    /// Keeps no state beyond the DDK, the device and the property wrappers. The wrappers have
    /// private setters and are assigned only by the Create methods, so they do not change after
    /// construction.
    /// </summary>
    internal sealed class AutosamplerCleanModeSymbols : IDeviceSymbols
    {
        /// <summary>
        /// Factory for the integer and double data types. Only the Create methods use it, and those
        /// run from the constructor alone.
        /// </summary>
        private IDDK m_DDK;
        /// <summary>
        /// Device that owns every symbol created here. Code that looks a symbol up by name must use
        /// the string passed to CreateProperty, which is not always the C# property name.
        /// </summary>
        private IDevice m_AutosamplerDevice;

        public IntProperty PreInjSolventFlushProperty { get; private set; }
        public IntProperty PreInjSampleFlushProperty { get; private set; }
        public IntProperty PostInjSolventFlushProperty { get; private set; }

        public EnumProperty<VialSelection> CleanSolventVialProperty { get; private set; }
        public EnumProperty<VialSelection> DefaultCleanVialProperty { get; private set; }

        public DoubleProperty CleanVolumeProperty { get; private set; }
        public IntProperty DefaultCleanStrokesProperty { get; private set; }
        public DoubleProperty DefaultCleanDrawupSpeedProperty { get; private set; }

        /// <summary>
        /// Both fields are stored before the Create calls because every Create method reads them. A
        /// null argument makes the first Create call throw.
        /// </summary>
        public AutosamplerCleanModeSymbols(IDDK ddk, IDevice device)
        {
            m_DDK = ddk;
            m_AutosamplerDevice = device;

            CreatePreInjSolventFlushProperty();
            CreatePostInjSolventFlushProperty();
            CreatePreInjSampleFlushProperty();
            CreateCleanSolventVialProperty();
            CreateCleanVolumeProperty();
            CreateCleanDrawupSpeedProperty();
            CreateDefaultCleanVialProperty();
            CreateCleanStrokesProperty();
        }

        /// <summary>
        /// Asks all eight properties to add their read requests to the caller's list. The list is
        /// passed in rather than created here, so requests from several symbol groups can be
        /// collected together.
        /// </summary>
        public void BuildReadRequest(List<ParameterToRead> parameters)
        {
            PreInjSolventFlushProperty.BuildReadRequest(parameters);
            PostInjSolventFlushProperty.BuildReadRequest(parameters);
            PreInjSampleFlushProperty.BuildReadRequest(parameters);
            CleanSolventVialProperty.BuildReadRequest(parameters);
            DefaultCleanVialProperty.BuildReadRequest(parameters);
            DefaultCleanStrokesProperty.BuildReadRequest(parameters);
            CleanVolumeProperty.BuildReadRequest(parameters);
            DefaultCleanDrawupSpeedProperty.BuildReadRequest(parameters);
        }
        /// <summary>
        /// Passes the instrument's replies, keyed by int, to the same eight properties registered
        /// in BuildReadRequest. Matching an entry to a property, and handling a missing key, is
        /// left to the property wrappers.
        /// </summary>
        public void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            PreInjSolventFlushProperty.ReadResponse(responseDictionary);
            PostInjSolventFlushProperty.ReadResponse(responseDictionary);
            PreInjSampleFlushProperty.ReadResponse(responseDictionary);
            CleanSolventVialProperty.ReadResponse(responseDictionary);
            DefaultCleanVialProperty.ReadResponse(responseDictionary);
            DefaultCleanStrokesProperty.ReadResponse(responseDictionary);
            CleanVolumeProperty.ReadResponse(responseDictionary);
            DefaultCleanDrawupSpeedProperty.ReadResponse(responseDictionary);
        }

        /// <summary>
        /// Nothing to release. The class only holds references to the DDK, the device and the
        /// wrappers, and it does not dispose any of them.
        /// </summary>
        public void Dispose() { }

        private void CreatePreInjSolventFlushProperty()
        {
            // Flush counts are limited to 0–99 by the Chromeleon data type. The same limit applies
            // to the post-injection solvent flush and the pre-injection sample flush.
            const int minSolventFlushStrokesCount = 0;
            const int maxSolventFlushStrokesCount = 99;
            ITypeInt typeInt = m_DDK.CreateInt(minSolventFlushStrokesCount, maxSolventFlushStrokesCount);
            PreInjSolventFlushProperty = new IntProperty(
                m_AutosamplerDevice.CreateProperty("PreInjSolventFlush", i18n.PreInjSolventFlushHelp, typeInt),
                MethodParametersId.AutoSampler.PreInjectionSolventFlush,
                true);
            PreInjSolventFlushProperty.ChromeleonSymbol.Writeable = true;
            // Starting value of 3 strokes. The post-injection flush starts at 1 and the sample
            // flush starts at 0.
            PreInjSolventFlushProperty.ChromeleonSymbol.Update(3);
        }

        private void CreatePostInjSolventFlushProperty()
        {
            const int minSolventFlushStrokesCount = 0;
            const int maxSolventFlushStrokesCount = 99;
            ITypeInt typeInt = m_DDK.CreateInt(minSolventFlushStrokesCount, maxSolventFlushStrokesCount);
            PostInjSolventFlushProperty = new IntProperty(
                m_AutosamplerDevice.CreateProperty("PostInjSolventFlush", i18n.PostInjSolventFlushHelp, typeInt),
                MethodParametersId.AutoSampler.PostInjectionSolventFlush,
                true);
            PostInjSolventFlushProperty.ChromeleonSymbol.Writeable = true;
            PostInjSolventFlushProperty.ChromeleonSymbol.Update(1);
        }

        private void CreatePreInjSampleFlushProperty()
        {
            const int minSampleFlushStrokesCount = 0;
            const int maxSampleFlushStrokesCount = 99;
            ITypeInt typeInt = m_DDK.CreateInt(minSampleFlushStrokesCount, maxSampleFlushStrokesCount);
            PreInjSampleFlushProperty = new IntProperty(
                m_AutosamplerDevice.CreateProperty("PreInjSampleFlush", i18n.PreInjSampleFlushHelp, typeInt),
                MethodParametersId.AutoSampler.PreInjectionSampleFlush,
                true);
            PreInjSampleFlushProperty.ChromeleonSymbol.Writeable = true;
            PreInjSampleFlushProperty.ChromeleonSymbol.Update(0);
        }

        private void CreateCleanSolventVialProperty()
        {
            const int minVialSelection = 0;
            // The 0..Int32.MaxValue range only sets integer storage. NamedValuesOnly below narrows
            // the accepted values to the seven names added here.
            const int maxVialSelection = Int32.MaxValue;
            ITypeInt typeInt = m_DDK.CreateInt(minVialSelection, maxVialSelection);
            CleanSolventVialProperty = new EnumProperty<VialSelection>(
                m_AutosamplerDevice.CreateProperty("CleanSolventVial", i18n.CleanSolventVialHelp, typeInt),
                MethodParametersId.AutoSampler.CleanSolventSource,
                true);
            // Each of the seven names maps to its VialSelection member. DefaultCleanVial, by
            // contrast, offers only I, II and III.
            CleanSolventVialProperty.ChromeleonSymbol.DataType.AddNamedValue("I", (int)VialSelection.I);
            CleanSolventVialProperty.ChromeleonSymbol.DataType.AddNamedValue("II", (int)VialSelection.II);
            CleanSolventVialProperty.ChromeleonSymbol.DataType.AddNamedValue("III", (int)VialSelection.III);
            CleanSolventVialProperty.ChromeleonSymbol.DataType.AddNamedValue("I_II", (int)VialSelection.I_II);
            CleanSolventVialProperty.ChromeleonSymbol.DataType.AddNamedValue("I_III", (int)VialSelection.I_III);
            CleanSolventVialProperty.ChromeleonSymbol.DataType.AddNamedValue("II_III", (int)VialSelection.II_III);
            CleanSolventVialProperty.ChromeleonSymbol.DataType.AddNamedValue("I_II_III", (int)VialSelection.I_II_III);
            // Set after all the names are added, so the symbol accepts exactly these seven values.
            CleanSolventVialProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            CleanSolventVialProperty.ChromeleonSymbol.Writeable = true;
            CleanSolventVialProperty.ChromeleonSymbol.Update((int)VialSelection.I);
        }

        private void CreateCleanVolumeProperty()
        {
            const double minVolume = 0;
            const double maxVolume = 100;
            // The range is 0 to 100 and the third argument gives one decimal place, so 5.0 or 12.5
            // fit but a finer value does not. The unit set below is microliters.
            ITypeDouble typeDouble = m_DDK.CreateDouble(minVolume, maxVolume, 1);

            // The symbol is exposed as DefaultCleanVolume even though the C# property is
            // CleanVolumeProperty.
            CleanVolumeProperty = new DoubleProperty(
                m_AutosamplerDevice.CreateProperty("DefaultCleanVolume", i18n.DefaultCleanVolumeHelp, typeDouble),
                MethodParametersId.AutoSampler.DefaultCleaningVolume,
                true
                );
            CleanVolumeProperty.ChromeleonSymbol.Writeable = true;
            CleanVolumeProperty.ChromeleonSymbol.Update(5.0);
            CleanVolumeProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiter;
        }

        private void CreateCleanDrawupSpeedProperty()
        {
            // The minimum is 0.1 rather than 0, so a draw-up speed of zero cannot be entered. This
            // differs from the clean volume, whose range starts at 0.
            const double minDrawupSpeed = 0.1;
            const double maxDrawupSpeed = 100;
            ITypeDouble typeDouble = m_DDK.CreateDouble(minDrawupSpeed, maxDrawupSpeed, 1);

            DefaultCleanDrawupSpeedProperty = new DoubleProperty(
                m_AutosamplerDevice.CreateProperty("DefaultCleanDrawupSpeed", i18n.DefaultCleanDrawupSpeedHelp, typeDouble),
                MethodParametersId.AutoSampler.DefaultCleaningDrawSpeed,
                true);
            DefaultCleanDrawupSpeedProperty.ChromeleonSymbol.Writeable = true;
            DefaultCleanDrawupSpeedProperty.ChromeleonSymbol.Update(5.0);
            DefaultCleanDrawupSpeedProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiterPerSeconds;
        }

        private void CreateDefaultCleanVialProperty()
        {
            // Uses the same wide storage range as CleanSolventVial, narrowed below to three named
            // values.
            ITypeInt typeInt = m_DDK.CreateInt(0, Int32.MaxValue);
            DefaultCleanVialProperty = new EnumProperty<VialSelection>(
                m_AutosamplerDevice.CreateProperty("DefaultCleanVial", i18n.DefaultCleanVialHelp, typeInt),
                MethodParametersId.AutoSampler.DefaultCleaningVial,
                true);
            DefaultCleanVialProperty.ChromeleonSymbol.DataType.AddNamedValue("I", (int)VialSelection.I);
            DefaultCleanVialProperty.ChromeleonSymbol.DataType.AddNamedValue("II", (int)VialSelection.II);
            DefaultCleanVialProperty.ChromeleonSymbol.DataType.AddNamedValue("III", (int)VialSelection.III);
            DefaultCleanVialProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            DefaultCleanVialProperty.ChromeleonSymbol.Writeable = true;
            // Starts on vial I, as CleanSolventVial does.
            DefaultCleanVialProperty.ChromeleonSymbol.Update((int)VialSelection.I);
        }

        private void CreateCleanStrokesProperty()
        {
            const int minCleanStrokes = 0;
            // Wash strokes allow 0–10, a narrower range than the 0–99 flush counts above. The
            // default set below is 1.
            const int maxCleanStrokes = 10;
            ITypeInt typeInt = m_DDK.CreateInt(minCleanStrokes, maxCleanStrokes);
            DefaultCleanStrokesProperty = new IntProperty(
                m_AutosamplerDevice.CreateProperty("DefaultCleanStrokes", i18n.DefaultCleanStrokesHelp, typeInt),
                MethodParametersId.AutoSampler.DefaultNumberOfWashStrokes,
                true);
            DefaultCleanStrokesProperty.ChromeleonSymbol.Writeable = true;
            DefaultCleanStrokesProperty.ChromeleonSymbol.Update(1);
        }
    }
}
