/*
 * Carries the hardware layer a value was written through, so that HardwareValueSent handlers can
 * write over the same layer.
 */
using System;

namespace RALVORA.Driver.Symbols.Wrapper
{
    internal class HardwareValueSentEventArgs : EventArgs
    {
        public Hardware.IHardwareLayer HardwareLayer { get; private set; }

        public HardwareValueSentEventArgs(Hardware.IHardwareLayer hardwareLayer)
        {
            this.HardwareLayer = hardwareLayer;
        }
    }
}
