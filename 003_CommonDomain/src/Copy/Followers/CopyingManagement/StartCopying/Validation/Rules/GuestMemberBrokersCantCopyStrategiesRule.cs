/*
 * Rejects accounts whose plant status is Guest, reading the status from a nullable value source
 * that is passed in. The source's Invalidated event is re-raised as Updated. Dispose only unhooks
 * the handler and leaves the source itself to whoever supplied it.
 */
using System;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using static Common.Domain.Copy.PlantStatuses.PlantStatus;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class GuestMemberBrokersCantCopyStrategiesRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatus?> _selectedAccountPlantStatusValueSource;

        public GuestMemberBrokersCantCopyStrategiesRule(
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.GuestMemberBrokersCantCopyStrategies;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                // A null status gives Unknown, not Error, until the source resolves it.
                if (!_selectedAccountPlantStatusValueSource.Value.HasValue)
                    return RuleResult.Unknown;

                // Guest gives Error; any other resolved status, such as Demo, Full or Isolated,
                // gives Valid.
                return _selectedAccountPlantStatusValueSource.Value.Value.NotIn(Guest)
                    ? RuleResult.Valid
                    : RuleResult.Error;
            }
        }

        #endregion

        private void RaiseUpdated() => Updated.Raise();

        #region IDisposable Support

        public void Dispose()
        {
            _selectedAccountPlantStatusValueSource.Invalidated -= RaiseUpdated;
        }

        #endregion
    }
}
