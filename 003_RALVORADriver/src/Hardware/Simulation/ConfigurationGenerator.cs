/*
 * Fills a SimulatedParameters object with one of two fixed instrument configurations for the
 * simulator. Both public methods add the shared parameters first, then the same set of component
 * keys: presence flags, type codes, the injector and detector temperature limits, column outlet
 * pressure, makeup gas and carrier gas. The two configurations differ only in their values:
 * external events on or off, the type codes, and the two gas settings.
 */
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;

namespace RALVORA.Driver.Hardware.Simulation
{
    internal static class ConfigurationGenerator
    {
        /// <summary>
        /// External events are present here, and the SID, injector, injector EFC, detector and
        /// detector EFC get type codes 1, 2, 3, 1 and 3.
        /// </summary>
        public static void CreateOnColumnTCDConfiguration(SimulatedParameters simulatedParameters)
        {
            CreateCommonParameters(simulatedParameters);

            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.ExternalEvents, true);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.SID, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.SID, 1);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.Injector, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.Injector, 2);
            simulatedParameters.DoubleParameterDictionary.Add(ConfigurationParametersId.InjectorMaximumTemperature, 450f);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.InjectorEFC, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.InjectorEFC, 3);
            // Column outlet pressure is 0 in both configurations.
            simulatedParameters.IntegerParameterDictionary.Add(ConfigurationParametersId.ColumnOutletPressure, 0);
            
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.Detector, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.Detector, 1);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.AnalogOut, true);
            simulatedParameters.DoubleParameterDictionary.Add(ConfigurationParametersId.DetectorMaximumTemperature, 450f);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.DetectorEFC, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.DetectorEFC, 3);
            // Makeup gas 2 and carrier gas 1 here, the reverse of the values in
            // CreateSSLFIDConfiguration.
            simulatedParameters.IntegerParameterDictionary.Add(ConfigurationParametersId.DetectorMakeupGas, 2);
            simulatedParameters.IntegerParameterDictionary.Add(ConfigurationParametersId.ColumnCarrierGas, 1);
        }

        /// <summary>
        /// External events are absent here, and every component type code is 0, unlike the
        /// on-column configuration.
        /// </summary>
        public static void CreateSSLFIDConfiguration(SimulatedParameters simulatedParameters)
        {
            CreateCommonParameters(simulatedParameters);

            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.ExternalEvents, false);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.SID, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.SID, 0);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.Injector, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.Injector, 1);
            simulatedParameters.DoubleParameterDictionary.Add(ConfigurationParametersId.InjectorMaximumTemperature, 450f);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.InjectorEFC, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.InjectorEFC, 0);
            simulatedParameters.IntegerParameterDictionary.Add(ConfigurationParametersId.ColumnOutletPressure, 0);
            
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.Detector, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.Detector, 0);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.AnalogOut, true);
            simulatedParameters.DoubleParameterDictionary.Add(ConfigurationParametersId.DetectorMaximumTemperature, 450f);
            simulatedParameters.ComponentPresentDictionary.Add(ComponentId.DetectorEFC, true);
            simulatedParameters.ComponentTypeDictionary.Add(ComponentId.DetectorEFC, 0);
            // Makeup gas 1 and carrier gas 2, the reverse of the on-column configuration.
            simulatedParameters.IntegerParameterDictionary.Add(ConfigurationParametersId.DetectorMakeupGas, 1);
            simulatedParameters.IntegerParameterDictionary.Add(ConfigurationParametersId.ColumnCarrierGas, 2);
        }

        /// <summary>
        /// Shared by both configurations: firmware version 7, EFC pressure unit 0, oven limit 450,
        /// column mode 0 and one parameter-information entry.
        /// </summary>
        private static void CreateCommonParameters(SimulatedParameters simulatedParameters)
        {
            simulatedParameters.DoubleParameterDictionary.Add(StatusParametersId.FirmwareVersion, 7f);
            simulatedParameters.IntegerParameterDictionary.Add(ConfigurationParametersId.EFCPressureUnit, 0);
            simulatedParameters.DoubleParameterDictionary.Add(ConfigurationParametersId.OvenMaxTemperature, 450f);
            simulatedParameters.IntegerParameterDictionary.Add(ConfigurationParametersId.ColumnMode, 0);
            // Only CurrentUpperLimit is set to 100 on this response; its other members keep their
            // default values.
            simulatedParameters.ParameterInformationDictionary.Add(6, new ParameterInfoResponse()
            {
                CurrentUpperLimit = 100f
            });
        }
    }
}
