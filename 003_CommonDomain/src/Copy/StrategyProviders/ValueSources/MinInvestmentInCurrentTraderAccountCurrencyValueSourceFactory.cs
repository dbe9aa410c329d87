/*
 * Container-exported factory that holds the shared min-investment service and async operation
 * factory. It combines them with a caller-supplied provider and account provider to build value
 * sources.
 */
using Common.Domain.Async;
using Common.Domain.Copy.Conversions;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Core.Container.Attributes;

namespace Common.Domain.Copy.StrategyProviders.ValueSources
{
    [Export(typeof(IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory))]
	public class MinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory : IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory
	{
		private readonly IMinInvestmentService _minInvestmentService;
		private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

		public MinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory(
			IMinInvestmentService minInvestmentService,
			ISingularAsyncOperationFactory singularAsyncOperationFactory
			)
		{
			_minInvestmentService = minInvestmentService;
			_singularAsyncOperationFactory = singularAsyncOperationFactory;
		}

		public IMinInvestmentInCurrentTraderAccountCurrencyValueSource Create(
			IStrategyProvider strategyProvider,
			ISelectedAccountProvider tradingAccountProvider
			)
		{
			// Each call returns a new instance that subscribes at once to both providers' events
			// and starts its first update. The caller owns the instance, and disposing it removes
			// those subscriptions.
			return new MinInvestmentInCurrentTraderAccountCurrencyValueSource(
				strategyProvider,
				tradingAccountProvider,
				_minInvestmentService,
				_singularAsyncOperationFactory
				);
		}
	}
}
