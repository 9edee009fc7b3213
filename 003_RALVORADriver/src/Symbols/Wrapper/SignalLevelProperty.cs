/*
 * A read-only integer property whose displayed value is the instrument reading multiplied by a
 * factor, plus an offset.
 */
using RALVORA.Driver.Hardware;
using RALVORA.Driver.Hardware.Socket;
using Dionex.Chromeleon.Symbols;

namespace RALVORA.Driver.Symbols.Wrapper
{
   internal class SignalLevelProperty : IntProperty
   {
      private int m_Offset;
      private double m_Factor = 1.0;

      // SIG LEVEL GC returned to Chromeleon is equal to 10*SIG LEVEL on the instrument.
      public SignalLevelProperty(IIntProperty chromeleonProperty, int parameterID, double factor, int offset)
         : base(chromeleonProperty, parameterID)
      {
         m_Offset = offset;
         m_Factor = factor;
      }

      protected override void ReadResponse(ParameterReceivedFromInstrument actualParameter, ParameterReceivedFromInstrument setpointParameter)
      {
         // Rounds half to even: with factor 0.5 and offset 1, a reading of 5 gives 2.5 + 1 = 3.5,
         // shown as 4.
         ChromeleonSymbol.Update(System.Convert.ToInt32(actualParameter.NaturalValue * m_Factor + m_Offset));
         // The change monitor receives the raw, unscaled reading.
         ChangeMonitor.AfterValueReceivedFromHardware(setpointParameter.NaturalValue);
      }
   }
}
