/*
 * Rejects accounts whose plant status is Unknown, reading the status from a nullable value source
 * that is passed in. The source's Invalidated event is re-raised as Updated. Dispose only unhooks
 * the handler and leaves the source itself undisposed.
 */
using System;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using static Common.Domain.Copy.PlantStatuses.PlantStatus;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class UnknownMemberBrokersCantCopyStrategiesRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatus?> _selectedAccountPlantStatusValueSource;

        public UnknownMemberBrokersCantCopyStrategiesRule(
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        #region IStartCopyRule Members

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.UnknownMemberBrokersCantCopyStrategies;

        public event Action Updated;

        public RuleResult Result
        {
            get
            {
                // A null status, meaning not yet resolved, is separate from the Unknown plant
                // status and gives the Unknown result, not Error.
                if (!_selectedAccountPlantStatusValueSource.Value.HasValue)
                    return RuleResult.Unknown;

                // The resolved Unknown plant status gives Error; any other status, such as Guest
                // or Demo, gives Valid.
                return _selectedAccountPlantStatusValueSource.Value.Value.NotIn(Unknown)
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
