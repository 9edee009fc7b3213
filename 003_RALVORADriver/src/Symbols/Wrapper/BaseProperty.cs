/*
 * Base for wrapped Chromeleon properties that write to the instrument. Both SendToHardware
 * overloads are sealed, so every send runs the subclass's InternalToHardware first and then raises
 * HardwareValueSent with the hardware layer that was used. A subclass overrides only the overload
 * for its own value type; the other throws NotSupportedException before any event is raised.
 */
using System;
using Dionex.Chromeleon.Symbols;
using RALVORA.Driver.Hardware;

namespace RALVORA.Driver.Symbols.Wrapper
{
   internal abstract class BaseProperty<T> : BaseSymbol<T>, IBaseProperty where T : IProperty
   {
      public BaseProperty(T chromeleonProperty, int readParameterID, int writeParameterID, bool isParameterMethod)
         : base(chromeleonProperty, readParameterID, writeParameterID, isParameterMethod)
      {
      }

      public sealed override void SendToHardware(IHardwareLayer hardwareLayer, int? value)
      {
         InternalToHardware(hardwareLayer, value);
         OnHardwareValueSent(hardwareLayer);
      }

      public sealed override void SendToHardware(IHardwareLayer hardwareLayer, double? value)
      {
         InternalToHardware(hardwareLayer, value);
         OnHardwareValueSent(hardwareLayer);
      }

      /// <summary>
      /// Raised after every send, even when InternalToHardware wrote nothing because the value was
      /// null or the symbol is not a method parameter.
      /// </summary>
      public event EventHandler<HardwareValueSentEventArgs> HardwareValueSent;

      virtual protected void InternalToHardware(IHardwareLayer hardwareLayer, int? value)
      {
         throw new NotSupportedException();
      }

      virtual protected void InternalToHardware(IHardwareLayer hardwareLayer, double? value)
      {
         throw new NotSupportedException();
      }

      private void OnHardwareValueSent(IHardwareLayer hardwareLayer)
      {
         var handler = HardwareValueSent;
         if (handler != null)
         {
            handler(this, new HardwareValueSentEventArgs(hardwareLayer));
         }
      }
   }
}
