/*
 * Holds simulated instrument state in memory: integer and double values keyed by parameter id,
 * actual/nominal managers, component presence and type, and parameter info. A read looks in its
 * typed dictionary first, then in the first manager whose actual or nominal ids include the id,
 * and otherwise falls back to zero or a default. A write only changes entries that already exist
 * and never adds an id, so the set seeded by ParameterGenerator fixes which ids can be written.
 */
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Helper;
using RALVORA.Driver.Hardware.Socket;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RALVORA.Driver.Hardware.Simulation
{
    internal class SimulatedParameters
    {
        #region Constructor

        public SimulatedParameters()
        {
            // Everything starts empty: until entries are added, CheckIfComponentPresent gives
            // false, ReadTypeOfComponent gives 0, and GetParameterInformation gives a new default
            // response for any id.
            ActualNominalList = new List<ActualNominalParameterManager>();
            IntegerParameterDictionary = new Dictionary<int, int>();
            DoubleParameterDictionary = new Dictionary<int, double>();
            ComponentPresentDictionary = new Dictionary<ComponentId, bool>();
            ComponentTypeDictionary = new Dictionary<ComponentId, int>();
            ParameterInformationDictionary = new Dictionary<int, ParameterInfoResponse>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setters are private, but the collections themselves are exposed, which is how
        /// ParameterGenerator adds entries through these getters.
        /// </summary>
        public List<ActualNominalParameterManager> ActualNominalList { get; private set; }
        public Dictionary<int, int> IntegerParameterDictionary { get; private set; }
        public Dictionary<int, double> DoubleParameterDictionary { get; private set; }
        public Dictionary<ComponentId, bool> ComponentPresentDictionary { get; private set; }
        public Dictionary<ComponentId, int> ComponentTypeDictionary { get; private set; }
        public Dictionary<int, ParameterInfoResponse> ParameterInformationDictionary { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Чтение целочисленного параметра.
        /// </summary>
        /// <param name="parameterId">идентификатор параметра</param>
        /// <returns>значение параметра</returns>
        public int ReadInteger(int parameterId)
        {
            // The integer dictionary wins over any manager holding the same id; a manager is
            // consulted only when the dictionary lookup misses.
            if (IntegerParameterDictionary.ContainsKey(parameterId))
            { return IntegerParameterDictionary[parameterId]; }
            var nominalItem = GetActualNominalParameterManager(parameterId);
            if (nominalItem != null)
            { return (int)nominalItem.GetValue(parameterId); }
            // An unknown id yields 0 rather than an error, so callers cannot tell a missing id
            // from a stored 0.
            return 0;
        }

        /// <summary>
        /// Чтение параметра типа enum.
        /// </summary>
        /// <typeparam name="T">тип перечисления</typeparam>
        /// <param name="parameterId">идентификатор параметра</param>
        /// <returns>значение параметра</returns>
        public T ReadEnum<T>(int parameterId) where T : struct, IConvertible
        {
            if (IntegerParameterDictionary.ContainsKey(parameterId))
            { return ProtocolValueConverter.ConvertInteger<T>(IntegerParameterDictionary[parameterId]); }
            var nominalItem = GetActualNominalParameterManager(parameterId);
            if (nominalItem != null)
            { return ProtocolValueConverter.ConvertInteger<T>((int)nominalItem.GetValue(parameterId)); }
            // default(T) is the enum value whose underlying number is 0, whether or not T names
            // such a member.
            return default(T);
        }

        /// <summary>
        /// Чтение параметра типа double.
        /// </summary>
        /// <param name="parameterId">идентификатор параметра</param>
        /// <returns>значение параметра</returns>
        public double ReadDouble(int parameterId)
        {
            // Only the double dictionary is checked here. On a seeded object ReadDouble(174)
            // returns 0.0 while ReadInteger(174) returns 1, because 174 is an integer entry and no
            // manager holds it.
            if (DoubleParameterDictionary.ContainsKey(parameterId))
            { return DoubleParameterDictionary[parameterId]; }
            var nominalItem = GetActualNominalParameterManager(parameterId);
            if (nominalItem != null)
            { return nominalItem.GetValue(parameterId); }
            return 0.0;
        }

        /// <summary>
        /// Запись параметра типа double.
        /// </summary>
        /// <param name="parameterId">идентификатор параметра</param>
        /// <param name="value">значение параметра</param>
        public void WriteDouble(int parameterId, double value)
        {
            // There is no else: an id found in the dictionary also goes on to update a matching
            // manager. An id found in neither is ignored without notice, since writes never add
            // keys.
            if (DoubleParameterDictionary.ContainsKey(parameterId))
            { DoubleParameterDictionary[parameterId] = value; }
            var actualNominal = GetActualNominalParameterManager(parameterId);
            if (actualNominal != null)
            { actualNominal.SetValue(parameterId, value); }
        }

        /// <summary>
        /// Запись параметра типа enum.
        /// </summary>
        /// <typeparam name="T">тип перечисления</typeparam>
        /// <param name="parameterId">идентификатор параметра</param>
        /// <param name="value">занчение</param>
        public void WriteEnum<T>(int parameterId, T value) where T : struct, IConvertible
        {
            // Convert.ChangeType turns the enum into its underlying number; that same int is then
            // stored in the dictionary and passed to a matching manager.
            var integerValue = (int)Convert.ChangeType(value, typeof(int), CultureInfo.InvariantCulture);
            if (IntegerParameterDictionary.ContainsKey(parameterId))
            { IntegerParameterDictionary[parameterId] = integerValue; }
            var actualNominal = GetActualNominalParameterManager(parameterId);
            if (actualNominal != null)
            { actualNominal.SetValue(parameterId, integerValue); }
        }

        /// <summary>
        /// Запись параметра типа integer.
        /// </summary>
        /// <param name="parameterId">идентификатор параметра</param>
        /// <param name="value">занчение</param>
        public void WriteInteger(int parameterId, int value)
        {
            if (IntegerParameterDictionary.ContainsKey(parameterId))
            { IntegerParameterDictionary[parameterId] = value; }
            var actualNominal = GetActualNominalParameterManager(parameterId);
            if (actualNominal != null)
            { actualNominal.SetValue(parameterId, value); }
        }

        /// <summary>
        /// Чтение типа компонента.
        /// </summary>
        /// <param name="componentId">идентификатор компонента</param>
        /// <returns>идентификатор типа компонента</returns>
        public int ReadTypeOfComponent(ComponentId componentId)
        {
            // A component missing from the dictionary reports type 0.
            if (ComponentTypeDictionary.ContainsKey(componentId))
            { return ComponentTypeDictionary[componentId]; }
            return 0;
        }

        /// <summary>
        /// Поиск информации о параметре.
        /// </summary>
        /// <param name="parameterID">идентификатор параметра</param>
        /// <returns>информация о параметре</returns>
        public ParameterInfoResponse GetParameterInformation(int parameterID)
        {
            if (ParameterInformationDictionary.ContainsKey(parameterID))
                return ParameterInformationDictionary[parameterID];
            // A miss returns a new default ParameterInfoResponse that is not stored, so changes
            // made to it are not seen by later calls.
            return new ParameterInfoResponse();
        }

        /// <summary>
        /// Проверка наличия дополнительного компонента прибора.
        /// </summary>
        /// <param name="componentId">идентификатор компонента</param>
        /// <returns>если компонент присутствует, то true, иначе - false</returns>
        public bool CheckIfComponentPresent(ComponentId componentId)
        {
            // A component counts as present only when its key exists and the value is true; a key
            // stored as false reads the same as no key.
            return ComponentPresentDictionary.ContainsKey(componentId) && ComponentPresentDictionary[componentId];
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Поиск объекта управляющего ActualNominal параметрами.
        /// </summary>
        /// <param name="parameterId">идентификатор параметра</param>
        /// <returns>объект управляющего ActualNominal параметрами</returns>
        private ActualNominalParameterManager GetActualNominalParameterManager(int parameterId)
        {
            // FirstOrDefault returns the earliest-added manager that matches, or null, and every
            // read and write checks for null before using it. The list is searched in order on
            // each lookup.
            return ActualNominalList.FirstOrDefault(x => x.ActualParameterId == parameterId || x.NominalParameterIds.Any(z => z == parameterId));
        }

        #endregion
    }
}
