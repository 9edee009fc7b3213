/*
 * Derives one instrument state from two parameters, a fault state and a ready flag.
 * BuildReadRequest queues both for reading, and ReadResponse looks them up by ID and chooses the
 * state. A hard fault gives Hardfault, otherwise a ready flag of 0 gives Standby, and anything
 * else gives Normal.
 */
using RALVORA.Common.Hardware.Constants;

namespace RALVORA.Driver.Symbols.Wrapper
{
    internal class StateProperty : EnumProperty<State>
    {
        private readonly int m_ReadyStateParameterID;
        private readonly int m_FaultStateParameterID;

        /// <summary>
        /// The single-argument base constructor uses parameter ID 0; the real IDs read are the two
        /// kept here.
        /// </summary>
        public StateProperty(Dionex.Chromeleon.Symbols.IIntProperty chromeleonProperty, int readyParameterID, int faultParameterID) : base(chromeleonProperty)
        {
            m_ReadyStateParameterID = readyParameterID;
            m_FaultStateParameterID = faultParameterID;
        }

        public override void BuildReadRequest(System.Collections.Generic.List<Hardware.Socket.ParameterToRead> parameters)
        {
            // The fault parameter is requested first, on channel 0 and step 0, with method 5 only
            // when this is a method parameter.
            parameters.Add(new Hardware.Socket.ParameterToRead { Channel = 0, Method = System.Convert.ToUInt32(this.IsMethodParameter ? 5 : 0), ParameterID = System.Convert.ToUInt32(this.m_FaultStateParameterID), Step = 0 });
            parameters.Add(new Hardware.Socket.ParameterToRead { Channel = 0, Method = System.Convert.ToUInt32(this.IsMethodParameter ? 5 : 0), ParameterID = System.Convert.ToUInt32(this.m_ReadyStateParameterID), Step = 0 });
        }

        public override void ReadResponse(System.Collections.Generic.Dictionary<int, Hardware.Socket.ParameterReceivedFromInstrument> responseDictionary)
        {
            // The dictionary indexer throws KeyNotFoundException if either ID is missing from the
            // response.
            Hardware.Socket.ParameterReceivedFromInstrument faultParameter = responseDictionary[this.m_FaultStateParameterID];
            Hardware.Socket.ParameterReceivedFromInstrument readyParameter = responseDictionary[this.m_ReadyStateParameterID];

            Common.Hardware.Constants.State state = Common.Hardware.Constants.State.Normal;

            var fault = (Common.Hardware.Constants.FaultState) faultParameter.NaturalValue;
            // The fault is checked first, so fault HardFault with ready 0 still yields Hardfault,
            // not Standby.
            if (fault == FaultState.HardFault)
            {
                state = State.Hardfault;
            }
            else if (readyParameter.NaturalValue == 0) // The instrument is not ready. Chromeleon's DDK interprets this as fault.
            {
                state = State.Standby;
            }

            // The setter converts the state to int and updates the Chromeleon symbol.
            this.Value = state;
        }
    }
}
