/*
 * Exposes the autosampler's internal-standard settings as six writable Chromeleon properties on a
 * caller-supplied device, each tied to an instrument method parameter id. The constructor creates
 * all six with their ranges, units and starting values. BuildReadRequest then adds their read
 * entries to the caller's list, and ReadResponse passes the instrument's reply dictionary back to
 * the same six properties. Two of the settings are Off/On switches held as integers, and the vial
 * setting accepts only three named vials.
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
    /// Holds only the DDK, the device and six property wrappers. Each wrapper is assigned once by
    /// its Create method during construction, and its private setter keeps it from being replaced
    /// from outside.
    /// </summary>
    internal class AutosamplerInternalStandardSymbols : IDeviceSymbols
    {
        private IDDK m_DDK;
        private IDevice m_AutosamplerDevice;

        public IntProperty IntStdEnableProperty { get; private set; }

        public DoubleProperty IntStdVolumeProperty { get; private set; }

        public DoubleProperty IntStdDrawupSpeedProperty { get; private set; }

        public EnumProperty<VialSelection> IntStdVialProperty { get; private set; }

        public DoubleProperty IntStdPauseTimeProperty { get; private set; }

        public IntProperty IntStdAirGapProperty { get; private set; }

        /// <summary>
        /// Each Create method builds an independent symbol, so their order does not affect the
        /// values. All of them rely on the two fields being assigned first.
        /// </summary>
        public AutosamplerInternalStandardSymbols(IDDK ddk, IDevice device)
        {
            m_DDK = ddk;
            m_AutosamplerDevice = device;

            CreateIntStdEnableProperty();
            CreateIntStdVialProperty();
            CreateIntStdPauseTimeProperty();
            CreateIntStdAirGapProperty();
            CreateIntStdVolumeProperty();
            CreateIntStdDrawupSpeedProperty();
        }

        /// <summary>
        /// Registers the same six properties that the constructor creates, so each one has a read
        /// entry.
        /// </summary>
        public void BuildReadRequest(List<ParameterToRead> parameters)
        {
            IntStdEnableProperty.BuildReadRequest(parameters);
            IntStdVialProperty.BuildReadRequest(parameters);
            IntStdPauseTimeProperty.BuildReadRequest(parameters);
            IntStdAirGapProperty.BuildReadRequest(parameters);
            IntStdVolumeProperty.BuildReadRequest(parameters);
            IntStdDrawupSpeedProperty.BuildReadRequest(parameters);
        }
        /// <summary>
        /// Covers the same six properties as BuildReadRequest, so every requested parameter has a
        /// reader for its reply.
        /// </summary>
        public void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            IntStdEnableProperty.ReadResponse(responseDictionary);
            IntStdVialProperty.ReadResponse(responseDictionary);
            IntStdPauseTimeProperty.ReadResponse(responseDictionary);
            IntStdAirGapProperty.ReadResponse(responseDictionary);
            IntStdVolumeProperty.ReadResponse(responseDictionary);
            IntStdDrawupSpeedProperty.ReadResponse(responseDictionary);
        }

        /// <summary>
        /// No resources are owned here. The DDK and the device are not disposed by this class.
        /// </summary>
        public void Dispose() { }

        private void CreateIntStdEnableProperty()
        {
            // Built as a boolean symbol whose states are labelled Off and On, but wrapped as an
            // IntProperty, so its value is written as 0 or 1.
            IntStdEnableProperty = new IntProperty(
                m_AutosamplerDevice.CreateBooleanProperty("IntStdEnable", i18n.IntStdEnableHelp, "Off", "On"),
                MethodParametersId.AutoSampler.UseInternalStandard,
                true);
            IntStdEnableProperty.ChromeleonSymbol.Writeable = true;
            IntStdEnableProperty.ChromeleonSymbol.Update(0);  // Off
        }

        private void CreateIntStdVialProperty()
        {
            const int minVial = 0;
            const int maxVial = Int32.MaxValue;
            // The wide range only sets integer storage. NamedValuesOnly below limits the symbol to
            // I, II and III.
            ITypeInt typeInt = m_DDK.CreateInt(minVial, maxVial);
            IntStdVialProperty = new EnumProperty<VialSelection>(
                m_AutosamplerDevice.CreateProperty("IntStdVial", i18n.IntStdVialHelp, typeInt),
                MethodParametersId.AutoSampler.InternalStandardVial,
                true);
            IntStdVialProperty.ChromeleonSymbol.DataType.AddNamedValue("I", (int)VialSelection.I);
            IntStdVialProperty.ChromeleonSymbol.DataType.AddNamedValue("II", (int)VialSelection.II);
            IntStdVialProperty.ChromeleonSymbol.DataType.AddNamedValue("III", (int)VialSelection.III);
            IntStdVialProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            IntStdVialProperty.ChromeleonSymbol.Writeable = true;
            // Starts on vial II, while the clean-mode and solvent plug vials start on I.
            IntStdVialProperty.ChromeleonSymbol.Update((int)VialSelection.II);
        }

        private void CreateIntStdPauseTimeProperty()
        {
            const double minTime = 0;
            const double maxTime = 9.9;
            // The range is 0 to 9.9 seconds with one decimal place, so a pause of 2.5 s fits. The
            // default is 0.0.
            ITypeDouble typeDouble = m_DDK.CreateDouble(minTime, maxTime, 1);
            IntStdPauseTimeProperty = new DoubleProperty(
                m_AutosamplerDevice.CreateProperty("IntStdPauseTime", i18n.IntStdPauseTimeHelp, typeDouble),
                MethodParametersId.AutoSampler.InternalStandardPauseTime,
                true);
            IntStdPauseTimeProperty.ChromeleonSymbol.Writeable = true;
            IntStdPauseTimeProperty.ChromeleonSymbol.Update(0.0);
            IntStdPauseTimeProperty.ChromeleonSymbol.DataType.Unit = i18n.Seconds;
        }

        private void CreateIntStdAirGapProperty()
        {
            IntStdAirGapProperty = new IntProperty(
                m_AutosamplerDevice.CreateBooleanProperty("IntStdAirGap", i18n.IntStdAirGapHelp, "Off", "On"),
                MethodParametersId.AutoSampler.InternalStandardUseAirGap,
                true);
            IntStdAirGapProperty.ChromeleonSymbol.Writeable = true;
            // The air gap starts On, unlike the enable switch, which starts Off.
            IntStdAirGapProperty.ChromeleonSymbol.Update(1);  // On
        }

        private void CreateIntStdVolumeProperty()
        {
            const double minVolume = 0;
            const double maxVolume = 99;
            // One decimal place and a maximum of 99, so values such as 1.0 (the default) or 98.5
            // microliters fit.
            const int maxPrecision = 1;
            ITypeDouble typeDouble = m_DDK.CreateDouble(minVolume, maxVolume, maxPrecision);
            IntStdVolumeProperty = new DoubleProperty(
                m_AutosamplerDevice.CreateProperty("IntStdVolume", i18n.IntStdVolumeHelp, typeDouble),
                MethodParametersId.AutoSampler.InternalStandardVolume,
                true);
            IntStdVolumeProperty.ChromeleonSymbol.Writeable = true;
            IntStdVolumeProperty.ChromeleonSymbol.Update(1.0);
            IntStdVolumeProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiter;
        }

        private void CreateIntStdDrawupSpeedProperty()
        {
            // The lower bound of 0.1 keeps the draw-up speed above zero. The default is 5.0
            // microliters per second, the same as the clean and solvent plug speeds.
            const double minDrawupSpeed = 0.1;
            const double maxDrawupSpeed = 100;
            ITypeDouble typeDouble = m_DDK.CreateDouble(minDrawupSpeed, maxDrawupSpeed, 1);
            IntStdDrawupSpeedProperty = new DoubleProperty(
                m_AutosamplerDevice.CreateProperty("IntStdDrawupSpeed", i18n.IntStdDrawupSpeedHelp, typeDouble),
                MethodParametersId.AutoSampler.InternalStandardDrawUpSpeed,
                true);
            IntStdDrawupSpeedProperty.ChromeleonSymbol.Writeable = true;
            IntStdDrawupSpeedProperty.ChromeleonSymbol.Update(5.0);
            IntStdDrawupSpeedProperty.ChromeleonSymbol.DataType.Unit = i18n.MicroLiterPerSeconds;
        }
    }
}
