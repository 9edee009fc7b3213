using Dionex.Chromeleon.Symbols;
using RALVORA.Common;
using RALVORA.Common.i18n;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVORA.Driver.Preflight.Rules.ReadyChecks
{
    /// <summary>
    /// Ready check rules related to Column component.
    /// Ready check rules are only fired if the devices is enabled in GC and
    /// in method thread has active commands or if gc is start/stop monitor or
    /// manual mode.
    /// Commands and properties in inactive rows will not be evaluated for
    /// these checks.
    /// Results will be output to the audit trail and GC device status icon.
    /// </summary>
    internal static class ColumnReadyCheckRules
    {
        /// <summary>
        /// Warns for each method assignment that differs from the column installed on the GC.
        /// Properties with no current value are skipped.
        /// </summary>
        public static void CheckColumnSettingsMatchTheOneInGC(PreflightArgument preflightArgs)
        {
            var steps = preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>();

            if (preflightArgs.Device.ColumnSymbols.InsideDiameterProperty.ChromeleonSymbol.Value != null)
                CheckPropertyEqualsScript(preflightArgs.Device, steps,
                                          preflightArgs.Device.ColumnSymbols.InsideDiameterProperty.ChromeleonSymbol.Value.Value,
                                          preflightArgs.Device.ColumnSymbols.InsideDiameterProperty.ChromeleonSymbol);

            if (preflightArgs.Device.ColumnSymbols.LengthProperty.ChromeleonSymbol.Value != null)
            {
                // The installed length is rounded to two decimals so small float noise does not
                // differ from the method value. For example, 30.0049 becomes 30.0.
                double roundedLength = Math.Round(preflightArgs.Device.ColumnSymbols.LengthProperty.ChromeleonSymbol.Value.Value, 2);
                CheckPropertyEqualsScript(preflightArgs.Device, steps,
                                  roundedLength,
                                  preflightArgs.Device.ColumnSymbols.LengthProperty.ChromeleonSymbol);
            }
        }

        /// <summary>
        /// Every matching assignment is compared, not only the last one, so each differing step
        /// gets its own warning.
        /// </summary>
        private static void CheckPropertyEqualsScript<T>(MelvidorGCDevice device,
                                                       IEnumerable<IPropertyAssignmentStep> programSteps,
                                                       T propertyValue, ISymbol symbol)
        {
            var assignationSteps = from x in programSteps where x.Property == symbol select x;

            foreach (IPropertyAssignmentStep step in assignationSteps)
            {
                T assignedValue;
                string dummy;
                bool valueDefined = RulesHelper.GetAssignedValueFromPropertyAssignmentStep(step, out assignedValue, out dummy);

                // Equals is type-sensitive, so T must match the type the step value parses to, or
                // equal numbers will still be reported as different.
                if (valueDefined && !assignedValue.Equals(propertyValue))
                {
                    device.PublishDeviceAuditMessage(AuditLevel.Warning,
                        AuditMessageResources.PropertyXSetInTheInstrumentMethodDoesNotMatchTheOneInstalledOnTheGC,
                        RulesHelper.GetPropertyPathOrCommandPathFromStep(step));
                }
            }
        }
    }
}
