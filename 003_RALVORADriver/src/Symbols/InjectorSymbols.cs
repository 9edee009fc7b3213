/*
 * Registers an injector as a child Chromeleon device with state, type, heater on/off and
 * temperature symbols plus its column pneumatics, and keeps them in step with the instrument. The
 * constructor builds every symbol once. Each poll then calls BuildReadRequest to add the polled
 * symbols' parameter IDs to a shared list, followed by ReadResponse with the instrument's answers
 * keyed by parameter ID. Dispose releases the heater switch controller and the pneumatic symbols.
 * The PropertyExtensions helpers read any IProperty as an int or a double; ChangeMonitor uses them
 * for its audit text.
 */
using System.Collections.Generic;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;
using RALVORA.Driver.Symbols.Wrapper;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.Symbols;
using i18n = RALVORA.Common.i18n.i18n;

namespace RALVORA.Driver.Symbols
{
   internal class InjectorSymbols : IDeviceSymbols
   {
      private IDDK m_DDK;
      /// <summary>
      /// Child device under the owner device; every injector symbol and the column pneumatic
      /// symbols are created on it.
      /// </summary>
      private IDevice m_InjectorDevice;
      private SwitchOnController m_TempCtrlController;

      public StateProperty InjectorStateProperty { get; private set; }

      public EnumProperty<InjectorType> InjectorTypeProperty { get; private set; }

      public IntProperty TempCtrlProperty { get; private set; }

      public ColumnPneumaticSymbols ColumnPneumaticSymbols { get; private set; }

      public DoubleProperty TemperatureStructNominalProperty { get; private set; }

      public DoubleProperty TemperatureStructValuePropert { get; private set; }

      /// <summary>
      /// Raw Chromeleon property rather than a wrapper, so it is neither polled nor written after
      /// construction.
      /// </summary>
      public IIntProperty TemperatureStructUpperLimitProperty { get; private set; }
      
      public InjectorSymbols(IDDK ddk, IDevice device, Configuration configuration, ConfigurationDriverInjector injectorConfiguration, PressureUnit pressureUnit)
      {
         // Must be assigned before CreateSymbols, because the private Create helpers build their
         // data types from this field.
         m_DDK = ddk;
         CreateSymbols(ddk, device, configuration, injectorConfiguration, pressureUnit);
      }

      public void Dispose()
      {
         if (m_TempCtrlController != null)
         {
            m_TempCtrlController.Dispose();
         }

         if (ColumnPneumaticSymbols != null)
         {
            ColumnPneumaticSymbols.Dispose();
         }
      }
       
      /// <summary>
      /// Adds one entry per symbol, or two where a symbol reads and writes different IDs.
      /// InjectorTypeProperty and the upper limit are not requested.
      /// </summary>
      public void BuildReadRequest(List<ParameterToRead> parameters)
      {
         InjectorStateProperty.BuildReadRequest(parameters);
         TempCtrlProperty.BuildReadRequest(parameters);
         TemperatureStructNominalProperty.BuildReadRequest(parameters);
         TemperatureStructValuePropert.BuildReadRequest(parameters);

         ColumnPneumaticSymbols.BuildReadRequest(parameters);
      }

      /// <summary>
      /// Each wrapper indexes the dictionary by the IDs it requested, so any ID added in
      /// BuildReadRequest that is missing from the answer throws KeyNotFoundException.
      /// </summary>
      public void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
      {
         InjectorStateProperty.ReadResponse(responseDictionary);
         TempCtrlProperty.ReadResponse(responseDictionary);
         TemperatureStructNominalProperty.ReadResponse(responseDictionary);
         TemperatureStructValuePropert.ReadResponse(responseDictionary);
         ColumnPneumaticSymbols.ReadResponse(responseDictionary);
      }

      #region private methods

