/*
 * Tests the start-copy checks. CanStartCopyValidator combines the results of the rules its factory
 * creates, and a separate rule blocks copying isolated strategies of another broker. Local rule
 * and factory classes let the test set rule results directly. Every change to a result raises
 * Updated, so the validator follows the change without being asked again.
 */
using System;
using System.Collections.Generic;
using App.Tests.Domain.Sessions;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;
using Core.Container;
using Xunit;

namespace App.Tests.Domain.Copy
{
    public class StartCopyValidationTests
    {
        private sealed class Rule : IStartCopyRule
        {
            private RuleResult _result;
            public StartCopyRuleKind RuleKind => default;
            /// <summary>
            /// The setter raises Updated on every set, even when the value is unchanged. That is
            /// what makes CanStartCopy follow the test's changes.
            /// </summary>
            public RuleResult Result { get => _result; set { _result = value; Updated?.Invoke(); } }
            public event Action Updated;
        }

        private sealed class Rules : IStartCopyingRulesFactory
        {
            public IStartCopyRule[] Created;
            /// <summary>
            /// The factory ignores the providers and plant status it receives and returns the
            /// preset rules. The nulls passed to the validator therefore never reach a rule.
            /// </summary>
            public IStartCopyRule[] CreateRules(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider, IValueSource<PlantStatus?> plantStatus) => Created;
        }

        private sealed class PlantStatusFactory : IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource>
        {
            /// <summary>
            /// The plant status source built here answers none of its members, and the preset rules
            /// never read it.
            /// </summary>
            public ISelectedAccountPlantStatusValueSource Create(ISelectedAccountProvider parameter) => Fake.Of<ISelectedAccountPlantStatusValueSource>(new Dictionary<string, object>());
        }

        [Fact]
        public void Copy_starts_only_when_no_rule_is_in_error_or_not_evaluated()
        {
            // pending starts with the default RuleResult, which counts as not yet evaluated, so
            // copying stays blocked until it becomes Valid.
            var (warning, pending) = (new Rule { Result = RuleResult.Warning }, new Rule());
            var validator = new CanStartCopyValidator(null, new Rules { Created = new IStartCopyRule[] { warning, pending } }, null, new PlantStatusFactory());

            Assert.False(validator.CanStartCopy);
            pending.Result = RuleResult.Valid;
            Assert.True(validator.CanStartCopy);
            // A Warning does not block copying, but it is still reported as the one violated rule.
            Assert.Same(warning, Assert.Single(validator.ViolatedRules));
            pending.Result = RuleResult.Error;
            Assert.False(validator.CanStartCopy);
        }

        [Fact]
        public void Accounts_of_full_or_demo_plants_cannot_copy_isolated_strategies()
        {
            // Each case builds a strategy provider whose details carry the strategy's plant
            // status, plus a source for the account's status, and then reads the rule's result
            // once.
            RuleResult ResultFor(PlantStatus? account, PlantStatus strategy)
            {
                var details = Fake.Of<IStrategyProviderDetails>(new Dictionary<string, object> { ["PlantStatus"] = strategy });
                var provider = Fake.Of<IStrategyProvider>(new Dictionary<string, object> { ["Details"] = details });
                var status = Fake.Of<IValueSource<PlantStatus?>>(new Dictionary<string, object> { ["Value"] = account });
                return new CantCopyIsolatedStrategiesOfOtherBrokersRule(provider, status).Result;
            }

            Assert.Equal(RuleResult.Error, ResultFor(PlantStatus.Full, PlantStatus.Isolated));
            Assert.Equal(RuleResult.Error, ResultFor(PlantStatus.Demo, PlantStatus.Isolated));
            Assert.Equal(RuleResult.Valid, ResultFor(PlantStatus.Guest, PlantStatus.Isolated));
            Assert.Equal(RuleResult.Valid, ResultFor(PlantStatus.Full, PlantStatus.Full));
            // With no account status the rule cannot decide, so it reports Unknown instead of an
            // error.
            Assert.Equal(RuleResult.Unknown, ResultFor(null, PlantStatus.Isolated));
        }
    }
}
