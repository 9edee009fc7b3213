/*
 * Seeds a SimulatedParameters object with a fixed set of parameter ids and starting values for one
 * of two configurations. Each public method runs four builders in the same order: common values,
 * sampler values, then one of CreateOnColumnParameters or CreateSSLParameters, then one of
 * CreateTCDParameters or CreateFIDParameters. Each id goes into the integer dictionary, the double
 * dictionary or the actual/nominal list, and that choice decides which SimulatedParameters read
 * and write methods see it. Dictionary.Add throws ArgumentException on a repeated key, so a public
 * method can run only once on a given object, and the builders it combines must not share ids
 * within one dictionary.
 */
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;

namespace RALVORA.Driver.Hardware.Simulation
{
    /// <summary>
    /// Keeps no state of its own; every value lands in the SimulatedParameters instance passed in,
    /// so the same class can seed any number of separate objects.
    /// </summary>
    internal static class ParameterGenerator
    {
        #region Public methods

        /// <summary>
        /// Создает все параметры типовой конфигурации прибора (on-column, TCD).
        /// </summary>
        /// <param name="simulatedParameters">параметры прибора</param>
        public static void CreateOnColumnTCDParameters(SimulatedParameters simulatedParameters)
        {
            // Common values go in first. Dictionary contents do not depend on this order, but the
            // order of managers in ActualNominalList does, because SimulatedParameters takes the
            // first manager that matches an id.
            CreateCommonParameters(simulatedParameters);
            CreateSamplerParameters(simulatedParameters, true);
            CreateOnColumnParameters(simulatedParameters);
            CreateTCDParameters(simulatedParameters);
        }

