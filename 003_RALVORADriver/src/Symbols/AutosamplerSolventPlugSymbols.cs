/*
 * Exposes the autosampler's solvent plug settings as five writable Chromeleon properties on a
 * caller-supplied device, each linked to an instrument method parameter id. The constructor
 * creates every property with its range, unit and starting value, and it must finish before
 * polling starts. BuildReadRequest adds one read entry per property to the caller's list.
 * ReadResponse hands the instrument's reply dictionary to the same five properties. The vial is
 * limited to three named values and the air gap is an Off/On switch held as an integer.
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
    /// Stores only the DDK, the device and five wrappers, all assigned during construction through
    /// private setters.
    /// </summary>
    internal class AutosamplerSolventPlugSymbols : IDeviceSymbols
    {
        private IDDK m_DDK;
        private IDevice m_AutosamplerDevice;

        public EnumProperty<VialSelection> SolventPlugVialProperty { get; private set; }
        public DoubleProperty SolventPauseTimeProperty { get; private set; }
        public IntProperty SolventAirGapProperty { get; private set; }
        public DoubleProperty SolventPlugVolumeProperty { get; private set; }
        public DoubleProperty SolventDrawupSpeedProperty { get; private set; }

        /// <summary>
        /// The fields are assigned before the Create calls because each of those methods reads
        /// them. A null argument makes the first Create call throw.
        /// </summary>
        public AutosamplerSolventPlugSymbols(IDDK ddk, IDevice device)
        {
            m_DDK = ddk;
            m_AutosamplerDevice = device;

            CreateSolventPlugVialProperty();
            CreateSolventPauseTimeProperty();
            CreateSolventAirGapProperty();
            CreateSolventPlugVolumeProperty();
            CreateSolventDrawupSpeedProperty();
        }

        /// <summary>
        /// Registers exactly the five properties built in the constructor.
        /// </summary>
        public void BuildReadRequest(List<ParameterToRead> parameters)
        {
            SolventPlugVialProperty.BuildReadRequest(parameters);
            SolventPauseTimeProperty.BuildReadRequest(parameters);
            SolventAirGapProperty.BuildReadRequest(parameters);
            SolventPlugVolumeProperty.BuildReadRequest(parameters);
            SolventDrawupSpeedProperty.BuildReadRequest(parameters);
        }
        /// <summary>
        /// Covers the same five properties as BuildReadRequest. Handling of a missing or unmatched
        /// key is left to each property wrapper.
        /// </summary>
        public void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            SolventPlugVialProperty.ReadResponse(responseDictionary);
            SolventPauseTimeProperty.ReadResponse(responseDictionary);
            SolventAirGapProperty.ReadResponse(responseDictionary);
            SolventPlugVolumeProperty.ReadResponse(responseDictionary);
            SolventDrawupSpeedProperty.ReadResponse(responseDictionary);
        }

        /// <summary>
        /// Nothing to release. The references held here are not disposed.
        /// </summary>
        public void Dispose() { }

        private void CreateSolventPlugVialProperty()
        {
            const int minVial = 0;
            const int maxVial = Int32.MaxValue;
            // The wide integer range only sets storage. NamedValuesOnly below restricts the value
            // to I, II or III.
            ITypeInt typeInt = m_DDK.CreateInt(minVial, maxVial);
            SolventPlugVialProperty = new EnumProperty<VialSelection>(
                m_AutosamplerDevice.CreateProperty("SolventPlugVial", i18n.SolventPlugVialHelp, typeInt),
                MethodParametersId.AutoSampler.SolventPlugVial,
                true);
            SolventPlugVialProperty.ChromeleonSymbol.DataType.AddNamedValue("I", (int)VialSelection.I);
            SolventPlugVialProperty.ChromeleonSymbol.DataType.AddNamedValue("II", (int)VialSelection.II);
            SolventPlugVialProperty.ChromeleonSymbol.DataType.AddNamedValue("III", (int)VialSelection.III);
            // Set after the three names are added, so only those values are accepted.
            SolventPlugVialProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            SolventPlugVialProperty.ChromeleonSymbol.Writeable = true;
            SolventPlugVialProperty.ChromeleonSymbol.Update((int)VialSelection.I);
        }

        private void CreateSolventPauseTimeProperty()
        {
            const double minPauseTime = 0;
            const double maxPauseTime = 9.9;
            // The range is 0 to 9.9 seconds with one decimal place, for example 0.5. This matches
            // the internal-standard pause time.
            ITypeDouble typeDouble = m_DDK.CreateDouble(minPauseTime, maxPauseTime, 1);
            SolventPauseTimeProperty = new DoubleProperty(
                m_AutosamplerDevice.CreateProperty("SolventPauseTime", i18n.SolventPauseTimeHelp, typeDouble),
                MethodParametersId.AutoSampler.SolventPlugPauseTime,
                true);
            SolventPauseTimeProperty.ChromeleonSymbol.Writeable = true;
            SolventPauseTimeProperty.ChromeleonSymbol.Update(0.0);
            SolventPauseTimeProperty.ChromeleonSymbol.DataType.Unit = i18n.Seconds;
        }

        private void CreateSolventAirGapProperty()
        {
            // A boolean symbol labelled Off and On, wrapped as an IntProperty, so its value is 0
            // or 1. It starts at 0, Off.
            SolventAirGapProperty = new IntProperty(
                m_AutosamplerDevice.CreateBooleanProperty("SolventAirGap", i18n.SolventAirGapHelp, "Off", "On"),
                MethodParametersId.AutoSampler.SolventPlugAirGap,
                true);
            SolventAirGapProperty.ChromeleonSymbol.Writeable = true;
            SolventAirGapProperty.ChromeleonSymbol.Update(0);  // Off
        }

        private void CreateSolventPlugVolumeProperty()
        {
            const double minPlugVol = 0;
            const double maxPlugVol = 100;
            // The range is 0 to 100 microliters with one decimal place.
            ITypeDouble typeDouble = m_DDK.CreateDouble(minPlugVol, maxPlugVol, 1);
            SolventPlugVolumeProperty = new DoubleProperty(
                m_AutosamplerDevice.CreateProperty("SolventPlugVolume", i18n.SolventPlugVolumeHelp, typeDouble),
                MethodParametersId.AutoSampler.SolventPlugVolume,
                true);
            SolventPlugVolumeProperty.ChromeleonSymbol.Writeable = true;
            // Starts at 0.0, the bottom of its range, unlike the clean volume, which starts at
            // 5.0.
            SolventPlugVolumeProperty.ChromeleonSymbol.Update(0.0);
            SolventPlugVolumeProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiter;
        }

        private void CreateSolventDrawupSpeedProperty()
        {
            // A minimum of 0.1 keeps the draw-up speed above zero. The default set below is 5.0
            // microliters per second.
            const double minDrawupSpeed = 0.1;
            const double maxDrawupSpeed = 100;
            ITypeDouble typeDouble = m_DDK.CreateDouble(minDrawupSpeed, maxDrawupSpeed, 1);
            SolventDrawupSpeedProperty = new DoubleProperty(
                m_AutosamplerDevice.CreateProperty("SolventDrawupSpeed", i18n.SolventDrawupSpeedHelp, typeDouble),
                MethodParametersId.AutoSampler.SolventPlugDrawSpeed,
                true);
            SolventDrawupSpeedProperty.ChromeleonSymbol.Writeable = true;
            SolventDrawupSpeedProperty.ChromeleonSymbol.Update(5.0);
            SolventDrawupSpeedProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiterPerSeconds;
        }
    }
}
