using System;

namespace MELVIDOR.GC.CheckHelpers
{
    /// <summary>
    /// Helper functions to deduce information about check context.
    /// </summary>
    public static class CheckContextTools
    {
        /// <summary>
        /// When manual check has been executed in a pre-exec context.
        /// </summary>
        public static bool IsManualPreExecCheck(bool isPreExecCheck, bool isManual)
        {
            // Both flags must be true; a manual check outside a pre-exec context gives false.
            return isPreExecCheck && isManual;
        }

        /// <summary>
        /// When sample check has been executed in a pre-exec context.
        /// </summary>
        public static bool IsSamplePreExecCheck(bool isPreExecCheck, bool isSample)
        {
            // Both flags must be true; a sample check outside a pre-exec context gives false.
            return isPreExecCheck && isSample;
        }

        /// <summary>
        /// When ready has been executed not manually.
        /// </summary>
        public static bool IsReadyCheckNotManual(bool isManual, bool isReadyCheck)
        {
            // Only a ready check that is not manual qualifies; a manual ready check gives false.
            return !isManual && isReadyCheck;
        }

        /// <summary>
        /// When sample or manual ready check are executed.
        /// </summary>
        public static bool IsSampleOrManualReadyCheck(bool isSample, bool isManual, bool isReadyCheck)
        {
            // A ready check is always required; sample or manual alone is not enough.
            return (isSample || isManual) && isReadyCheck;
        }

        /// <summary>
        /// When sample check is executed in pre-exec or checkready context.
        /// </summary>
        public static bool IsSamplePreExecOrReadyCheck(bool isPreExecCheck, bool isSample, bool isReadyCheck)
        {
            // Sample is always required, then either context flag suffices.
            return isSample && (isPreExecCheck || isReadyCheck);
        }

        /// <summary>
        /// When semantic or manual or sample context are executed.
        /// </summary>
        public static bool IsSemanticOrIsSampleOrManualReadyCheck(bool isSemanticCheck, bool isSample, bool isManual, bool isReadyCheck)
        {
            // A semantic check alone is enough, whatever the other three flags are.
            return isSemanticCheck || IsSampleOrManualReadyCheck(isSample, isManual, isReadyCheck);
        }

        /// <summary>
        /// When semantic or not manual context are executed.
        /// </summary>
        public static bool IsSemanticOrIsReadyCheckNotManual(bool isSemanticCheck, bool isManual, bool isReadyCheck)
        {
            // A semantic check alone is enough; otherwise this needs a ready check that is not
            // manual.
            return isSemanticCheck || IsReadyCheckNotManual(isManual, isReadyCheck);
        }
    }
}
