/*
 * Computes, per symbol, how much control the user has over stop-losses from two inputs: whether
 * the symbol allows guaranteed stop-losses and whether the account is limited-risk. The container
 * creates a new instance for each dependency, and the base is set up with ThreadKind.Background.
 * Both input change events call Invalidate, so the value is recomputed after either input changes.
 */
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Protection.StopLoss
{
    [Export(InstanceKind.PerDependency, typeof(IStopLossStateValueSource))]
    public class StopLossStateValueSource : ValueSourcePerDependency<StopLossState>, IStopLossStateValueSource
    {
        private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
        private readonly ISymbol _symbolModel;

        public StopLossStateValueSource(
            ISymbol symbolModel,
            IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource
        ) : base(ThreadKind.Background)
        {
            _symbolModel = symbolModel;
            _isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
            _symbolModel.IsGuaranteedStopLossAllowedChanged += Invalidate;
            _isLimitedRiskAccountEagerValueSource.Invalidated += Invalidate;
        }

        protected override StopLossState CalculateValue()
        {
            // The stop-loss protections treat only FullAccess as removable, so on limited-risk
            // accounts a stop-loss can never be removed.
            var isAllowed = _symbolModel.IsGuaranteedStopLossAllowed;
            // Limited-risk accounts: Disabled if the symbol disallows guaranteed stops, else None.
            // Other accounts always get FullAccess.
            if (_isLimitedRiskAccountEagerValueSource.Value)
            {
                return isAllowed ? StopLossState.None : StopLossState.Disabled;
            }

            return StopLossState.FullAccess;
        }

        public override void Dispose()
        {
            // Only detaches from both inputs; neither input is disposed here.
            _symbolModel.IsGuaranteedStopLossAllowedChanged -= Invalidate;
            _isLimitedRiskAccountEagerValueSource.Invalidated -= Invalidate;
            base.Dispose();
        }
    }
}
