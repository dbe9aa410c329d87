/*
 * Blocks restarting copying when the collateral calculator says the follower may not restart.
 * Otherwise the rule is valid. It re-raises changes of the follower or its strategy provider as
 * its own Updated, so the validator re-checks.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation.Rules
{
    public sealed class CanRestartFollowerWithCollateralOverRule: IStartCopyRule
    {
        private readonly IFollower _follower;
        private readonly IRestartCopyingAllowedByCollateralFlagCalculator _restartCopyingAllowedByCollateralFlagCalculator;

        public CanRestartFollowerWithCollateralOverRule(IFollower follower, IRestartCopyingAllowedByCollateralFlagCalculator restartCopyingAllowedByCollateralFlagCalculator)
        {
            _follower = follower;
            _restartCopyingAllowedByCollateralFlagCalculator = restartCopyingAllowedByCollateralFlagCalculator;
            _follower.Updated += RaiseUpdated;
            // Both sources are watched, since either may change the calculator's answer.
            _follower.StrategyProvider.Updated += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind => StartCopyRuleKind.RestartFollowerWithCollateralOverIsForbidden;

        /// <summary>
        /// Computed on every read, not cached. Only Error or Valid is produced, never Unknown.
        /// </summary>
        public RuleResult Result => !_restartCopyingAllowedByCollateralFlagCalculator.CanRestartCopy(_follower) ? RuleResult.Error : RuleResult.Valid;

        public event Action Updated;
        
        private void RaiseUpdated() => Updated.Raise();

        public void Dispose()
        {
            _follower.Updated -= RaiseUpdated;
            // Detaches from the strategy provider the follower holds now.
            _follower.StrategyProvider.Updated -= RaiseUpdated;
        }
    }
}