        /// <summary>
        /// Создает все параметры типовой конфигурации прибора (SSL, FID).
        /// </summary>
        /// <param name="simulatedParameters">параметры прибора</param>
        public static void CreateSSLFIDParameters(SimulatedParameters simulatedParameters)
        {
            CreateCommonParameters(simulatedParameters);
            CreateSamplerParameters(simulatedParameters, false);
            CreateSSLParameters(simulatedParameters);
            CreateFIDParameters(simulatedParameters);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Создает параметры типовой конфигурации прибора (FID).
        /// </summary>
        /// <param name="simulatedParameters">параметры прибора</param>
        private static void CreateFIDParameters(SimulatedParameters simulatedParameters)
        {
            // Ids 174, 254, 186, 177, 201, 202 and double id 215 are also added by
            // CreateTCDParameters, so only one of the two builders may run on an object; the
            // second would throw on id 174 before adding anything.
            simulatedParameters.IntegerParameterDictionary.Add(174, 1);
            simulatedParameters.IntegerParameterDictionary.Add(254, 0);
            // Ids held in ActualNominalParameterManager entries are reached through the manager,
            // not a dictionary: SimulatedParameters picks the first manager whose
            // ActualParameterId or NominalParameterIds match and reads or writes through GetValue
            // and SetValue.
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(1.0, 262, new int[] { 169 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(50, 172, new int[] { 170, 171 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(1.0, 208, new int[] { 207 }));
            simulatedParameters.DoubleParameterDictionary.Add(215, 0.0);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(0, 214, new int[] { 213 }));
            // This manager and the one built with 200 at the end are added only in the FID set;
            // the TCD set has its own extra ids instead.
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(9, 211, new int[] { 255 }));
            simulatedParameters.IntegerParameterDictionary.Add(186, 8);
            simulatedParameters.IntegerParameterDictionary.Add(177, 4);
            simulatedParameters.IntegerParameterDictionary.Add(201, 1);
            simulatedParameters.IntegerParameterDictionary.Add(202, 0);
            // A manager with two ids in its array answers to either of them, so reading 195 or 192
            // finds this same manager; what each id maps to inside it is up to the manager.
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(30, 198, new int[] { 195, 192 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(25, 199, new int[] { 196, 193 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(300, 200, new int[] { 197, 194 }));
        }

        /// <summary>
        /// Создает параметры типовой конфигурации прибора (TCD).
        /// </summary>
        /// <param name="simulatedParameters">параметры прибора</param>
        private static void CreateTCDParameters(SimulatedParameters simulatedParameters)
        {
            simulatedParameters.IntegerParameterDictionary.Add(174, 1);
            simulatedParameters.IntegerParameterDictionary.Add(254, 0);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(1, 262, new int[] { 169 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(50, 172, new int[] { 170, 171 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(1, 208, new int[] { 207 }));
            simulatedParameters.DoubleParameterDictionary.Add(215, 0.0);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(0, 214, new int[] { 213 }));
            // Ids 288, 293, 294, 292, 280, 290, 279 and 289 appear only in the TCD set, so in the
            // SSL/FID configuration reads of them come back as zero.
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(1, 288, new int[] { 275 }));
            simulatedParameters.DoubleParameterDictionary.Add(293, 2.0);
            simulatedParameters.IntegerParameterDictionary.Add(294, 26);
            // The int literal 236 is widened to 236.0 on its way into the double dictionary; the
            // same holds for the other whole numbers added to that dictionary.
            simulatedParameters.DoubleParameterDictionary.Add(292, 236);
            simulatedParameters.IntegerParameterDictionary.Add(280, 1);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(200, 290, new int[] { 278 }));
            simulatedParameters.IntegerParameterDictionary.Add(279, 0);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(1, 289, new int[] { 277 }));
            simulatedParameters.IntegerParameterDictionary.Add(186, 8);
            simulatedParameters.IntegerParameterDictionary.Add(177, 4);
            simulatedParameters.IntegerParameterDictionary.Add(201, 1);
            simulatedParameters.IntegerParameterDictionary.Add(202, 0);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(30, 198, new int[] { 195, 192 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(25, 199, new int[] { 196, 193 }));
        }

        /// <summary>
        /// Создает параметры типовой конфигурации прибора (on-column).
        /// </summary>
        /// <param name="simulatedParameters">параметры прибора</param>
        private static void CreateOnColumnParameters(SimulatedParameters simulatedParameters)
        {
            // CreateSSLParameters adds the same first ids, starting with 45, so this builder and
            // that one exclude each other on a single object.
            simulatedParameters.IntegerParameterDictionary.Add(45, 1);
            simulatedParameters.IntegerParameterDictionary.Add(40, 0);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(1, 87, new int[] { 44 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(50, 38, new int[] { 42, 46 }));

            simulatedParameters.IntegerParameterDictionary.Add(60, 1);
            simulatedParameters.IntegerParameterDictionary.Add(36, 1);
            simulatedParameters.DoubleParameterDictionary.Add(9, 30);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(20, 3, new int[] { 6 }));
            // The id array lists 52 twice; matching uses Any, so the repeat finds the same manager
            // and changes nothing in lookups.
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(10, 26, new int[] { 52, 55, 52 }));
            // Here 27 sits in a manager together with 285 and 33, while CreateSSLParameters stores
            // 27 as a plain double of 40. In this setup a read or write of 285 or 33 therefore
            // reaches the same manager as 27; the SSL setup has no such manager.
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(40, 27, new int[] { 285, 33 }));
            simulatedParameters.DoubleParameterDictionary.Add(57, 0.25);
            simulatedParameters.DoubleParameterDictionary.Add(58, 10);
            simulatedParameters.IntegerParameterDictionary.Add(59, 0);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(0, 257, new int[] { 189 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(0, 75, new int[] { 71 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(20, 74, new int[] { 70 }));
            simulatedParameters.DoubleParameterDictionary.Add(73, 20);
            simulatedParameters.DoubleParameterDictionary.Add(34, 5);
            simulatedParameters.DoubleParameterDictionary.Add(35, 120);
        }

        /// <summary>
        /// Создает параметры типовой конфигурации прибора (SSL).
        /// </summary>
        /// <param name="simulatedParameters">параметры прибора</param>
        private static void CreateSSLParameters(SimulatedParameters simulatedParameters)
        {
            simulatedParameters.IntegerParameterDictionary.Add(45, 1);
            simulatedParameters.IntegerParameterDictionary.Add(40, 0);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(1, 87, new int[] { 44 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(50, 38, new int[] { 42, 46 }));

            simulatedParameters.IntegerParameterDictionary.Add(60, 1);
            simulatedParameters.IntegerParameterDictionary.Add(36, 1);
            simulatedParameters.DoubleParameterDictionary.Add(9, 30);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(20, 3, new int[] { 6 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(10, 26, new int[] { 52, 55 }));
            // In this setup 27 is a plain double rather than part of a manager. ReadDouble(27)
            // gives 40, while ReadInteger(27) gives 0, because neither the integer dictionary nor
            // any manager holds 27.
            simulatedParameters.DoubleParameterDictionary.Add(27, 40);
            simulatedParameters.DoubleParameterDictionary.Add(57, 0.25);
            simulatedParameters.DoubleParameterDictionary.Add(58, 10);
            simulatedParameters.IntegerParameterDictionary.Add(59, 0);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(0, 257, new int[] { 189 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(0, 75, new int[] { 71 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(20, 74, new int[] { 70 }));
            simulatedParameters.DoubleParameterDictionary.Add(73, 20);
            simulatedParameters.DoubleParameterDictionary.Add(34, 5);
            simulatedParameters.DoubleParameterDictionary.Add(35, 120);
        }

        /// <summary>
        /// Создает параметры типовой конфигурации прибора (автосамплер).
        /// </summary>
        /// <param name="simulatedParameters">параметры прибора</param>
        private static void CreateSamplerParameters(SimulatedParameters simulatedParameters, bool is8410)
        {
            // All sampler values are plain dictionary entries with no managers, so each id here
            // reads back exactly what was last written through the write method of its own type.
            simulatedParameters.IntegerParameterDictionary.Add(139, 8);
            simulatedParameters.IntegerParameterDictionary.Add(141, 0);
            simulatedParameters.IntegerParameterDictionary.Add(134, 2);
            simulatedParameters.IntegerParameterDictionary.Add(137, 90);
            // 138 is stored as a double while its neighbours 137 and 139 are integers;
            // WriteInteger(138, ...) changes nothing, because WriteInteger only updates ids
            // already in the integer dictionary or a manager.
            simulatedParameters.DoubleParameterDictionary.Add(138, 30);
            simulatedParameters.IntegerParameterDictionary.Add(140, 1256);
            simulatedParameters.IntegerParameterDictionary.Add(136, 1000000);
            simulatedParameters.IntegerParameterDictionary.Add(105, 1);
            simulatedParameters.IntegerParameterDictionary.Add(106, 90);
            simulatedParameters.IntegerParameterDictionary.Add(107, 90);
            simulatedParameters.IntegerParameterDictionary.Add(121, 0);
            simulatedParameters.IntegerParameterDictionary.Add(122, 0);
            simulatedParameters.DoubleParameterDictionary.Add(129, 0);
            simulatedParameters.DoubleParameterDictionary.Add(132, 0);
            simulatedParameters.DoubleParameterDictionary.Add(133, 0);
            simulatedParameters.IntegerParameterDictionary.Add(143, 1);
            // is8410 affects only this entry: the OnColumn/TCD path passes true and stores 2, the
            // SSL/FID path passes false and stores 1. Every other sampler value is the same in
            // both setups.
            simulatedParameters.IntegerParameterDictionary.Add(142, is8410 ? 2 : 1);
            simulatedParameters.DoubleParameterDictionary.Add(120, 1);
            simulatedParameters.DoubleParameterDictionary.Add(123, 5);
            simulatedParameters.DoubleParameterDictionary.Add(130, 5);
            simulatedParameters.DoubleParameterDictionary.Add(131, 5);
            simulatedParameters.DoubleParameterDictionary.Add(163, 2);
            simulatedParameters.IntegerParameterDictionary.Add(162, 1);
            simulatedParameters.IntegerParameterDictionary.Add(114, 3);
            simulatedParameters.IntegerParameterDictionary.Add(115, 1);
            simulatedParameters.IntegerParameterDictionary.Add(113, 0);
            simulatedParameters.IntegerParameterDictionary.Add(116, 6);
            simulatedParameters.DoubleParameterDictionary.Add(118, 5);
            simulatedParameters.DoubleParameterDictionary.Add(145, 5);
            simulatedParameters.IntegerParameterDictionary.Add(117, 2);
            simulatedParameters.IntegerParameterDictionary.Add(119, 1);
            simulatedParameters.IntegerParameterDictionary.Add(108, 0);
            simulatedParameters.IntegerParameterDictionary.Add(109, 0);
            simulatedParameters.DoubleParameterDictionary.Add(111, 0);
            simulatedParameters.IntegerParameterDictionary.Add(112, 0);
            simulatedParameters.DoubleParameterDictionary.Add(110, 1);
            simulatedParameters.DoubleParameterDictionary.Add(144, 5);
            simulatedParameters.IntegerParameterDictionary.Add(124, 1);
            simulatedParameters.DoubleParameterDictionary.Add(127, 0);
            simulatedParameters.IntegerParameterDictionary.Add(128, 0);
            simulatedParameters.DoubleParameterDictionary.Add(125, 1);
            simulatedParameters.DoubleParameterDictionary.Add(126, 5);
        }

        /// <summary>
        /// Создает параметры типовой конфигурации прибора (общие).
        /// </summary>
        /// <param name="simulatedParameters">параметры прибора</param>
        private static void CreateCommonParameters(SimulatedParameters simulatedParameters)
        {
            // These entries are shared by both setups and added before any other builder, so later
            // builders must not reuse these ids in the same dictionary, or Add throws.
            simulatedParameters.DoubleParameterDictionary.Add(1, 0.0);
            // A stored 0 reads the same as a missing id, since the read methods return 0 when
            // nothing matches. Such entries still matter, because writes only update ids that
            // already exist.
            simulatedParameters.IntegerParameterDictionary.Add(84, 0);
            simulatedParameters.IntegerParameterDictionary.Add(21, 1);
            simulatedParameters.IntegerParameterDictionary.Add(15, 0);
            simulatedParameters.IntegerParameterDictionary.Add(81, 1);
            simulatedParameters.IntegerParameterDictionary.Add(95, 1);
            // Id 0 is an ordinary key; ReadInteger(0) returns 2 from this entry.
            simulatedParameters.IntegerParameterDictionary.Add(0, 2);
            simulatedParameters.DoubleParameterDictionary.Add(88, 0.0);
            simulatedParameters.DoubleParameterDictionary.Add(12, 1.0);
            simulatedParameters.DoubleParameterDictionary.Add(303, 200);
            simulatedParameters.DoubleParameterDictionary.Add(304, 60.0);
            simulatedParameters.IntegerParameterDictionary.Add(19, 1);
            // This manager and the two at the end of this method are the only managers in the
            // common set; all three exist in both setups.
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(50, 13, new int[] { 17, 22 }));
            simulatedParameters.DoubleParameterDictionary.Add(85, 60);
            simulatedParameters.IntegerParameterDictionary.Add(297, 0);
            simulatedParameters.DoubleParameterDictionary.Add(298, 50);
            simulatedParameters.DoubleParameterDictionary.Add(299, 10);
            simulatedParameters.DoubleParameterDictionary.Add(8, 10);
            simulatedParameters.DoubleParameterDictionary.Add(7, 250);
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(0, 263, new int[] { 180 }));
            simulatedParameters.ActualNominalList.Add(new ActualNominalParameterManager(0, 264, new int[] { 183 }));
        }

        #endregion
    }
}
