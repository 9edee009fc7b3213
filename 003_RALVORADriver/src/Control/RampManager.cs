/*
 * Collects the ramp steps of a program into one GCRamp per hardware parameter. BuildAllRamps
 * selects the ramp steps and adds each, in order, to the ramp for the parameter its start value
 * belongs to, creating that ramp the first time the parameter appears. GCRamps returns a snapshot
 * of the ramps built so far. Ramps keep accumulating across BuildAllRamps calls until ClearAllRamp
 * empties them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dionex.Chromeleon.Symbols;
using RALVORA.Common.Hardware;
using RALVORA.Driver.Symbols.Wrapper;

namespace RALVORA.Driver.Control
{
    internal class RampManager
    {
        public RampManager()
        {
            m_GCRampDictionary = new Dictionary<IHardwareParameter, GCRamp>();
        }

        public void BuildAllRamps(IEnumerable<IProgramStep> steps)
        {
            foreach (var templateStep in steps)
            {
                var rampStep = templateStep as IRampStep;

                if (rampStep != null)
                {
                    AddStep(rampStep);
                }
            }
        }

        public ReadOnlyCollection<GCRamp> GCRamps
        {
            // A new list is built on every access, so later changes to the manager do not alter a
            // collection already returned; the order is the dictionary's enumeration order.
            get { return new ReadOnlyCollection<GCRamp>(m_GCRampDictionary.Values.ToList()); }
        }

        public void ClearAllRamp()
        {
            m_GCRampDictionary.Clear();
        }

        private void AddStep(IRampStep rampStep)
        {
            // Steps whose property has no IHardwareParameter in CustomData are ignored entirely.
            var hardwareParameter = rampStep.StartValue.Property.CustomData as IHardwareParameter;

            if (hardwareParameter != null)
            {
                // If the parameter has no RampParametersId no ramp is created and the step is
                // skipped.
                CreateRampIfNotExist(hardwareParameter);

                GCRamp ramp;
                if (!m_GCRampDictionary.TryGetValue(hardwareParameter, out ramp))
                {
                    return;
                }

                var startValue = rampStep.StartValue as IDoublePropertyValue;
                var endValue = rampStep.EndValue as IDoublePropertyValue;

                // A step with an unset start or end value adds nothing, but the ramp created above
                // for its parameter remains.
                if (startValue.Value == null || endValue.Value == null)
                {
                    return;
                }

                ramp.AddStep(rampStep.Retention.Minutes, startValue.Value.Value, endValue.Value.Value, rampStep.Duration.Minutes);
            }
        }

        private void CreateRampIfNotExist(IHardwareParameter hardwareParameter)
        {
            if (!m_GCRampDictionary.ContainsKey(hardwareParameter))
            {
                if (hardwareParameter.RampParametersId != null)
                {
                    m_GCRampDictionary.Add(hardwareParameter, new GCRamp(hardwareParameter.RampDescription, hardwareParameter.RampParametersId));
                }
            }
        }

        private Dictionary<IHardwareParameter, GCRamp> m_GCRampDictionary;
    }
}
