/*
 * Switches a property on whenever any of a set of monitored properties writes to the hardware. The
 * constructor subscribes to each monitored property's HardwareValueSent event. The handler sends
 * On through the same hardware layer, and Dispose unsubscribes from the same properties.
 */
using System;
using System.Collections.Generic;
using RALVORA.Driver.Hardware.Constants;

namespace RALVORA.Driver.Symbols.Wrapper
{
    internal sealed class SwitchOnController : IDisposable
    {
        private readonly IEnumerable<IBaseProperty> m_PropertiesToMonitor;

        private readonly IntProperty m_PropertyToSwitchOn;

        public SwitchOnController(IntProperty propertyToSwitchOn, params IBaseProperty[] propertiesToMonitor)
        {
            // The params array is kept so Dispose detaches from exactly the properties it attached
            // to.
            m_PropertiesToMonitor = propertiesToMonitor;
            m_PropertyToSwitchOn = propertyToSwitchOn;
            foreach (IBaseProperty property in m_PropertiesToMonitor)
            {
                property.HardwareValueSent += PropertyToMonitor_HardwareValueSent;
            }
        }

        public void Dispose()
        {
            foreach (IBaseProperty property in m_PropertiesToMonitor)
            {
                property.HardwareValueSent -= PropertyToMonitor_HardwareValueSent;
            }
        }

        private void PropertyToMonitor_HardwareValueSent(System.Object sender, HardwareValueSentEventArgs e)
        {
            // Every send by any monitored property triggers a write of On, even if the property is
            // already on.
            m_PropertyToSwitchOn.SendToHardware(e.HardwareLayer, (int)OnOffController.On);
        }
    }
}