      private void CreateSymbols(IDDK ddk, IDevice device, Configuration configuration, ConfigurationDriverInjector injectorConfiguration, PressureUnit pressureUnit)
      {
         m_InjectorDevice = ddk.CreateDevice(injectorConfiguration.Name, string.Empty);
         m_InjectorDevice.SetOwner(device);

         CreateInjectorTypeProperty(injectorConfiguration.Type);
         CreateInjectorStateProperty();
         CreateTempCtrlProperty();
         CreateTemperatureStruct(injectorConfiguration);
         // The heater switch and the temperature set point must already exist here; created any
         // later, the controller would receive null.
         m_TempCtrlController = new SwitchOnController(TempCtrlProperty, TemperatureStructNominalProperty);

         // Created on the injector device, so that device has to exist first.
         ColumnPneumaticSymbols = new ColumnPneumaticSymbols(ddk, m_InjectorDevice, configuration, injectorConfiguration, pressureUnit);
      }

      private void CreateInjectorStateProperty()
      {
         var datatype = m_DDK.CreateInt(0, int.MaxValue);
         // Ready id 45 and fault id 40 differ, so each poll requests both parameters.
         InjectorStateProperty = new StateProperty(m_InjectorDevice.CreateProperty("InjectorState", i18n.InjectorStateHelp, datatype), StatusParametersId.Injector.ReadyStatus, StatusParametersId.Injector.FaultStatus);
         InjectorStateProperty.InitializeNamedValues();
         // Set after InitializeNamedValues, so the symbol accepts only the named states just
         // added.
         InjectorStateProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
      }

      private void CreateInjectorTypeProperty(InjectorType type)
      {
         var datatype = m_DDK.CreateInt(0, int.MaxValue);
         InjectorTypeProperty = new EnumProperty<InjectorType>(m_InjectorDevice.CreateProperty("InjectorType", i18n.InjectorTypeHelp, datatype));
         InjectorTypeProperty.ChromeleonSymbol.DataType.AddNamedValue("None", 0);
         InjectorTypeProperty.ChromeleonSymbol.DataType.AddNamedValue("SSL", 1);
         InjectorTypeProperty.ChromeleonSymbol.DataType.AddNamedValue("OnColumn", 2);
         InjectorTypeProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
         // Set once from configuration; with NamedValuesOnly the symbol accepts only 0, 1 or 2.
         InjectorTypeProperty.Value = type;
      }

      private void CreateTempCtrlProperty()
      {
         var datatype = m_DDK.CreateInt(0, 2);
         // Reads the heater state under one ID and writes the power on/off method parameter under
         // another. The true flag gives method 5 in read requests and lets writes go out through
         // WriteInteger.
         TempCtrlProperty = new IntProperty(m_InjectorDevice.CreateProperty("TempCtrl", i18n.TempCtrlHelp, datatype), StatusParametersId.Injector.HeaterState, MethodParametersId.InjectorMethodPowerOnOff, true);
         TempCtrlProperty.ChromeleonSymbol.DataType.AddNamedValue("Off", 0);
         TempCtrlProperty.ChromeleonSymbol.DataType.AddNamedValue("On", 1);
         TempCtrlProperty.ChromeleonSymbol.DataType.NamedValuesOnly = true;
         TempCtrlProperty.ChromeleonSymbol.Writeable = true;
         // Shows On until the first poll replaces it with the heater state read back.
         TempCtrlProperty.ChromeleonSymbol.Update(1);
      }

