/*
 * Adds a HardwareValueSent event to the IHardwareParameter contract.
 */
using System;

namespace RALVORA.Driver.Symbols.Wrapper
{
    internal interface IBaseProperty : IHardwareParameter
    {
        event EventHandler<HardwareValueSentEventArgs> HardwareValueSent;        
    }
}
