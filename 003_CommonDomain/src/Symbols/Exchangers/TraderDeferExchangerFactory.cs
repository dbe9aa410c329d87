/*
 * Binds one trading account so callers can create deferred exchangers from an asset pair alone,
 * with each call delegating to the general factory along with that stored account. It is
 * registered as non-singleton.
 */
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Exchangers
{
	[Export(InstanceKind.NotSingleton, new[] { typeof(ITraderDeferExchangerFactory) })]
	public class TraderDeferExchangerFactory : ITraderDeferExchangerFactory
	{
		private readonly IDeferExchangerFactory _deferExchangerFactory;
		private readonly Account.ITradingAccountInfo _trader;

		public TraderDeferExchangerFactory(IDeferExchangerFactory deferExchangerFactory, Account.ITradingAccountInfo trader)
		{
			_deferExchangerFactory = deferExchangerFactory;
			_trader = trader;
		}

		public Defer.IDeferExchanger CreateExchanger(IAsset fromAsset, IAsset toAsset)
		{
			return _deferExchangerFactory.CreateExchanger(fromAsset, toAsset, _trader);
		}
	}
}
