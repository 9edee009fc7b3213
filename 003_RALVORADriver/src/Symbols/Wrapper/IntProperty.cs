/*
 * Wraps a Chromeleon integer property. On each poll it shows the value read under the read ID and
 * passes the value under the write ID to a change monitor. Writes go out as integers, and only for
 * method parameters. The constructors differ in whether the read and write IDs are shared and
 * whether the symbol is a method parameter. The two-argument constructor gives a read-only status
 * symbol.
 */
using Dionex.Chromeleon.Symbols;
using RALVORA.Driver.Hardware;
using RALVORA.Driver.Hardware.Socket;

namespace RALVORA.Driver.Symbols.Wrapper
{
   internal class IntProperty : BaseProperty<IIntProperty>
   {
      #region protected properties

      /// <summary>
      /// Protected so that subclasses such as SignalLevelProperty can feed it from their own
      /// ReadResponse.
      /// </summary>
      protected ChangeMonitor<int, IIntProperty> ChangeMonitor { get; private set; }
      #endregion

      #region public functions
      public IntProperty (IIntProperty chromeleonProperty, int parameterID, bool isMethodParameter)
         : base (chromeleonProperty, parameterID, parameterID, isMethodParameter)
      {
         ChangeMonitor = new ChangeMonitor<int, IIntProperty>(this);
      }

      public IntProperty (IIntProperty chromeleonProperty, int readParameterID, int writeParameterID, bool isMethodParameter)
         : base (chromeleonProperty, readParameterID, writeParameterID, isMethodParameter)
      {
         ChangeMonitor = new ChangeMonitor<int, IIntProperty>(this);
      }

      public IntProperty(IIntProperty chromeleonProperty, int parameterID)
         : base(chromeleonProperty, parameterID, parameterID, false)
      {
         ChangeMonitor = new ChangeMonitor<int, IIntProperty>(this);
      }

      public override void ResetChangeMonitorToInitialState()
      {
         ChangeMonitor.ResetToInitialState();
      }

      public virtual int GetProtocolValue(int? value)
      {
         // Returns the value unchanged; a null argument throws InvalidOperationException.
         return value.Value;
      }
      
      #endregion

      #region protected methods
      protected override void ReadResponse(ParameterReceivedFromInstrument actualParameter, ParameterReceivedFromInstrument setpointParameter)
      {
         ChromeleonSymbol.Update(actualParameter.NaturalValue);
         ChangeMonitor.AfterValueReceivedFromHardware(setpointParameter.NaturalValue);
      }

      protected override void InternalToHardware(IHardwareLayer hardwareLayer, int? value)
      {
         // Null values and non-method parameters are skipped, so the monitor keeps its previous
         // sent value.
         if (value.HasValue && IsMethodParameter)
         {
            hardwareLayer.WriteInteger(WriteParameterID, value.Value, IsMethodParameter);

            // tell monitoring function value was sent to hardware
            ChangeMonitor.AfterValueSentToHardware(value.Value);
         }
      }
      #endregion
   }
}
