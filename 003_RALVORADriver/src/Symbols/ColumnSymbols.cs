/*
 * Creates a column sub-device under a given Chromeleon device and publishes four symbols on it.
 * Carrier gas and column mode are set once from the configuration. Inside diameter and length are
 * writeable and tied to configuration parameter ids. The constructor creates m_ColumnDevice before
 * calling the Create methods, because each of them adds its property to that device. Reading
 * happens in two steps: BuildReadRequest adds the diameter and length entries to a request list,
 * and ReadResponse later passes the reply dictionary, keyed by int, to the same two properties.
 */
using System;
using System.Collections.Generic;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.Symbols;
using MELVIDOR.GC.TypeExtension;
using RALVORA.Common.i18n;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;
using RALVORA.Driver.Symbols.Wrapper;

namespace RALVORA.Driver.Symbols
{
    internal class ColumnSymbols : IDeviceSymbols, IDisposable
    {
        private IDDK m_DDK;
        private IDevice m_ColumnDevice;

        public EnumProperty<CarrierGasType> CarrierGasProperty { get; private set; }
        public IStringProperty ColumnModeProperty { get; private set; }
        public DoubleProperty InsideDiameterProperty { get; private set; }
        public DoubleProperty LengthProperty { get; private set; }

        public ColumnSymbols(IDDK ddk, IDevice device, ConfigurationDriverColumnOven columnConfiguration)
        {
            m_DDK = ddk;
            // The sub-device is named after the configured column, and SetOwner places it under
            // the device passed in.
            m_ColumnDevice = ddk.CreateDevice(columnConfiguration.Name, string.Empty);
            m_ColumnDevice.SetOwner(device);

            CreateCarrierGasProperty(columnConfiguration);
            CreateColumnModeProperty(columnConfiguration);
            CreateInsideDiameterProperty();
            CreateLengthProperty();
        }

        /// <summary>
        /// Only diameter and length take part in reads, so carrier gas and column mode keep the
        /// values set at construction.
        /// </summary>
        public void BuildReadRequest(List<ParameterToRead> parameters)
        {
            InsideDiameterProperty.BuildReadRequest(parameters);
            LengthProperty.BuildReadRequest(parameters);
        }

        public void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
        {
            InsideDiameterProperty.ReadResponse(responseDictionary);
            LengthProperty.ReadResponse(responseDictionary);
        }

        public void Dispose()
        {
        }

        private void CreateCarrierGasProperty(ConfigurationDriverColumnOven columnConfiguration)
        {
            ITypeInt typeInt = m_DDK.CreateInt(0, int.MaxValue);
            CarrierGasProperty = new EnumProperty<CarrierGasType>(m_ColumnDevice.CreateProperty("CarrierGas", i18n.CarrierGasHelp, typeInt));

            // NamedValuesOnly limits the 0 to int.MaxValue range to the four gas values added
            // below, and the configured gas is assigned once they exist.
            CarrierGasProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
            CarrierGasProperty.ChromeleonSymbol.DataType.AddNamedValue("Helium", (int)CarrierGasType.He);
            CarrierGasProperty.ChromeleonSymbol.DataType.AddNamedValue("Nitrogen", (int)CarrierGasType.N2);
            CarrierGasProperty.ChromeleonSymbol.DataType.AddNamedValue("Argon", (int)CarrierGasType.Ar);
            CarrierGasProperty.ChromeleonSymbol.DataType.AddNamedValue("Hydrogen", (int)CarrierGasType.H2);

            CarrierGasProperty.Value = columnConfiguration.CarrierGas;
        }

        private void CreateColumnModeProperty(ConfigurationDriverColumnOven configuration)
        {
            // The mode symbol holds at most 15 characters and stores the localized display name of
            // the configured mode.
            ITypeString typeString = m_DDK.CreateString(15);
            ColumnModeProperty = m_ColumnDevice.CreateProperty("ColumnMode", i18n.ColumnModeHelp, typeString);
            ColumnModeProperty.Update(configuration.Mode.GetDisplayName(EnumResources.ResourceManager));
        }

        private void CreateInsideDiameterProperty()
        {
            // Diameter ranges from 0 to 999 with no decimal places, in microns, and starts at 250.
            ITypeDouble typeDouble = m_DDK.CreateDouble(0d, 999d, 0);
            InsideDiameterProperty = new DoubleProperty(m_ColumnDevice.CreateProperty("InsideDiameter", i18n.InsideDiameterHelp, typeDouble), ConfigurationParametersId.ColumnInsideDiameter);
            InsideDiameterProperty.ChromeleonSymbol.Writeable = true;
            InsideDiameterProperty.ChromeleonSymbol.Update(250d);
            InsideDiameterProperty.ChromeleonSymbol.DataType.Unit = i18n.Micron;
        }

        private void CreateLengthProperty()
        {
            // Length ranges from 0 to 250 with two decimal places, in meters, so the starting
            // value of 30 shows as 30.00.
            ITypeDouble typeDouble = m_DDK.CreateDouble(0d, 250d, 2);
            LengthProperty = new DoubleProperty(m_ColumnDevice.CreateProperty("Length", i18n.LengthHelp, typeDouble), ConfigurationParametersId.ColumnLength);
            LengthProperty.ChromeleonSymbol.Writeable = true;
            LengthProperty.ChromeleonSymbol.Update(30d);
            LengthProperty.ChromeleonSymbol.DataType.Unit = i18n.Meters;
        }
    }
}
