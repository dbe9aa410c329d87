/*
 * Main-thread value source giving the volume for a fixed stake on one symbol. It is invalidated
 * whenever the exchanger from the symbol's quote asset to the deposit asset reports a change.
 */
using Common.Domain.Exchangers;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Symbols.Quotes.Vwap
{
    public class ConvertStakesToVolumeValueSource : ValueSourcePerDependency<decimal?>, IDeferExchangerChangedListener,
        IConvertStakesToVolumeValueSource
    {
        private readonly IDeferExchanger _assetExchanger;
        private readonly decimal _stake;
        private readonly IStakeToVolumeConversionService _stakeToVolumeConversionService;
        private readonly ISymbol _symbolModel;

        public ConvertStakesToVolumeValueSource(decimal stake, ISymbol symbolModel, IDepositDeferExchangerFactory depositDeferExchangerFactory,
            IStakeToVolumeConversionService stakeToVolumeConversionService) : base(ThreadKind.Main)
        {
            _stake = stake;
            _symbolModel = symbolModel;
            _stakeToVolumeConversionService = stakeToVolumeConversionService;
            _assetExchanger = depositDeferExchangerFactory.CreateExchangerToDepositAssetFrom(symbolModel.QuoteAsset);
            _assetExchanger.ChangedEvent.AddListener(this, true);
        }

        /// <summary>
        /// A rate change invalidates the value so it is recalculated from the current ExchangeRate.
        /// </summary>
        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger) => Invalidate();

        protected override decimal? CalculateValue()
            => _stakeToVolumeConversionService.Convert(_symbolModel, _stake, _assetExchanger.ExchangeRate);

        public override void Dispose()
        {
            // Stops listening before disposing the exchanger it listens to, then releases the
            // base.
            _assetExchanger.ChangedEvent.RemoveListener(this);
            _assetExchanger.Dispose();
            base.Dispose();
        }
    }
}
