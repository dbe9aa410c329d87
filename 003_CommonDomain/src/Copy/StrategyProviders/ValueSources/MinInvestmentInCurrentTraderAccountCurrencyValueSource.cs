/*
 * Keeps the minimum investment for a strategy provider, in the selected trading account's terms,
 * as a nullable value. The base asynchronous value source recalculates it whenever RequestUpdate
 * is called. RequestUpdate runs once at construction and again whenever the provider raises
 * Updated or the selected account changes. Dispose removes both subscriptions.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Copy.Conversions;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.StrategyProviders.ValueSources
{
    public class MinInvestmentInCurrentTraderAccountCurrencyValueSource : AsynchronouslyUpdatedValueSource<decimal?>, IMinInvestmentInCurrentTraderAccountCurrencyValueSource
	{
		private readonly IMinInvestmentService _minInvestmentService;
		private readonly IStrategyProvider _strategyProvider;
		private readonly ISelectedAccountProvider _tradingAccountProvider;

		public MinInvestmentInCurrentTraderAccountCurrencyValueSource(
			IStrategyProvider strategyProvider,
			ISelectedAccountProvider tradingAccountProvider,
			IMinInvestmentService minInvestmentService,
			ISingularAsyncOperationFactory singularAsyncOperationFactory
			) : base(singularAsyncOperationFactory)
		{
			_strategyProvider = strategyProvider;
			_minInvestmentService = minInvestmentService;
			_tradingAccountProvider = tradingAccountProvider;

			_strategyProvider.Updated += RequestUpdate;
			_tradingAccountProvider.SelectedAccountChanged += RequestUpdate;

			RequestUpdate();
		}

		protected override async Task<decimal?> UpdateValueAsync(IPublicCancellationToken cancellationToken)
		{
			// With no selected account, the value becomes null and the min-investment service is
			// not called.
			if(_tradingAccountProvider.SelectedAccount == null)
			{
				return null;
			}

			return await _minInvestmentService.CalculateMinInvestment(_tradingAccountProvider.SelectedAccount, _strategyProvider, cancellationToken);
		}

		public override void Dispose()
		{
			// Both handlers are removed before base disposal, so the provider and account provider
			// stop triggering updates on a disposed source.
			_strategyProvider.Updated -= RequestUpdate;
			_tradingAccountProvider.SelectedAccountChanged -= RequestUpdate;

			base.Dispose();
		}
    }
}
