/*
 * Decides whether a stopped follower may copy again. It builds the restart rule set for the
 * currently selected account. It re-evaluates whenever any rule reports an update and raises
 * Updated afterwards. One plant-status value source is created here and shared by all rules. The
 * validator owns both that source and the rules and releases them in Dispose. The first evaluation
 * runs in the constructor, so CanStartCopy and ViolatedRules are set before anyone subscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
	[Export(InstanceKind.PerDependency, typeof(ICanRestartCopyValidator))]
	public class CanRestartCopyValidator: ICanRestartCopyValidator
	{
		private readonly IEnumerable<IStartCopyRule> _rules;
		private readonly ISelectedAccountPlantStatusValueSource _selectedAccountPlantStatusValueSource;

		public IReadOnlyCollection<IStartCopyRule> ViolatedRules { get; private set; } = new List<IStartCopyRule>();

		
		public CanRestartCopyValidator(
			IFollower follower,
			IRestartCopyingRulesFactory restartCopyingRulesFactory,
			ISelectedAccountProvider selectedAccountProvider,
			IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource> selectedAccountPlantStatusValueSourceFactory)
		{
			// The validator created this source, so it also disposes it.
			_selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSourceFactory.Create(selectedAccountProvider);

			_rules = restartCopyingRulesFactory.CreateRules(
				follower,
				selectedAccountProvider,
				_selectedAccountPlantStatusValueSource);
			
			foreach (var rule in _rules)
			{
				rule.Updated += RunValidation;
			}
			
			RunValidation();
		}
		
		public bool CanStartCopy { get; private set; }
		
		public event Action Updated;

		private void RunValidation()
		{
			// Evaluation, and so every rule Updated handler, is expected on the main thread.
			ThreadAssert.IsMain();

			// Holds every non-Valid rule, in the factory's order, including results that do not
			// block copying.
			ViolatedRules = _rules
				.Where(rule => rule.Result != RuleResult.Valid)
				.ToList();

			// Only Error or Unknown blocks copying. Any other non-Valid result is reported but
			// allows it. Example: results {Valid, Error} give one violated rule and false. An
			// empty rule set gives true.
			CanStartCopy = ViolatedRules.All(rule =>
				rule.Result != RuleResult.Error && rule.Result != RuleResult.Unknown);

			Updated.Raise();
		}

		public void Dispose()
		{
			_selectedAccountPlantStatusValueSource.Dispose();

			// Handlers are removed before the rules are disposed, so a rule firing during its own
			// disposal cannot start another evaluation.
			foreach (var rule in _rules)
			{
				rule.Updated -= RunValidation;
			}
			_rules.DisposeAllDisposable();
		}
	}
}
