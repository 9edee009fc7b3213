/*
 * Defines a disposable contract whose two members have the same signatures as the read-request and
 * read-response methods of IHardwareParameter, taking a list of ParameterToRead and a dictionary
 * of ParameterReceivedFromInstrument keyed by int.
 */
using System;
using System.Collections.Generic;
using RALVORA.Driver.Hardware.Socket;

namespace RALVORA.Driver.Symbols
{
    internal interface IDeviceSymbols : IDisposable
    {        
        void BuildReadRequest(List<ParameterToRead> parameters);
        
        void ReadResponse(Dictionary<int, ParameterReceivedFromInstrument> responseDictionary);
    }
}
