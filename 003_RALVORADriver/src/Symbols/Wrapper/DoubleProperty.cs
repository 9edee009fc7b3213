using Dionex.Chromeleon.Symbols;

using RALVORA.Driver.Hardware;
using RALVORA.Driver.Hardware.Socket;

namespace RALVORA.Driver.Symbols.Wrapper
{
   /// <summary>
   /// Double parameter whose actual value is read through RealValue; a write needs both a value and
   /// a method parameter.
   /// </summary>
   internal class DoubleProperty : BaseProperty<IDoubleProperty>
   {
      private ChangeMonitor<double, IDoubleProperty> m_ChangeMonitor;

      /// <summary>
      /// Initialize a new instance of the DoubleProperty with the specified Chromeleon symbol, and a read parameter id 
      /// </summary>
      public DoubleProperty (IDoubleProperty chromeleonProperty, int readParameterID, int writeParameterID, bool isMethodParameter)
         : base(chromeleonProperty, readParameterID, writeParameterID, isMethodParameter)
      {
         m_ChangeMonitor = new ChangeMonitor<double, IDoubleProperty>(this);
      }
      
      /// <summary>
      /// Initialize a new instance of the DoubleProperty class with the specified Chromeleon symbol, and a parameter id 
      /// </summary>
      /// <param name="chromeleonProperty">the Chromeleon symbol to be associated with this object</param>
      /// <param name="parameterID">the parameter id associated with this object</param>
      /// <param name="isMethodParameter">indicates whether the parameter associated with this object is a method parameter</param>
      public DoubleProperty (IDoubleProperty chromeleonProperty, int parameterID, bool isMethodParameter)
         : base(chromeleonProperty, parameterID, parameterID, isMethodParameter)
      {
         m_ChangeMonitor = new ChangeMonitor<double, IDoubleProperty>(this);
      }

      /// <summary>
      /// Initialize a new instance of the DoubleProperty class with the specified Chromeleon symbol, and a read-only parameter id 
      /// </summary>
      /// <param name="chromeleonProperty">the Chromeleon symbol to be associated with this object</param>
      /// <param name="parameterID">the parameter id associated with this object</param>
      public DoubleProperty(IDoubleProperty chromeleonProperty, int parameterID)
         : base(chromeleonProperty, parameterID, parameterID, false)
      {
         m_ChangeMonitor = new ChangeMonitor<double, IDoubleProperty>(this);
      }

      public override void ResetChangeMonitorToInitialState()
      {
         m_ChangeMonitor.ResetToInitialState();
      }

      protected override void ReadResponse(ParameterReceivedFromInstrument actualParameter, ParameterReceivedFromInstrument setpointParameter)
      {
         ChromeleonSymbol.Update(actualParameter.RealValue);
         // The change monitor compares the setpoint, not the actual value that the symbol shows.
         m_ChangeMonitor.AfterValueReceivedFromHardware(setpointParameter.RealValue);
      }

      protected override void InternalToHardware(IHardwareLayer hardwareLayer, double? value)
      {
         // Null values and non-method parameters are dropped without a write, and the change
         // monitor is left untouched.
         if (value.HasValue && IsMethodParameter)
         {
            hardwareLayer.WriteDouble(WriteParameterID, value.Value, IsMethodParameter);
            m_ChangeMonitor.AfterValueSentToHardware(value.Value);
         }
      }
   }
}
