/*
 * Wraps a Chromeleon symbol together with the instrument parameter IDs used to read and write it.
 * It turns those IDs into read requests and response lookups. Callers first use BuildReadRequest
 * to fill a shared list, then pass the answers to ReadResponse. ReadResponse picks out the actual
 * and set-point entries and hands them to the protected overload that subclasses implement. Writes
 * and commands throw NotSupportedException unless a subclass overrides them.
 */
using System.Collections.Generic;
using RALVORA.Driver.Hardware;
using RALVORA.Driver.Hardware.Socket;
using MELVIDOR.GC.Ramp;
using MELVIDOR.GC.Timetable;
using RALVORA.Common.Hardware;
using Dionex.Chromeleon.Symbols;

namespace RALVORA.Driver.Symbols.Wrapper
{
   internal class BaseSymbol<T> : IHardwareParameter where T : ISymbol
   {
      private T m_ChromeleonSymbol;
      
      #region public properties
      public T ChromeleonSymbol 
      {
         get { return m_ChromeleonSymbol; }
         protected set
         { 
            m_ChromeleonSymbol = value;
            // write back pointer to wrapper so we can retrieve object easily.
            if (value != null)
            {
               m_ChromeleonSymbol.CustomData = this;
            }
         }
      }

      #region ramp and time table
      public GCRampDescription RampDescription { get; set; }
      public RampParameterIdentifiers RampParametersId { get; set; }

      public GCTimetableDescription TimetableDescription { get; set; }
      public TimetableParameterIdentifiers TimetableParametersId  { get; set; }
      #endregion
      
      #endregion

      public BaseSymbol(T chromeleonSymbol, int readParameterID, int writeParameterID, bool isMethodParameter)
      {
         IsMethodParameter = isMethodParameter;
         ReadParameterID = readParameterID;
         WriteParameterID = writeParameterID;

         ChromeleonSymbol = chromeleonSymbol;

         // in symbol definition file only Timetable, RampTable1, RampTable2, RampMethodTable, PressureProgram are referenced as Attributeable. So no need to
         // initialize the others to null.
         RampParametersId = null;
         TimetableParametersId = null;
      }

      public bool IsRampOrTimeTable
      {
         // True once either identifier set has been assigned; the constructor leaves both null.
         get { return RampParametersId != null || TimetableParametersId != null; }
      }

      public virtual void BuildReadRequest (List<ParameterToRead> parameters)
      {
         // Method is 5 for method parameters and 0 otherwise; channel and step are always 0.
         parameters.Add(new ParameterToRead
         {
            Channel = 0,
            Method = System.Convert.ToUInt32(IsMethodParameter ? 5 : 0),
            ParameterID = System.Convert.ToUInt32(ReadParameterID),
            Step = 0
         });

         // When the IDs differ, the write ID is requested as well so that ReadResponse has a
         // set-point entry, e.g. read 10 and write 20 add two entries.
         if (ReadParameterID != WriteParameterID)
         {
            parameters.Add(new ParameterToRead
            {
               Channel = 0,
               Method = System.Convert.ToUInt32(IsMethodParameter ? 5 : 0),
               ParameterID = System.Convert.ToUInt32(WriteParameterID),
               Step = 0
            });
         }
      }

      public virtual void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary)
      {
         // With a shared ID the same entry serves as both actual and set point.
         if (ReadParameterID == WriteParameterID)
         {
            ReadResponse(responseDictionary[ReadParameterID], responseDictionary[ReadParameterID]);
            return;
         }

         ReadResponse(responseDictionary[ReadParameterID], responseDictionary[WriteParameterID]);
      }

      public virtual void SendToHardware(IHardwareLayer hardwareLayer, int? value)
      {
         throw new System.NotSupportedException();
      }

      public virtual void SendToHardware(IHardwareLayer hardwareLayer, double? value)
      {
         throw new System.NotSupportedException();
      }

      public virtual void ExecuteCommandOnHardware(IHardwareLayer hardwareLayer)
      {
         throw new System.NotSupportedException();
      }

      /// <summary>
      /// Does nothing here; wrappers that own a change monitor override it.
      /// </summary>
      public virtual void ResetChangeMonitorToInitialState()
      {         
      }

      #region private and protected properties
      protected int ReadParameterID { get; private set; }
      protected int WriteParameterID { get; private set; }
      protected bool IsMethodParameter { get; private set; }
      #endregion

      #region private and protected methods

      /// <summary>
      /// Receives the entry for ReadParameterID as actual and the entry for WriteParameterID as set
      /// point.
      /// </summary>
      protected virtual void ReadResponse(ParameterReceivedFromInstrument actualParameter, ParameterReceivedFromInstrument setpointParameter)
      {
         throw new System.NotSupportedException();
      }

      #endregion
   }
}
