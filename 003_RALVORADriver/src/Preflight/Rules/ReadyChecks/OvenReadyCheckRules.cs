/*
 * Checks an oven's temperature settings before a run and reports problems as audit messages on the
 * device. One rule warns when the instrument's temperature control is off and the method does not
 * turn it on. The other raises an error when coolant ends up off and a temperature below 30 would
 * apply. Both rules find the run's program steps that assign a given device symbol and compare
 * them with the symbol's current value on the instrument. The coolant rule also reads the
 * oven-program ramp from the ramp manager, and no state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using MELVIDOR.GC.Ramp;
using RALVORA.Common;
using RALVORA.Common.Hardware;
using RALVORA.Common.i18n;
using RALVORA.Driver.Hardware.Constants;
using Dionex.Chromeleon.Symbols;

namespace RALVORA.Driver.Preflight.Rules.ReadyChecks
{
    internal static class OvenReadyCheckRules
    {
        #region Public Methods

        /// <summary>
        /// Raises at most one warning: an early return in the first branch prevents the second
        /// check from also firing.
        /// </summary>
        public static void CheckTemperatureControlIsOnInMethodWhenOffInGC(
            PreflightArgument preflightArgs)
        {
            var temperatureControlSteps = GetTemperatureControlSteps(preflightArgs);

            // With no TempCtrl steps, an instrument that is off is enough to warn. An instrument
            // that is on falls through with an empty step sequence.
            if (temperatureControlSteps.Count() == 0)
            {
                if (preflightArgs.Device.GeneralSymbols.TempCtrlProperty.ChromeleonSymbol.Value.Value == (int)OnOffController.Off)
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, AuditMessageResources.PropertyXIsOffOnInstrumentAndNotOnInMethod,
                                        RulesHelper.GetSymbolPath(preflightArgs.Device.GeneralSymbols.TempCtrlProperty.ChromeleonSymbol));
                    return;
                }
            }

            // Set by the helper to the last TempCtrl value assigned in the method (true when
            // on).
            var isTempCtrlOnInMethod = false;
            string stringValue;
            // The return value reports whether any TempCtrl assignment was found among the steps.
            var isValueDefined = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps<bool>(
                "TempCtrl",
                temperatureControlSteps, out isTempCtrlOnInMethod, out stringValue);

            if (preflightArgs.Device.GeneralSymbols.TempCtrlProperty.ChromeleonSymbol.Value.Value == (int)OnOffController.Off)
            {
                // Equivalent to !isValueDefined || !isTempCtrlOnInMethod. No warning is
                // raised only when a TempCtrl value is found and it is on in the method.
                if ((!isValueDefined) || (isValueDefined && !isTempCtrlOnInMethod))
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Warning, AuditMessageResources.PropertyXIsOffOnInstrumentAndNotOnInMethod,
                                        RulesHelper.GetSymbolPath(preflightArgs.Device.GeneralSymbols.TempCtrlProperty.ChromeleonSymbol));
            }
        }

        /// <summary>
        /// Returns early with no message unless the coolant state that applies is off. It then
        /// checks either the temperatures in the method or the instrument's nominal temperature,
        /// never both.
        /// </summary>
        public static void CheckTemperatureIsGreaterThan30WhenCoolantIsOff(
            PreflightArgument preflightArgs)
        {
            var coolantEnableSteps = GetCoolantEnableSteps(preflightArgs);
            var temperatureSteps = GetTemperatureNominalSteps(preflightArgs);
            var rampTemperature = GetRampTemperature(preflightArgs);

            // When the method assigns coolant enable and also sets a temperature by step or oven
            // ramp, the rule ends here without checking anything.
            if (coolantEnableSteps.Count() > 0 && IsTemperatureDefinedInScript(temperatureSteps, rampTemperature))
                return;

            var value = preflightArgs.Device.GeneralSymbols.CoolantEnableProperty.ChromeleonSymbol.Value.Value;
            // The value starts as the instrument's coolant state and is passed by ref so the
            // helper can replace it from the coolant steps.
            RulesHelper.UpdateValueFromScript(
                preflightArgs.Device.GeneralSymbols.CoolantEnableProperty, coolantEnableSteps, ref value);

            if (value != (int)OnOffController.Off)
                return;

            // Example: coolant off, no nominal steps, no oven ramp and an instrument nominal of 25
            // leads to the instrument check, which publishes an error.
            if (IsTemperatureDefinedInScript(temperatureSteps, rampTemperature))
                CheckTemperatureInScript(preflightArgs, temperatureSteps, rampTemperature);
            else
                CheckTemperatureInInstrument(preflightArgs);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Returns true at the first step below 30.0, and a null ramp gives false. Steps 40 then 25
        /// return true on the second step, while exactly 30.0 passes.
        /// </summary>
        private static bool IsRampContainsTemperatureLowerThan30(GCRamp rampTemperature)
        {
            if (rampTemperature != null)
            {
                foreach (GCRampStep item in rampTemperature.Steps.ToList())
                {
                    if (item.Value < 30.0)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Takes the first ramp whose program id is the oven program. The result is null when there
        /// is none, which callers treat as no ramp.
        /// </summary>
        private static GCRamp GetRampTemperature(PreflightArgument preflightArgs)
        {
            return preflightArgs.RampManager.GCRamps.FirstOrDefault(x => x.RampParametersId.ProgramId == MethodParametersId.OvenProgram);
        }

        /// <summary>
        /// Checks the ramp before the individual steps. The first value under 30 publishes one
        /// error and returns, so one call gives at most one error.
        /// </summary>
        private static void CheckTemperatureInScript(PreflightArgument preflightArgs, IEnumerable<IPropertyAssignmentStep> temperatureSteps, GCRamp rampTemperature)
        {
            if (IsRampContainsTemperatureLowerThan30(rampTemperature))
            {
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.PropertyTempCtrlCannotBeSetLowerThan30WhenCoolantDisabled);
                return;
            }

            foreach (var item in temperatureSteps)
            {
                var temperature = item.Value as IDoublePropertyValue;
                if (temperature.Value.Value < 30.0)
                {
                    preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.PropertyTempCtrlCannotBeSetLowerThan30WhenCoolantDisabled);
                    return;
                }
            }
        }

        /// <summary>
        /// True if either source sets a temperature; an empty step sequence together with a null
        /// ramp gives false.
        /// </summary>
        private static bool IsTemperatureDefinedInScript(IEnumerable<IPropertyAssignmentStep> temperatureSteps, GCRamp rampTemperature)
        {
            return temperatureSteps.Count() > 0 || rampTemperature != null;
        }

        /// <summary>
        /// Used when the method sets no temperature: only the instrument's current nominal value is
        /// compared, and 30.0 passes.
        /// </summary>
        private static void CheckTemperatureInInstrument(PreflightArgument preflightArgs)
        {
            if (preflightArgs.Device.GeneralSymbols.TemperatureStructNominalProperty.ChromeleonSymbol.Value.Value < 30.0)
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.PropertyTempCtrlCannotBeSetLowerThan30WhenCoolantDisabled);
        }

        /// <summary>
        /// The query is lazy, so each Count() or foreach filters the run's program steps again. A
        /// step matches when its property is == to the device's TempCtrl symbol.
        /// </summary>
        private static IEnumerable<IPropertyAssignmentStep> GetTemperatureControlSteps(
            PreflightArgument preflightArgs)
        {
            return preflightArgs.RunContext.ProgramSteps
                  .OfType<IPropertyAssignmentStep>()
                  .Where(x => x.Property == preflightArgs.Device.GeneralSymbols.TempCtrlProperty.ChromeleonSymbol);
        }

        private static IEnumerable<IPropertyAssignmentStep> GetCoolantEnableSteps(
            PreflightArgument preflightArgs)
        {
            return preflightArgs.RunContext.ProgramSteps
                    .OfType<IPropertyAssignmentStep>()
                    .Where(x => x.Property == preflightArgs.Device.GeneralSymbols.CoolantEnableProperty.ChromeleonSymbol);
        }

        /// <summary>
        /// These steps feed both the early-exit test and the per-step check for values under 30.
        /// </summary>
        private static IEnumerable<IPropertyAssignmentStep> GetTemperatureNominalSteps(
            PreflightArgument preflightArgs)
        {
            return preflightArgs.RunContext.ProgramSteps
                    .OfType<IPropertyAssignmentStep>()
                    .Where(x => x.Property ==
                        preflightArgs.Device.GeneralSymbols.TemperatureStructNominalProperty.ChromeleonSymbol);
        }

    }

    #endregion
}
