/*
 * Rejects any program that assigns the column's length or inside diameter. Each check selects the
 * program's property-assignment steps that target one column symbol and asks RulesHelper whether
 * they yield an assigned value. If they do, it publishes an Error audit message naming that
 * symbol's path. The public entry point runs both checks in turn and skips both when the device
 * has no column symbols. The checks share no state, so their order only sets the order of any
 * messages.
 */
using Dionex.Chromeleon.Symbols;
using RALVORA.Common.i18n;
using RALVORA.Driver.Symbols;
using System;
using System.Linq;

namespace RALVORA.Driver.Preflight.Rules.PreExecChecks
{
    /// <summary>
    /// Pre exec check rules related to Column component.
    /// Pre exec check rules will be fired each time the user clicks the start button (except for emergency programs).
    /// Results will be output to the audit trail and GC status bar icon.
    /// </summary>
    internal static class ColumnPreExecCheckRules
    {
        public static void CheckParametersAreNotChanged(PreflightArgument preflightArgs)
        {
            // With no column symbols there is nothing to match steps against, so both checks are
            // skipped and nothing is published.
            if (preflightArgs.Device.ColumnSymbols != null)
            {
                CheckLengthIsNotChanged(preflightArgs, preflightArgs.Device.ColumnSymbols);
                CheckInsideDiameterIsNotChanged(preflightArgs, preflightArgs.Device.ColumnSymbols);
            }
        }

        private static void CheckLengthIsNotChanged(PreflightArgument preflightArgs,
                                                     ColumnSymbols columnSymbols)
        {
            // Steps are matched by comparing each step's property with the column length symbol,
            // so assignments to other properties are ignored. The query is deferred and only runs
            // when the helper enumerates it.
            var assiginationSteps = from x in preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>()
                                    where x.Property == columnSymbols.LengthProperty.ChromeleonSymbol
                                    select x;

            // The parsed value and text are thrown away, because only whether a value was found
            // matters. The double type fixes the type argument the helper is called with for
            // Length.
            double dummy;
            string dummy2;
            bool valueDefined = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps("Length",
                                                                                            assiginationSteps,
                                                                                            out dummy,
                                                                                            out dummy2);
            // Any assignment counts as a change and yields an Error, even one that repeats the
            // current length.
            if (valueDefined)
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.PropertyXCannotBeChanged,
                                                               RulesHelper.GetSymbolPath(columnSymbols.LengthProperty.ChromeleonSymbol));
        }

        private static void CheckInsideDiameterIsNotChanged(PreflightArgument preflightArgs,
                                                    ColumnSymbols columnSymbols)
        {
            var assiginationSteps = from x in preflightArgs.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>()
                                    where x.Property == columnSymbols.InsideDiameterProperty.ChromeleonSymbol
                                    select x;

            // Inside diameter is read as an int rather than a double, and as with Length the value
            // itself is never used.
            int dummy;
            string dummy2;
            bool valueDefined = RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps("InsideDiameter",
                                                                                            assiginationSteps,
                                                                                            out dummy,
                                                                                            out dummy2);
            // As with Length, at most one Error is published, however many steps assign the inside
            // diameter.
            if (valueDefined)
                preflightArgs.Device.PublishDeviceAuditMessage(AuditLevel.Error,
                                                               AuditMessageResources.PropertyXCannotBeChanged,
                                                               RulesHelper.GetSymbolPath(columnSymbols.InsideDiameterProperty.ChromeleonSymbol));
        }
    }
}