      private void CreateTemperatureStruct(ConfigurationDriverInjector injectorConfiguration)
      {
         var temperatureStruct = m_InjectorDevice.CreateStruct("Temperature", i18n.TemperatureHelp);

         // Zero decimal digits: ChangeMonitor builds its comparison tolerance as 10^-digits, which
         // here is 10^0 = 1.
         var datatype = m_DDK.CreateDouble(50.0, injectorConfiguration.TemperatureLimit, 0);

         // The displayed set point comes from the set-point status ID. The value read back under
         // the initial-temperature method ID goes to the change monitor instead.
         TemperatureStructNominalProperty = new DoubleProperty(temperatureStruct.CreateStandardProperty(StandardPropertyID.SetPoint, datatype), StatusParametersId.Injector.SetPointTemperatureStatus, MethodParametersId.InjectorMethodInitialTemperature, true);
         TemperatureStructNominalProperty.ChromeleonSymbol.DataType.Unit = i18n.DegreesCelsius;
         TemperatureStructNominalProperty.ChromeleonSymbol.Writeable = true;
         TemperatureStructNominalProperty.ChromeleonSymbol.Update(50);
         TemperatureStructNominalProperty.ChromeleonSymbol.HelpText = i18n.TemperatureNominalHelp;

         datatype = m_DDK.CreateDouble(50.0, injectorConfiguration.TemperatureLimit, 0);
         // Read-only constructor: one shared ID and no method flag, so one request with method 0
         // and no writes.
         TemperatureStructValuePropert = new DoubleProperty(temperatureStruct.CreateStandardProperty(StandardPropertyID.PresentValue, datatype), StatusParametersId.Injector.ActualTemperatureStatus);
         TemperatureStructValuePropert.ChromeleonSymbol.DataType.Unit = i18n.DegreesCelsius;
         TemperatureStructValuePropert.ChromeleonSymbol.HelpText = i18n.TemperatureValueHelp;

         var limitType = m_DDK.CreateInt(50, 450);
         TemperatureStructUpperLimitProperty = temperatureStruct.CreateStandardProperty(StandardPropertyID.UpperLimit, limitType);
         TemperatureStructUpperLimitProperty.DataType.Unit = i18n.DegreesCelsius;
         TemperatureStructUpperLimitProperty.HelpText = i18n.TemperatureUpperLimitHelp;
         // Shows the configured limit; it is set only here.
         TemperatureStructUpperLimitProperty.Update(injectorConfiguration.TemperatureLimit);
      }

      #endregion
   }

   static class PropertyExtensions
   {
      /// <summary>
      /// True only for an int or double property that currently holds a value; any other property
      /// type gives false.
      /// </summary>
      public static bool HasValue (this IProperty property)
      {
         var intProperty = property as IIntProperty;
         if (intProperty != null)
         {
            return intProperty.Value.HasValue;
         }

         var doubleProperty = property as IDoubleProperty;
         if (doubleProperty != null)
         {
            return doubleProperty.Value.HasValue;
         }

         return false;
      }

      /// <summary>
      /// Returns the value of the property either as a double or an int. Use Value() to explicitly specify the data type if needed.
      /// </summary>
      public static T Value<T> (this IProperty property) where T: System.IConvertible
      {
         // Value.Value throws InvalidOperationException when no value is set, so check HasValue
         // first, as ChangeMonitor does.
         var intProperty = property as IIntProperty;
         if (intProperty != null)
         {
            // Any non-zero integer maps to true, e.g. 2 gives true.
            if (typeof(T) == typeof(bool))
            {
               return (T)(object)(intProperty.Value.Value != 0);
            }

            // Unboxes the boxed int straight to T, so the enum's underlying type must be int.
            if (typeof(T).IsEnum)
            {
               return (T)(object)intProperty.Value.Value;
            }

            return (T)System.Convert.ChangeType(intProperty.Value.Value, typeof(T));
         }

         var doubleProperty = property as IDoubleProperty;
         if (doubleProperty != null)
         {
            // Conversion to an integer type rounds half to even: 2.5 becomes 2 and 3.5 becomes 4.
            return (T)System.Convert.ChangeType(doubleProperty.Value.Value, typeof(T));
         }

         return default (T);
      }

      public static string Unit (this IProperty property)
      {
         var intProperty = property as IIntProperty;
         if (intProperty != null)
         {
            return intProperty.DataType.Unit;
         }

         var doubleProperty = property as IDoubleProperty;
         if (doubleProperty != null)
         {
            return doubleProperty.DataType.Unit;
         }

         // Empty rather than null, so callers can test with string.IsNullOrEmpty and skip
         // appending a unit.
         return string.Empty;

      }
   }
}
