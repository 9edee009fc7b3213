/*
 * Static helpers shared by the editor component classes. They switch a component on or off in the
 * script, build time-grid column descriptors for a property or command under the page's symbol,
 * read an integer property, and find or add symbol steps in a method stage.
 * AddCommandStepIfDontExist first searches the stage through GetSymbolStepAtStage and only falls
 * back to AddSymbolStep when no step is found.
 */
using System.Globalization;
using System.Linq;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor;
using Dionex.Chromeleon.DDK.V2.InstrumentMethodEditor.Components;
using Dionex.Chromeleon.DDK.V2.Symbols.Client;
using RALVORA.Common;

namespace RALVORA.EditorPlugin{
	// Helper class to contain common code across component classes
	static class EditorPluginHelper
	{
		public static void UpdateEditorScript(ISupportEditorComponent component, bool keepInScript)
		{
			// A component with no EditorComponent is skipped silently, leaving nothing to update.
			if (component.EditorComponent != null)
				component.EditorComponent.SetEnabled(keepInScript, true);
		}

		public static TimeGridColumnInfo GeneratePropertyTimeColumnInfo(IPage page, string unit, string columnName, params string[] propertyPath)
		{
			// The as-cast leaves Property null when the child at the path is not an IProperty.
			var colInfo = new TimeGridColumnInfo
			{
				Property = page.Component.Symbol.Child(SymbolHelper.Path(propertyPath)) as IProperty
			};

			var displayName = columnName;
			// For example, column "Flow" with unit "ml/min" becomes "Flow (ml/min)"; a null or
			// empty unit keeps the bare name.
			if (!string.IsNullOrEmpty(unit))
			{
				displayName = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", displayName, unit);
			}
			colInfo.DisplayName = displayName;
			return colInfo;
		}

		public static TimeGridColumnInfo GenerateCommandTimeColumnInfo(IPage page, string unit, string columnName, params string[] propertyPath)
		{
			var colInfo = new TimeGridColumnInfo
			{
				Command = page.Component.Symbol.Child(SymbolHelper.Path(propertyPath)) as ICommand
			};

			var displayName = columnName;
			if (!string.IsNullOrEmpty(unit))
			{
				displayName = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", displayName, unit);
			}
			colInfo.DisplayName = displayName;
			return colInfo;
		}

		public static int GetIntValue(ISymbol symbol, string propertyName)
		{
			var value = (symbol.Child(propertyName) as INumericProperty).Value;
			// A property without a value reads as 0.
			return (int)(value.HasValue ? value : 0);
		}

		public static ISymbolStep GetSymbolStepAtStage(ISymbol symbol, SeparationMethodStage stage, IEditMethod editMethod)
		{
			var stageObj = editMethod.Stages.GetStage(stage);

			if (stageObj != null)
			{
				foreach (var timeStep in stageObj.TimeSteps)
				{
					// Time steps are scanned in stage order and the first matching step wins.
					var step = timeStep.SymbolSteps.FirstOrDefault(d => d.Symbol == symbol);
					if (step != null)
						return step;
				}
			}

			return null;
		}


		public static ICommandStep AddCommandStepIfDontExist(ISymbol commandSymbol, SeparationMethodStage stage, IEditorComponent component, IEditMethod editMethod, bool insertAtBeginning)
		{
			ICommandStep step = null;
			if (commandSymbol != null)
			{
				// An existing step that is not an ICommandStep becomes null here, so a new step
				// gets added.
				step = GetSymbolStepAtStage(commandSymbol, stage, editMethod) as ICommandStep;
			}

			// A null commandSymbol reaches AddSymbolStep, which returns null.
			if (step == null)
				return (ICommandStep)AddSymbolStep(commandSymbol, stage, component, editMethod, insertAtBeginning);
			return step;
		}

		public static ISymbolStep AddSymbolStep(ISymbol symbol, SeparationMethodStage stage, IEditorComponent component, IEditMethod editMethod, bool insertAtBeginning)
		{
			if (symbol == null)
				return null;

			var stageObj = editMethod.Stages.GetStage(stage, true);
			var timeStep = stageObj.TimeSteps.GetOrCreateTimeStep(stageObj.Time);

			var step = editMethod.CreateStep(symbol, component);
			// Index 0 puts the step ahead of steps already at that time.
			if (insertAtBeginning)
			{
				timeStep.SymbolSteps.Insert(0, step);
			}
			else
			{
				timeStep.SymbolSteps.Add(step);
			}
			return step;
		}
	}
}
