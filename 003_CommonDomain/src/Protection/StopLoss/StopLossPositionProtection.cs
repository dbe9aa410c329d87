/*
 * Represents the stop-loss of an open position as a removable and modifiable protection. It
 * mirrors the pending-order variant but issues position modification commands. Both commands keep
 * the position's current take-profit and change only the stop-loss. Removability follows the
 * per-symbol stop-loss state source, whose invalidations trigger RaiseUpdated.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;

namespace Common.Domain.Protection.StopLoss
{
    public class StopLossPositionProtection : PositionProtectionBase, IStopLossPositionProtection
    {
        private readonly IEagerValueSource<StopLossState> _stopLossStateValueSource;

        public StopLossPositionProtection(
            IPosition position,
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService,
            IFactory<ISymbol, IStopLossStateValueSource> stopLossStateValueSourceFactory
        ) : base(position, tradeCommandFactory, tradingCommandService)
        {
            _stopLossStateValueSource = stopLossStateValueSourceFactory.Create(position.Symbol)
                .AsEager(ThreadKind.Background);
            _stopLossStateValueSource.Invalidated += OnStopLossStateValueInvalidated;
        }

        public bool IsGuaranteed => Position.IsGuaranteedStopLoss;

        public override string Title
        {
            get
            {
                // Same title precedence as for orders: trailing wins over guaranteed.
                if (Position.IsStopLossTrailing)
                {
                    return MobileStrings.TSL;
                }

                if (!Position.IsGuaranteedStopLoss)
                {
                    return MobileStrings.SL;
                }

                return MobileStrings.GSL;
            }
        }

        public override ProtectionType ProtectionType => ProtectionType.StopLoss;

        public override decimal? ProtectionPrice => Position.StopLoss;

        public override bool IsRemovable => _stopLossStateValueSource.Value == StopLossState.FullAccess;

        private void OnStopLossStateValueInvalidated()
        {
            RaiseUpdated();
        }

        /// <summary>
        /// Passing null as the stop-loss removes it, while passing Position.TakeProfit leaves the
        /// take-profit unchanged.
        /// </summary>
        protected override ITradeCommand CreateRemoveProtectionCommand() =>
            TradeCommandFactory.ModifyPositionCommand(Position, null, Position.TakeProfit);

        protected override ITradeCommand CreateModifyProtectionCommand(double? newProtectionPrice)
        {
            // The existing trigger method, trailing flag and guaranteed flag are carried over to
            // the new stop. A missing trigger method becomes the enum's default value.
            var modifiedProtection = AbsoluteStopLoss.TryCreate(
                (decimal?)newProtectionPrice,
                Position.StopLossTriggerMethod.GetValueOrDefault(),
                Position.IsStopLossTrailing,
                Position.IsGuaranteedStopLoss
            );

            return TradeCommandFactory.ModifyPositionCommand(Position, modifiedProtection, Position.TakeProfit);
        }

        public override void Dispose()
        {
            // Same teardown order as the order variant: detach the handler, dispose the source,
            // then dispose the base.
            _stopLossStateValueSource.Invalidated -= OnStopLossStateValueInvalidated;
            _stopLossStateValueSource.Dispose();
            base.Dispose();
        }
    }
}
