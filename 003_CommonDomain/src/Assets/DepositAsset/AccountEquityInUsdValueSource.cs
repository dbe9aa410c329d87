/*
 * Provides the account equity converted to USD, or null when the exchanger reports it cannot
 * convert. It calls Invalidate whenever the account's calculated info updates or the exchanger
 * changes, and CalculateValue then rereads both.
 */
using Common.Domain.Account;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Assets.DepositAsset
{
	[Export(typeof (IAccountEquityInUsdValueSource), InstanceKind.PerDependency)]
	public class AccountEquityInUsdValueSource : ValueSourcePerDependency<decimal?>, IAccountEquityInUsdValueSource
	{
		private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
		private readonly IFluidOnBoardingDepositToUsdExchangerDecorator _depositToUsdExchangerDecorator;

		public AccountEquityInUsdValueSource(IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
		                                     IFactory<IFluidOnBoardingDepositToUsdExchangerDecorator> depositToUsdExchangerDecoratorFactory)
		{
			_accountCalculatedInfoProvider = accountCalculatedInfoProvider;
			// Each instance creates its own decorator from the factory, so Dispose disposes it
			// after unsubscribing.
			_depositToUsdExchangerDecorator = depositToUsdExchangerDecoratorFactory.Create();

			_accountCalculatedInfoProvider.Updated += Invalidate;
			_depositToUsdExchangerDecorator.Changed += Invalidate;
		}

		protected override decimal? CalculateValue()
		{
			return _depositToUsdExchangerDecorator.CanExchange 
				       ? _depositToUsdExchangerDecorator.Exchange(_accountCalculatedInfoProvider.Equity) :
				       (decimal?) null;
		}

		public override void Dispose()
		{
			_accountCalculatedInfoProvider.Updated -= Invalidate;
			_depositToUsdExchangerDecorator.Changed -= Invalidate;
			_depositToUsdExchangerDecorator.Dispose();
			// The base Dispose runs last, after this class has released its own subscriptions.
			base.Dispose();
		}
	}
}
