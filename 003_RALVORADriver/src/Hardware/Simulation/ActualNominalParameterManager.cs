/*
 * Simulates a parameter whose actual value instantly follows its nominal setpoint. Writing to any
 * nominal id sets both values, and reads return the actual value for the actual id, the nominal
 * value for any listed nominal id, and 0 for others.
 */
using System.Collections.Generic;
using System.Linq;

namespace RALVORA.Driver.Hardware.Simulation
{
    internal class ActualNominalParameterManager
    {
        private double m_ActualValue;
        private double m_NominalValue;

        public ActualNominalParameterManager(double initialValue, int actualParameterId, params int[] nominalParameterIds)
        {
            ActualParameterId = actualParameterId;
            // Copies the nominal ids into a list, so later changes to the caller's array do not
            // affect this manager.
            NominalParameterIds = new List<int>(nominalParameterIds);
            m_ActualValue = initialValue;
            m_NominalValue = initialValue;
        }

        public int ActualParameterId { get; private set; }
        public IEnumerable<int> NominalParameterIds { get; private set; }

        /// <summary>
        /// The actual id is checked first, so an id that is also listed as nominal returns the
        /// actual value.
        /// </summary>
        public double GetValue(int parameterId)
        {
            if (parameterId == ActualParameterId)
            {
                return m_ActualValue;
            }
            else if (NominalParameterIds.Any(x => (x == parameterId)))
            {
                return m_NominalValue;
            }
            // Default return value.
            return 0;
        }

        /// <summary>
        /// Writes to the actual id or to unknown ids are ignored. For example, with ids (10, 11,
        /// 12) and start value 25: SetValue(11, 80) makes GetValue(10) and GetValue(12) both 80,
        /// and SetValue(10, 5) changes nothing.
        /// </summary>
        public void SetValue(int parameterId, double value)
        {
            if (NominalParameterIds.Any(x => (x == parameterId)))
            {
                m_ActualValue = value;
                m_NominalValue = value;
            }
        }
    }
}
