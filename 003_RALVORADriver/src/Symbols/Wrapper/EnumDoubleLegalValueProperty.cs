/*
 * Shows a double in Chromeleon while the instrument exchanges an integer code, using a dictionary
 * from displayed value to code. The dictionary keys become the symbol's only legal values. Reads
 * translate codes back into keys, and writes translate keys into codes.
 */
using System.Collections.Generic;
using System.Linq;
using RALVORA.Driver.Hardware;
using RALVORA.Driver.Hardware.Socket;
using Dionex.Chromeleon.Symbols;

namespace RALVORA.Driver.Symbols.Wrapper
{
   internal class EnumDoubleLegalValueProperty : DoubleProperty
   {
      private readonly Dictionary<double, int> m_ValueDictionary;
      private ChangeMonitor<double, IDoubleProperty> m_ChangeMonitor;

      public EnumDoubleLegalValueProperty(IDoubleProperty chromeleonProperty, int readParameterID, int writeParameterID, 
                                          bool isMethodParameter, 
                                          Dictionary<double, int> valueDictionary)
         : base(chromeleonProperty, readParameterID, writeParameterID, isMethodParameter)
      {
         m_ValueDictionary = valueDictionary;
         ChromeleonSymbol.DataType.LegalValues = m_ValueDictionary.Keys.ToArray();
         ChromeleonSymbol.DataType.EnforceLegalValues = true;
         // The overrides below and the reset use this monitor, not the one DoubleProperty creates.
         m_ChangeMonitor = new ChangeMonitor<double, IDoubleProperty>(this);
      }

      public override void ResetChangeMonitorToInitialState()
      {
         m_ChangeMonitor.ResetToInitialState();
      }

      public int ToHardwareValue(double value)
      {
         // Throws KeyNotFoundException for a value that is not a key, e.g. 1.5 when only 1.0 and
         // 2.0 are mapped.
         return m_ValueDictionary[value];
      }

      protected override void ReadResponse(ParameterReceivedFromInstrument actualParameter, ParameterReceivedFromInstrument setpointParameter)
      {
         // A code missing from the dictionary leaves the display unchanged. If several keys share
         // a code, the first in enumeration order wins.
         if (m_ValueDictionary.ContainsValue(actualParameter.NaturalValue))
         {
            var actualValue = m_ValueDictionary.Where(x => x.Value == actualParameter.NaturalValue).First().Key;
            ChromeleonSymbol.Update(actualValue);
         }

         if (m_ValueDictionary.ContainsValue(setpointParameter.NaturalValue))
         {
            var setpointValue = m_ValueDictionary.Where(x => x.Value == setpointParameter.NaturalValue).First().Key;
            m_ChangeMonitor.AfterValueReceivedFromHardware(setpointValue);
         }
      }

      protected override void InternalToHardware (IHardwareLayer hardwareLayer, double? value)
      {
         // Null values, unmapped values and non-method parameters write nothing and leave the
         // monitor untouched.
         if (value.HasValue && IsMethodParameter && m_ValueDictionary.ContainsKey(value.Value))
         {
            hardwareLayer.WriteInteger(WriteParameterID, m_ValueDictionary[value.Value], IsMethodParameter);
            m_ChangeMonitor.AfterValueSentToHardware(value.Value);
         }
      }

   }
}
