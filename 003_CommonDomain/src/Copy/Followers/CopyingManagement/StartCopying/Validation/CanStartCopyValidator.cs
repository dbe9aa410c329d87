/*
 * Decides whether copying may start by combining the results of a set of start-copy rules built
 * for one strategy and one selected account. The constructor creates a plant-status value source
 * for the account and hands it to the rules factory. It then subscribes to every rule's Updated
 * event and validates once, so ViolatedRules and CanStartCopy are filled before the first rule
 * update. Each revalidation replaces ViolatedRules, recomputes CanStartCopy and raises Updated.
 * Dispose releases the plant-status source and the rules it created.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;

using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    [Export(InstanceKind.PerDependencyNotShared, typeof(ICanStartCopyValidator))]
    public class CanStartCopyValidator : ICanStartCopyValidator
    {
        private readonly IEnumerable<IStartCopyRule> _rules;

        private readonly ISelectedAccountPlantStatusValueSource _selectedAccountPlantStatusValueSource;

        /// <summary>
        /// Starts empty so readers see a valid collection even before the first validation runs.
        /// </summary>
        public IReadOnlyCollection<IStartCopyRule> ViolatedRules { get; private set; } = new List<IStartCopyRule>();

        public CanStartCopyValidator(IStrategyProvider strategyProvider, IStartCopyingRulesFactory startCopyingRulesFactory,
                                     ISelectedAccountProvider selectedAccountProvider,
                                     IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource> selectedAccountPlantStatusValueSourceFactory)
        {
            // The validator creates this source itself and passes it to the rules, so it owns the
            // source and disposes it.
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSourceFactory.Create(selectedAccountProvider);
            _rules = startCopyingRulesFactory.CreateRules(strategyProvider, selectedAccountProvider, _selectedAccountPlantStatusValueSource);

            foreach (var rule in _rules)
            {
                rule.Updated += RunValidation;
            }

            RunValidation();
        }

        public event Action Updated;

        public bool CanStartCopy { get; private set; }

        /// <summary>
        /// Rules raise Updated independently, so each call re-evaluates every rule from scratch.
        /// For example, one Unknown rule and one Valid rule give a single violated rule and
        /// CanStartCopy false.
        /// </summary>
        private void RunValidation()
        {
            ThreadAssert.IsMain();
            ViolatedRules = _rules.Where(rule => rule.Result != RuleResult.Valid).ToList();
            // Only Error or Unknown (not evaluated yet) blocks starting. Other non-valid results still allow it, and
            // with no rules it is true.
            CanStartCopy = ViolatedRules.All(rule => rule.Result != RuleResult.Error && rule.Result != RuleResult.Unknown);

            Updated.Raise();
        }

        /// <summary>
        /// Unsubscribing before disposing the rules keeps a rule that fires during its own disposal
        /// from triggering validation.
        /// </summary>
        public void Dispose()
        {
            _selectedAccountPlantStatusValueSource.Dispose();
            foreach (var rule in _rules)
            {
                rule.Updated -= RunValidation;
            }

            _rules.DisposeAllDisposable();
        }
    }
}
