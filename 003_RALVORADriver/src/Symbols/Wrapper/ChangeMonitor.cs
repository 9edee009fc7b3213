using System;
using System.Globalization;
using RALVORA.Common;
using RALVORA.Driver.Preflight.Rules;
using MELVIDOR.GC.Math;
using Dionex.Chromeleon.Symbols;
using i18n = RALVORA.Common.i18n.AuditMessageResources;

namespace RALVORA.Driver.Symbols.Wrapper
{
   /// <summary>
   /// Change Monitor is a helper class to the base property.
   /// It monitors the change of a hardware value between being sent to the hardware and being received
   /// at the next state poll. If the value being returned 2 or more polls after it was sent to the hardware is different to
   /// the value sent to the hardware then an audit log is written.
   /// </summary>
   internal class ChangeMonitor<DataType, ChromeleonType> where DataType : IConvertible where ChromeleonType : IProperty
   {
      /// <summary>
      /// True until the first poll sets the baseline, so the first reading never writes an audit
      /// entry.
      /// </summary>
      private bool m_InitialState; 
      private DataType m_LastSentValue;
      private BaseProperty<ChromeleonType> m_Owner;
      private int m_StatusUpdatedCountSinceLastValueSent;

      public ChangeMonitor (BaseProperty<ChromeleonType> owner)
      {
         m_InitialState = true;
         m_Owner = owner;
         m_StatusUpdatedCountSinceLastValueSent = 0;
      }

      public void ResetToInitialState ()
      {
         m_InitialState = true;
         m_StatusUpdatedCountSinceLastValueSent = 0;
      }

      /// <summary>
      /// Call this function every time a new value arrives from a status poll
      /// </summary>
      public void AfterValueReceivedFromHardware(DataType newValue)
      {
         // Only perform the audit log function if the symbol is writeable by Chromeleon
         // Read-only symbols are never audited and their counters are left unchanged.
         if (m_Owner.ChromeleonSymbol.Writeable)
         {
            // The counter must exceed 2, so at least three polls after a send pass before a
            // difference is audited, which lets queued commands reach the instrument first.
            if ((!Equals(newValue)) && (!m_InitialState) && (m_StatusUpdatedCountSinceLastValueSent > 2))
            {
               // Give queued up eluent commands some time to be executed before we write the audit output
               m_Owner.ChromeleonSymbol.Device.AuditMessage(AuditLevel.Normal, 
                  string.Format(CultureInfo.InvariantCulture, i18n.PropertyXHasChangedOnTheGCFromXToX,
                     RulesHelper.GetSymbolPath(m_Owner.ChromeleonSymbol),
                     GetPropertyString(m_LastSentValue),
                     GetPropertyString(newValue)));

               // Adopting the new value stops the same change from being audited again at every
               // poll.
               m_LastSentValue = newValue;
            }
            if (m_InitialState)
            {
               m_InitialState = false;
               m_LastSentValue = newValue;
            }
            m_StatusUpdatedCountSinceLastValueSent++;
         }
      }

      public void AfterValueSentToHardware(DataType newValue)
      {
         // Setting the counter to zero restarts the grace period after every write.
         if (m_Owner.ChromeleonSymbol.Writeable)
         {
            m_LastSentValue = newValue;
            m_StatusUpdatedCountSinceLastValueSent = 0;
         }
      }

      private bool GetCurrentPropertyValue(out DataType value)
      {
         value = default(DataType);
         if (m_Owner.ChromeleonSymbol.HasValue())
         {
            value = m_Owner.ChromeleonSymbol.Value<DataType>();
            return true;
         }

         return false;
      }

      private string GetPropertyString(DataType value)
      {
         var localValueString = string.Empty;

         // A DataType other than int or double gives an empty string, followed by the unit if one
         // is set.
         if (typeof(DataType) == typeof(int))
         {
            localValueString = Common.SymbolHelper.IntValueToString(m_Owner.ChromeleonSymbol as IIntProperty, (int)(object)value);
         }

         if (typeof(DataType) == typeof(double))
         {
            localValueString = Common.SymbolHelper.DoubleValueToString(m_Owner.ChromeleonSymbol as IDoubleProperty, (double)(object)value);
         }

         // Append the property unit
         if (!string.IsNullOrEmpty(m_Owner.ChromeleonSymbol.Unit()))
         {
            localValueString = string.Format(CultureInfo.InvariantCulture, "{0} {1}", localValueString, m_Owner.ChromeleonSymbol.Unit());
         }

         return localValueString;
      }

      private bool Equals(DataType newValue)
      {
         bool valuesAreEqual;

         var doubleProperty = m_Owner.ChromeleonSymbol as IDoubleProperty;
         if (doubleProperty != null)
         {
            // Tolerance is 10^-Digits; for example, with 2 digits, values within 0.01 count as
            // equal.
            valuesAreEqual = MathHelper.Equals((double) (object) newValue,
               (double) (object) m_LastSentValue, Math.Pow(10, -doubleProperty.DataType.Digits));
         }
         else
         {
            valuesAreEqual = newValue.Equals(m_LastSentValue);
         }

         return valuesAreEqual;
      }
   }

}
